/*
 * Turns a system chat message into display text and sends it to one UI outlet. Code 0 means the
 * first argument is the text itself. Any other code looks up a System_stringDef row, which
 * supplies a language template and a repeat count, and fills the template from up to seven args.
 * display_type then picks the outlet: floating notice, centre or top marquee, system chat channel,
 * confirm dialog or faction channel. GetArgs resolves each arg either through the language table
 * or as literal text.
 */
using ProtoNetWorkMessage;
using System;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_chat_system : ProcesserBase<gs2c_chat_system, Processergs2c_chat_system>
    {
        public const int ID = 15007;
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // _times defaults to 1, so code-0 messages, which have no definition row, are queued
            // once on a marquee.
            string _language = string.Empty;
            int _times = 1;
            #region 拼串
            if (m_ProtoObj.code == 0)
            {
                // Code 0 reads args[0] directly, so such a message must carry at least one arg.
                _language = GetArgs(m_ProtoObj.args[0]);
            }
            else
            {
                int _index = m_ProtoObj.code;
                System_stringDef data = SingleInstance.SingleInstance<System_stringDefManager>.instance.GetDataByID(_index);
                // An unknown code drops the message before anything is shown.
                if (data == null)
                {
                    return;
                }

                _language = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(data.m_languageID);
                // m_times sets how many times the text is queued for display types 2 and 3.
                _times = data.m_times;

                // Arg counts 1 to 7 fill placeholders {0} to {6}. A count of 0 or more than 7
                // leaves the template unformatted, so its braces stay literal. If the template
                // names a higher index than the args supplied, string.Format throws
                // FormatException. Example: template "{0} got {1}" with args resolving to "A" and
                // "B" gives "A got B".
                switch (m_ProtoObj.args.Count)
                {
                    case 1:
                        _language = string.Format(_language, GetArgs(m_ProtoObj.args[0]));
                        break;
                    case 2:
                        _language = string.Format(_language, GetArgs(m_ProtoObj.args[0]), GetArgs(m_ProtoObj.args[1]));
                        break;
                    case 3:
                        _language = string.Format(_language, GetArgs(m_ProtoObj.args[0]), GetArgs(m_ProtoObj.args[1]), GetArgs(m_ProtoObj.args[2]));
                        break;
                    case 4:
                        _language = string.Format(_language, GetArgs(m_ProtoObj.args[0]), GetArgs(m_ProtoObj.args[1]), GetArgs(m_ProtoObj.args[2]), GetArgs(m_ProtoObj.args[3]));
                        break;
                    case 5:
                        _language = string.Format(_language, GetArgs(m_ProtoObj.args[0]), GetArgs(m_ProtoObj.args[1]), GetArgs(m_ProtoObj.args[2]), GetArgs(m_ProtoObj.args[3]), GetArgs(m_ProtoObj.args[4]));
                        break;
                    case 6:
                        _language = string.Format(_language, GetArgs(m_ProtoObj.args[0]), GetArgs(m_ProtoObj.args[1]), GetArgs(m_ProtoObj.args[2]), GetArgs(m_ProtoObj.args[3]), GetArgs(m_ProtoObj.args[4]), GetArgs(m_ProtoObj.args[5]));
                        break;
                    case 7:
                        _language = string.Format(_language, GetArgs(m_ProtoObj.args[0]), GetArgs(m_ProtoObj.args[1]), GetArgs(m_ProtoObj.args[2]), GetArgs(m_ProtoObj.args[3]), GetArgs(m_ProtoObj.args[4]), GetArgs(m_ProtoObj.args[5]), GetArgs(m_ProtoObj.args[6]));
                        break;
                    default:
                        break;
                }
            }
            #endregion

            // Types 6 and 7 and any other unlisted value fall to default and show nothing.
            switch (m_ProtoObj.display_type)
            {
                case 1://左上方飘字
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, _language);
                    break;
                case 2://中部跑马灯，显示聊天频道
                    // Type 2 queues the text _times times but opens the panel, logs to chat and
                    // raises the flush event only once.
                    for (int i = 0; i < _times; i++)
                    {
                        SingleInstance.SingleInstance<MarqueeData>.instance.Push(_language);
                    }
                    UIMarquee _marqueeBase = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIMarquee>();
                    // Only a missing UIMarquee is opened here; an existing panel is used as it is,
                    // whether visible or not.
                    if (_marqueeBase == null)
                    {
                        _marqueeBase = SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMarquee>(PanelShowStyle.Nomal);
                    }
                    SingleInstance.SingleInstance<SMSManager>.instance.Add(CommonEnum.ChatChannel_Type.System, _language);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_MarqueeFlush);
                    break;
                case 3://顶部跑马灯，不显示聊天频道
                    // Type 3 repeats the whole sequence on every pass. With _times 3, the system
                    // chat channel gets the same line three times and the flush event fires three
                    // times.
                    for (int i = 0; i < _times; i++)
                    {
                        SingleInstance.SingleInstance<MarqueeData>.instance.PushOther(_language);
                        UIMarqueeOther _marqueeOtherBase = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIMarqueeOther>();
                        if (_marqueeOtherBase == null)
                        {
                            _marqueeOtherBase = SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMarqueeOther>(PanelShowStyle.Nomal);
                        }
                        SingleInstance.SingleInstance<SMSManager>.instance.Add(CommonEnum.ChatChannel_Type.System, _language);
                        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_MarqueeOtherFlush);
                    }
                    break;
                case 4://聊天频道
                    SingleInstance.SingleInstance<SMSManager>.instance.Add(CommonEnum.ChatChannel_Type.System, _language);
                    break;
                case 5:
                    // Type 5 shows a modal hint with a single button, labelled with text 70001,
                    // which only closes the hint.
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OnlyEnsure, _language, Helpers.Language(70001), () => { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); });
                    break;
                case 8:
                    // Type 8 goes through AddOutSMS on the Faction channel instead of Add.
                    SingleInstance.SingleInstance<SMSManager>.instance.AddOutSMS(CommonEnum.ChatChannel_Type.Faction, _language);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Resolves one argument. A non-zero language_id wins and is looked up as localized text;
        /// only id 0 falls back to the literal common_str. Example: language_id 0 with common_str
        /// "42" yields "42".
        /// </summary>
        public string GetArgs(chat_system chat)
        {
            if (chat.language_id != 0)
            {
                return SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(chat.language_id);
            }
            else
            {
                return chat.common_str;
            }
        }
    }
}
