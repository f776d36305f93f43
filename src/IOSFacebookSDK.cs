/*
 * An IOSSDKBase implementation for the "facebook" pay label whose work is done in CallBack and
 * PaySuc; its login, logout and Pay overrides are empty. CallBack parses a native message through
 * ParseData, logs each key with the token masked, and then switches on the numeric code. Code 101
 * sends a login request to the login server and records the account, 103 records a registration,
 * and 105 and 109 raise game events. PaySuc reports through base.PaySuc when
 * GameGlobalData.s_paytype is 1, and otherwise through PayTalking.
 */
using UnityEngine;
using SingleInstance;
using GameSpace;
using FriendModel;
using DataCenter;
using SOC.UI;

public class IOSFacebookSDK : IOSSDKBase
{
    /// <summary>
    /// Init fills the {0} placeholder with Define.IP. A second Init formats a string that no longer
    /// has a placeholder, so the value stays the same.
    /// </summary>
    private string _callback = "http://{0}/sdk/pay/iospay/index.php";

    public IOSFacebookSDK()
    {
    }

    public override int LoginMode()
    {
        return 2;
    }

    public override void Init()
    {
        _callback = string.Format(_callback, Define.IP);
    }

    public override void Login()
    {
    }

    public override void LogOut()
    {
    }

    public override void Pay(Pay info)
    {
    }

    public override void Pay(PayDef info)
    {
    }

    protected override void Pay(string order, string p1, string p2, string p3, string p4, string p5 = "", string p6 = "", string p7 = "", string p8 = "", string p9 = "", int pi = 0, double pd = 0)
    {
    }

    public override void PaySuc(string acc, string order, int amount, string currencyType)
    {
        // With s_paytype 1, the base method labels the payment "appstore". Any other value sends
        // the same data labelled "facebook".
        if (GameGlobalData.s_paytype == 1)
        {
            base.PaySuc(acc, order, amount, currencyType);
        }
        else
        {
            PayTalking(acc, order, amount, currencyType, "facebook");
        }
    }

    public override void SetUserInfo()
    {
    }

    public override void CallBack(string data)
    {
        var message = ParseData(data);
        if (message.m_data != null)
        {
            foreach (var i in message.m_data)
            {
                // Values under the key "token" are written as ***, so the sign never reaches the
                // log.
                Debug.Log("key=" + i.Key + "  value = " + (i.Key == "token" ? "***" : i.Value));
            }
        }
        switch (message.iret)
        {
            // Case 101 needs both "userId" and "token" in the parsed data. If either key is
            // missing, a KeyNotFoundException is thrown before anything is sent.
            case 101:
                ProtoNetWorkMessage.c2ls_login_test msg = new ProtoNetWorkMessage.c2ls_login_test();
                msg.account = message.m_data["userId"];
                msg.platform_id = 151;
                msg.sign = message.m_data["token"];
                msg.device_imei = SystemInfo.deviceUniqueIdentifier;
                msg.screen_size = SingleInstance<IOSDevInfo>.instance.IDFA;
                // Define.IssueName must be an integer string, or int.Parse throws and no login
                // message goes out.
                msg.channel_id = int.Parse(Define.IssueName);
                SingleInstance<LocallySaveFile>.instance.GetAcc(message.m_data["userId"]);
                SingleInstance<LocallySaveFile>.instance.account = message.m_data["userId"];
                SingleInstance<GlobalServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.CMD_C2LS_Login_Test);
                // m_account is set only after the request is sent, so IOSSDKInterface.GetAcc
                // returns this user once the case completes.
                m_account = message.m_data["userId"];
                LoginTalking(message.m_data["userId"]);
                break;
            case 102:
                break;
            case 103:
                // Case 103 also reads "userId" and throws if that key is absent.
                RegisterTalking(message.m_data["userId"]);
                break;
            case 104:
                break;
            case 105:
                GameSpace.GameEventManager.instance.OnEvent(GameEventEnum.Return_Login);
                break;
            case 106:
                break;
            case 107:
                break;
            case 108:
                break;
            case 109:
                SingleInstance.SingleInstance<GameSpace.GameEventManager>.instance.OnEvent(GameEventEnum.TimeSDK_Back);
                break;
            case 504:
                break;
        }
    }
}
