/*
 * Handles the login server's reply to choosing a game server. Success records the choice in
 * ServerDataManager. It then either notifies the login screen or, during auto-login, connects
 * straight to the stored game server address. Code 1 reports the queue position and wait. Other
 * codes build an error text: auto-login then switches itself off and restarts login, while manual
 * login shows the text in a hint.
 */
using UnityEngine;
using lcc;
using ProtoNetWorkMessage;
using DebugHelper = UnityCommon.DebugTools.DebugHelper;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
	public class Processerls2c_sel_gameserver_ret : ProcesserBase<ls2c_sel_gameserver_ret, Processerls2c_sel_gameserver_ret>
	{
		public const int ID = 10008;
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            string errText = string.Empty;
            NetworkHelper.CloseHoldOn();
            switch (m_ProtoObj.ret_code)
            {
                case 0:
                    SingleInstance.SingleInstance<ServerDataManager>.instance.ChoiceServerSuccess(m_ProtoObj);
                        if (!Game.m_autoLogin)
                        {
                            SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.RecentServer_Login);
                        }
                        else
                        {
                            // Auto-login connects only when ipPort is set; a null ipPort ends the
                            // handler with no connection attempt.
                            ProtoNetWorkMessage.ls2c_sel_gameserver_ret _ipPort = SingleInstance.SingleInstance<ServerDataManager>.instance.ipPort;
                            if (_ipPort != null)
                            {
                                NetworkHelper.GameServiceConnection(_ipPort.ip, _ipPort.port);
                            }
                        }
                    return;
                case 1:
                    // queue_time is divided by 60 with integer division, so 150 becomes 2.
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OnlyEnsure, string.Format(Helpers.Language(70601), m_ProtoObj.queue_rank, m_ProtoObj.queue_time / 60), Helpers.Language(70001), () => { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); });
                    return;

                case 2:
                    errText = Helpers.Language(70803);
                    break;
                case 3:
                    errText = Helpers.Language(70804);
                    break;
                case 4:
                    errText = Helpers.Language(70805);
                    break;
                default:
                    // Unlisted codes, including negative ones, are formatted into text 70806.
                    errText = string.Format(Helpers.Language(70806), m_ProtoObj.ret_code);
                    break;
            }

            // Both return statements above skip this block, so only error codes reach it.
            if (Game.m_autoLogin)
            {
                Game.m_autoLoginState = false;
                Game.m_autoLogin = false;
                NetworkHelper.RepeatLogin();
            }
            else
            {
                NetworkHelper.OpenCommonHint(errText, false);
            }
            
		}
	}
}
