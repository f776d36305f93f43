/*
 * Handles the result of answering a friend request. On ret_code 0, the request is removed through
 * FriendManager.ValidateDelete and FriendDelete is raised with the Validate tag. On failure, the
 * code is mapped to localized text through Friend_Validate_Result_Type and shown in the common
 * hint panel.
 */
namespace NetWorkMessage {
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_respond_add_friend : ProcesserBase<gs2c_respond_add_friend, Processergs2c_respond_add_friend> {
        public const int ID = 22007;
        
        public Processergs2c_respond_add_friend() {
        }
        
        public override void process() {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Success is tested as the literal 0 rather than through an enum member.
            if (m_ProtoObj.ret_code == 0) {
                FriendManager.instance.ValidateDelete(m_ProtoObj.player_id);
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendDelete, Friend_Option_Type.Validate);
            }
            else {
                string _noticeText = string.Empty;
                // Uses Friend_Validate_Result_Type, not Friend_Add_Result_Type, yet maps its six
                // cases to the same LANGUAGE_760001 to LANGUAGE_760006 texts as the add-friend
                // handlers; an unmatched code leaves the text empty and still opens the hint.
                switch ((Friend_Validate_Result_Type)m_ProtoObj.ret_code) {
                    // 亲友达倒上限
                    case Friend_Validate_Result_Type.CountUpperLimit:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760001);
                        break;
                    // 对方亲友不存在
                    case Friend_Validate_Result_Type.FriendNotExist:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760002);
                        break;
                    // 玩家没找到
                    case Friend_Validate_Result_Type.FriendNotFound:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760003);
                        break;
                    // 添加好友异常
                    case Friend_Validate_Result_Type.FriendException:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760004);
                        break;
                    // 对方亲友请求已达到上限
                    case Friend_Validate_Result_Type.OtherCountUpperLimit:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760005);
                        break;
                    // 数据库
                    case Friend_Validate_Result_Type.DB:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760006);
                        break;
                }
                // The hint's callback closes the same UICommonHint panel with the same Nomal style
                // it was opened with.
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.CommonHint, 
                    _noticeText,
                    Helpers.Language((int)LanguageIndex.LANGUAGE_70001), 	
                    () => SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal)
                );
            }
        }
    }
}
