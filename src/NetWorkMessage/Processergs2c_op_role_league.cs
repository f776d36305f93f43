/*
 * Handles a league membership operation on one player, chosen by type. Types 1 and 4 aimed at the
 * local player set the local league role to 1 or 0 and give the bound object the guild name again.
 * Types 5 and 3, and type 2 when it names the local player, leave the voice room, then show hints,
 * close the guild panel or remove the member, and return. Every other case only asks for the
 * member list again.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_op_role_league : ProcesserBase<gs2c_op_role_league, Processergs2c_op_role_league>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_HANDLE_PLAYER_LEAGUE;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());


            // The role update needs the id to match and both m_control and m_bind to exist. If
            // either is missing, the role stays unchanged, but the checks below still run.
            if (m_ProtoObj.role_id == Helpers.playerData.m_info.m_ID
                && SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control != null
                && SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_bind != null)
            {
                if (m_ProtoObj.type == 1)
                {
                    Helpers.playerData.m_info.m_leagueRole = 1;
                    SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_bind.ChangeLeague(SingleInstance<GuildInfo>.instance.m_name );
                }
                else if (m_ProtoObj.type == 4)//处理辞退
                {
                    Helpers.playerData.m_info.m_leagueRole = 0;
                    SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_bind.ChangeLeague(SingleInstance<GuildInfo>.instance.m_name);
                }
            }



            // Leaving the voice room happens first, for every case that enters this block.
            if (m_ProtoObj.type == 5 || m_ProtoObj.type == 3 || (m_ProtoObj.type == 2 && m_ProtoObj.role_id == SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID))
            {
                SingleInstance.MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.LeaveVoiceRoom();

                // For type 5, the hint with text 70163 appears only when GuildInfo.m_role is 2,
                // while the guild panel closes in every case.
                if (m_ProtoObj.type == 5)
                {
                    if (SingleInstance<GuildInfo>.instance.m_role  == 2 )
                    {
                        string text = SingleInstance<LanguageManager>.instance.GetValueById(70163);
                        string btn = SingleInstance<LanguageManager>.instance.GetValueById(70001);
                        // The OK callback only closes the hint it opened.
                        SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OkBtn, text, btn, () =>
                        {
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        });
                    }
                    
                    SingleInstance<UIManager>.instance.CloseUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal );
                }
                else if (m_ProtoObj.type == 3)
                {
                    // For type 3 naming the local player, the OK callback clears m_haveGuild and
                    // then, if the guild panel is still active, opens it again after the flag
                    // change.
                    if (m_ProtoObj.role_id == SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID)
                    {
                        string text = SingleInstance<LanguageManager>.instance.GetValueById(70173);
                        string btn = SingleInstance<LanguageManager>.instance.GetValueById(70001);
                        SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OkBtn, text, btn, () =>
                        {
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            SingleInstance<GuildInfo>.instance.m_haveGuild = false;

                            UIGuild tUI = SingleInstance<UIManager>.instance.GetUI<UIGuild>();
                            if (tUI != null && tUI.gameObject.activeSelf)
                            {
                                SingleInstance<UIManager>.instance.OpenUI<UIGuild>(PanelShowStyle.Nomal);
                            }
                        });

                    }
                    // For type 3 the member is removed whoever it names, and this happens right
                    // away, before any hint callback, since the callback waits for the button
                    // press.
                    SingleInstance<GuildInfo>.instance.RemoveMember(m_ProtoObj.role_id );
                }
                else if (m_ProtoObj.type == 2)
                {
                    // For the local player, guild data is cleared and the panel is closed; the
                    // return skips the RemoveMember call below.
                    if (m_ProtoObj.role_id == SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID)
                    {
                        SingleInstance<GuildInfo>.instance.Clear();
                        SingleInstance<UIManager>.instance.CloseUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal );
                        return;
                    }
                    else
                    {
                        if (SingleInstance<GuildInfo>.instance.m_role == 2 )
                        {
                            GuildMemberInfo tMemberInfo = SingleInstance<GuildInfo>.instance.GetMember(m_ProtoObj.role_id);
                            string text =  string.Format(SingleInstance<LanguageManager>.instance.GetValueById(70171), tMemberInfo.m_name);
                            string btn = SingleInstance<LanguageManager>.instance.GetValueById(70001);
                            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OkBtn, text, btn, () =>
                            {
                                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            });
                        }
                    }
                    
                    SingleInstance<GuildInfo>.instance.RemoveMember(m_ProtoObj.role_id); //起到刷新界面的作用

                }

                // This return skips the member-list request, so the cases handled above do not ask
                // the server for the list again.
                return;
            }

           
            // Reached for types 1 and 4, type 2 naming another player, and any other type; all of
            // these refresh through a new member-list request.
            SingleInstance<GuildInfo>.instance.SendMsgGetMemberInfo(0);
            
        }

       
    }
}
