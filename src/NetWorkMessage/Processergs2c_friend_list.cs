/*
 * Handles the full friend list: FriendManager.Init receives the whole message, and FriendInit is
 * raised only after Init has run.
 */
namespace NetWorkMessage {
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_friend_list : ProcesserBase<gs2c_friend_list, Processergs2c_friend_list> {
        public const int ID = 22011;

        public Processergs2c_friend_list() {
        }
        
        public override void process() {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            FriendManager.instance.Init(m_ProtoObj);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendInit);
        }
    }
}
