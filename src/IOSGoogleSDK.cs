/*
 * An IOSSDKBase implementation matching the Facebook one except for platform id 150 in the login
 * request and the pay label "google". CallBack parses the native message with ParseData, logs each
 * key with the token hidden, and acts on the numeric code. Code 101 sends a login request carrying
 * the device id, IDFA and channel, and then records the account. Code 103 records a registration,
 * 105 raises Return_Login, and 109 raises TimeSDK_Back. Its login, logout and Pay overrides are
 * empty.
 */
using UnityEngine;
using SingleInstance;
using GameSpace;
using FriendModel;
using DataCenter;
using SOC.UI;

public class IOSGoogleSDK : IOSSDKBase
{
    /// <summary>
    /// Init replaces the placeholder with Define.IP, and a second call leaves the already filled
    /// string unchanged.
    /// </summary>
    private string _callback = "http://{0}/sdk/pay/iospay/index.php";

    public IOSGoogleSDK()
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
        // When s_paytype is 1, the base PaySuc reports the payment under "appstore". Otherwise it
        // is reported under "google".
        if (GameGlobalData.s_paytype == 1)
        {
            base.PaySuc(acc, order, amount, currencyType);
        }
        else
        {
            PayTalking(acc, order, amount, currencyType, "google");
        }
    }

    public override void SetUserInfo()
    {
    }

    public override void CallBack(string data)
    {
        var message = ParseData(data);
        if(message.m_data != null)
        {
            foreach (var i in message.m_data)
            {
                // The token value is masked, while every other key and value is logged as is.
                Debug.Log("key=" + i.Key + "  value = " + (i.Key == "token" ? "***" : i.Value));
            }
        }
        switch (message.iret)
        {
            // Case 101 throws KeyNotFoundException if "userId" or "token" is missing, and
            // int.Parse throws if Define.IssueName is not numeric. In either case the request is
            // not sent.
            case 101:
                ProtoNetWorkMessage.c2ls_login_test msg = new ProtoNetWorkMessage.c2ls_login_test();
                msg.account = message.m_data["userId"];
                msg.platform_id = 150;
                msg.sign = message.m_data["token"];
                msg.device_imei = SystemInfo.deviceUniqueIdentifier;
                msg.screen_size = SingleInstance<IOSDevInfo>.instance.IDFA;
                msg.channel_id = int.Parse(Define.IssueName);
                // The account is stored locally before the request goes out, and m_account is set
                // afterwards for GetAcc.
                SingleInstance<LocallySaveFile>.instance.GetAcc(message.m_data["userId"]);
                SingleInstance<LocallySaveFile>.instance.account = message.m_data["userId"];
                SingleInstance<GlobalServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.CMD_C2LS_Login_Test);
                m_account = message.m_data["userId"];
                LoginTalking(message.m_data["userId"]);
                break;
            case 102:
                break;
            case 103:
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
