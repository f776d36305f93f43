/*
 * Handles a change to one friend: the whole message goes to FriendManager.FriendRefresh, then
 * FriendUpdate is raised with the Friend tag and the message's player_id so listeners can pick out
 * the changed entry.
 */
namespace NetWorkMessage 
{
    using UnityCommon.DebugTools;
    using ProtoNetWorkMessage;
    using SingleInstance;

    public class Processergs2c_friend_update : ProcesserBase<gs2c_friend_update, Processergs2c_friend_update>
    {
        public const int ID = 22013;
        
        public Processergs2c_friend_update()
        {
        }
        
        public override void process() 
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            FriendManager.instance.FriendRefresh(m_ProtoObj);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendUpdate, Friend_Option_Type.Friend, m_ProtoObj.player_id);
        }
    }
}
