/*
 * Handles the notice that another player wants to add this one as a friend:
 * FriendManager.ValidateRefresh receives the friend data, then a FriendAdd event tagged Validate
 * and a FriendReminder event are raised, in that order.
 */
namespace NetWorkMessage
{
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_add_friend_to_be_adder : ProcesserBase<ProtoNetWorkMessage.gs2c_add_friend_to_be_adder, Processergs2c_add_friend_to_be_adder>
    {
        public const int ID = 22005;
        public Processergs2c_add_friend_to_be_adder() {
        }
        
        public override void process() {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            FriendManager.instance.ValidateRefresh(m_ProtoObj.friend);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendAdd, Friend_Option_Type.Validate);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendReminder);
        }
    }
}
