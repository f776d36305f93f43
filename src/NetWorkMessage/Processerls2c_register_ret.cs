/*
 * Handles the login server's registration reply. On result 0 the account is stored in LoginData
 * and RegisterOver is raised. For type 1 a test login message is prepared, the account and
 * password are saved locally, and a hint shows both; its confirm button sends the login and shows
 * a waiting panel. Other types show a success hint that closes the register panel. Result 1 shows
 * an OK-only hint, and result 2 does nothing.
 */
using UnityEngine;
using lcc;
using ProtoNetWorkMessage;
using System.Security.Cryptography;
using DebugHelper = UnityCommon.DebugTools.DebugHelper;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
	public class Processerls2c_register_ret : ProcesserBase<ls2c_register_ret, Processerls2c_register_ret>
	{
		public const int ID = 10013;

		//处理
		public override void process()
		{
            // The log line prints the type name and the account only, not the whole message.
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : m_ProtoObj.account" + m_ProtoObj.account, true);
			// The waiting panel closes before any result branch, so every code, including 2,
			// leaves it closed.
			NetworkHelper.CloseHoldOn();
            switch (m_ProtoObj.result) 
			{
                case 0:
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.RegisterOver);

                    SingleInstance.SingleInstance<LoginData>.instance.m_registerAccount = m_ProtoObj.account;
                    SingleInstance.SingleInstance<LoginData>.instance.account = m_ProtoObj.account;
                    //ios帐号登陆
                    if (m_ProtoObj.type == 1)
                    {
                        // msg is captured by the confirm delegate below, so it is sent only when
                        // the user closes the hint, not while this method runs.
                        ProtoNetWorkMessage.c2ls_login_test msg = new ProtoNetWorkMessage.c2ls_login_test();
                        //테스트账号
                        msg.account = m_ProtoObj.account;
                        // platform_id 100 and channel_id 1 are fixed values on this path.
                        msg.platform_id = 100;
                        msg.sign = m_ProtoObj.sign;
                        DebugHelper.Log(DebugTypeEnum.Login, "sign = " + msg.sign.Length, true);
                        msg.device_imei = SystemInfo.deviceUniqueIdentifier;


                        SingleInstance.SingleInstance<LoginData>.instance.m_registerAccount = m_ProtoObj.account;
                        // Save sequence: GetAcc with the account, then the account and password
                        // fields, then Save. The password comes from LoginData.m_registerPassword,
                        // which this handler does not set.
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.GetAcc(SingleInstance.SingleInstance<LoginData>.instance.m_registerAccount);
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.account = SingleInstance.SingleInstance<LoginData>.instance.m_registerAccount;
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.password = SingleInstance.SingleInstance<LoginData>.instance.m_registerPassword;
                        SingleInstance.SingleInstance<LocallySaveFile>.instance.Save();


                        
                        msg.screen_size = SingleInstance.SingleInstance<IOSDevInfo>.instance.IDFA;//设备号


                        msg.channel_id = 1;

                        //弹窗显示账号密码	
                        string _language = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(901126);
                        // Template 901126 receives the account as {0} and the password as {1}.
                        _language = string.Format(_language, SingleInstance.SingleInstance<LoginData>.instance.m_registerAccount, SingleInstance.SingleInstance<LoginData>.instance.m_registerPassword);
                        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OnlyEnsure,
                           _language,
                           SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001),
                           delegate
                           {
                               SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                               // Send happens before OpenHoldOn, and both run only after the hint
                               // is closed.
                               SingleInstance.SingleInstance<GlobalServer>.instance.Send(msg, GameCode.CMD_C2LS_Login_Test);
                               NetworkHelper.OpenHoldOn();
                           }
                       );
                    }
                    else
                    {
                        // Non-type-1 registrations show text 730013; closing it also closes
                        // UIRegister.
                        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OnlyEnsure,
                          SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(730013),
                          SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001),
                          delegate
                          {
                              SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                              SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIRegister>(PanelShowStyle.Nomal);
                          }
                          );
                    }



                    
                    break;
                // Result 1 shows text 730014 with only an OK button. Result 2 and unlisted codes
                // leave the screen as it is.
                case 1:
                    UIHelper.ShowHintOnlyOK(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(730014));
				break;
        		case 2:
				break;
			}
		}
		
	}
}
