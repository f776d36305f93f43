/*
 * Handles the reply to a friend deletion. On ret_code 0, the player is removed through
 * FriendManager.FriendDelete and a FriendDelete event tagged Friend is raised. Any other code
 * opens the common hint panel.
 */
namespace NetWorkMessage {
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_del_friend : ProcesserBase<gs2c_del_friend, Processergs2c_del_friend> {
        public const int ID = 22009;

        public Processergs2c_del_friend() {
        }
        
        public override void process() {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            if (m_ProtoObj.ret_code == 0) {
                FriendManager.instance.FriendDelete(m_ProtoObj.player_id);
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendDelete, Friend_Option_Type.Friend);
            }
            else {
                // Unlike the add-friend handlers, no code is mapped to text here, so the failure
                // hint opens with an empty message and only the LANGUAGE_70001 string.
                string _noticeText = string.Empty;
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.CommonHint, 
                    _noticeText,
                    Helpers.Language((int)LanguageIndex.LANGUAGE_70001),
                    () => SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal));
            }
        }
    }
}
