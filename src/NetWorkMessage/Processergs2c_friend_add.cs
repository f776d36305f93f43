/*
 * Handles a friend record pushed by the server: FriendManager.AddFriend takes it, then a FriendAdd
 * event is raised with the Friend tag, unlike the Validate tag used when another player asks to
 * add this one.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_friend_add : ProcesserBase<gs2c_friend_add, Processergs2c_friend_add>
    {
        public const int ID = 22012;
        
        public Processergs2c_friend_add()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            FriendManager.instance.AddFriend(m_ProtoObj.friend);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendAdd, Friend_Option_Type.Friend);
        }
    }
}
