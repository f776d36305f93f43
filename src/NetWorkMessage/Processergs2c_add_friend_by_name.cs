/*
 * Handles the reply to an add-friend-by-name request the same way as the plain add-friend handler:
 * success does nothing, and any failure opens a common hint with the localized text for its
 * Friend_Add_Result_Type.
 */
namespace NetWorkMessage
{
    using UnityCommon.DebugTools;
    using ProtoNetWorkMessage;
    using SingleInstance;

    public class Processergs2c_add_friend_by_name : ProcesserBase<gs2c_add_friend_by_name, Processergs2c_add_friend_by_name>
    {
        public const int ID = 22004;
        
        public Processergs2c_add_friend_by_name()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The success branch is empty, so neither friend data nor UI changes here when the add
            // succeeds.
            if (m_ProtoObj.ret_code == (int)Friend_Add_Result_Type.Success)
            {
            }
            else
            {
                string _noticeText = string.Empty;
                // Each code maps to one text from LANGUAGE_760001 through LANGUAGE_760006; for
                // example, FriendNotFound gives 760003. Any other non-success code skips every
                // case and leaves the text empty.
                switch ((Friend_Add_Result_Type)m_ProtoObj.ret_code)
                {
                    // 对方亲友达倒上限
                    case Friend_Add_Result_Type.CountUpperLimit:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760001);
                        break;
                    // 对方亲友不存在
                    case Friend_Add_Result_Type.FriendNotExist:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760002);
                        break;
                    // 玩家没找到
                    case Friend_Add_Result_Type.FriendNotFound:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760003);
                        break;
                    // 添加好友异常
                    case Friend_Add_Result_Type.FriendException:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760004);
                        break;
                    // 对方亲友请求已达到上限
                    case Friend_Add_Result_Type.OtherCountUpperLimit:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760005);
                        break;
                    // 数据库
                    case Friend_Add_Result_Type.DB:
                        _noticeText = Helpers.Language((int)LanguageIndex.LANGUAGE_760006);
                        break;
                }

                // The hint opens with the chosen text and the LANGUAGE_70001 string, and its
                // callback closes UICommonHint with the same Nomal style.
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.CommonHint,
                    _noticeText,
                    Helpers.Language((int)LanguageIndex.LANGUAGE_70001),
                    () => SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal));
            }
        }
    }
}
