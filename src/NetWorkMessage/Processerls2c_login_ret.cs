/*
 * Handles the login server's answer to a login attempt. On result 0 the user id is stored, the
 * login screen is told of success unless auto-login is running, and the SDK login flag is set. The
 * game server list is then requested behind a waiting panel, and the analytics events are sent. On
 * failure during auto-login, auto-login is switched off and a fresh login starts. In manual login
 * a localized error is chosen from the result code and shown in a hint whose button reconnects to
 * the login service.
 */
using UnityEngine;
using lcc;
using ProtoNetWorkMessage;
using DebugHelper = UnityCommon.DebugTools.DebugHelper;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
	public class Processerls2c_login_ret : ProcesserBase<ls2c_login_ret, Processerls2c_login_ret>
	{
		public const int ID = 10002;
        
        public override void process()
        {
            
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The waiting panel from the login request closes before either branch; the success
            // path opens a new one for the list request.
            NetworkHelper.CloseHoldOn();
            if (m_ProtoObj.result == 0)
            {
                // The user id goes to both GameGlobalData and IMInterface, which keep separate
                // copies.
                SingleInstance.SingleInstance<GameGlobalData>.instance.userData.userId = m_ProtoObj.user_id;
                SingleInstance.MonoSingleInstanceDontDestroy<IMInterface>.instance.m_userID = m_ProtoObj.user_id;

               
                    //这个消息要显示在选服界面
                    if (!Game.m_autoLogin)
                    {
                        SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.Login_Success);
                    }
                //ios登陆完成，标记为完成
                SingleInstance.MonoSingleInstanceDontDestroy<AllSDKManager>.instance.b_IsLogining = true;

                
                ProtoNetWorkMessage.c2ls_request_game_server_list _protoObj = new ProtoNetWorkMessage.c2ls_request_game_server_list();
                
                SingleInstance.SingleInstance<GlobalServer>.instance.Send(_protoObj, GameCode.CMD_C2LS_RequestGameServerList);
                // The waiting panel stays up until a later handler closes it.
                NetworkHelper.OpenHoldOn();

                // The first-time event goes out only when the local save reports B_Frist as true.
                if (SingleInstance.SingleInstance<LocallySaveFile>.instance.B_Frist)
                {
                    SingleInstance.MonoSingleInstanceDontDestroy<AllSDKManager>.instance.SendFirstTimeExperience("login");
                }
                //tga 留存率统计
                SingleInstance.MonoSingleInstanceDontDestroy<AllSDKManager>.instance.SendRetention("login", m_ProtoObj.user_id.ToString());
            }
            else
            {
                // An auto-login failure shows no message. Both flags are cleared so the retry and
                // later handlers take their manual-login branches.
                if (Game.m_autoLogin)
                {
                    Game.m_autoLoginState = false;
                    Game.m_autoLogin = false;
                    NetworkHelper.RepeatLogin();
                }
                else
                {
                    string errText;
                    // Codes -1 to -16 map in order to language ids 20015 to 20030, so result -n
                    // uses 20014 + n; for example, -4 gives 20018. Any other code, including
                    // positive ones, is formatted into text 760024.
                    switch (m_ProtoObj.result)
                    {
                        case -1:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20015);
                            break;
                        case -2:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20016);
                            break;
                        // -3 differs: its text goes through OpenCommonHint and the method returns,
                        // so the reconnect-on-close hint below is not used for it.
                        case -3:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20017);
                            {
                                NetworkHelper.OpenCommonHint(errText, false);
                                return;
                            }

                        case -4:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20018);
                            break;
                        case -5:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20019);
                            break;
                        case -6:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20020);
                            break;
                        case -7:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20021);
                            break;
                        case -8:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20022);
                            break;
                        case -9:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20023);
                            break;
                        case -10:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20024);
                            break;
                        case -11:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20025);
                            break;
                        case -12:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20026);
                            break;
                        case -13:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20027);
                            break;
                        case -14:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20028);
                            break;
                        case -15:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20029);
                            break;
                        case -16:
                            errText = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20030);
                            break;

                        default:
                            errText = string.Format(Helpers.Language(760024), m_ProtoObj.result);
                            break;
                    }
                    // Closing the hint also reconnects to the login service, so the user retries
                    // on a fresh connection.
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OnlyEnsure, errText, Helpers.Language(70001), () => { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); NetworkHelper.LoginServiceConnection(); });
                }
            }
        }
	}
}
