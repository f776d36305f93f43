/*
 * A persistent Unity singleton that creates one SDKInterface implementation at startup and routes
 * the game's SDK requests to it. These requests cover login, logout, exit, purchases, analytics
 * events, notifications and device queries. Every forwarding method first checks sdkInterface for
 * null, so any call made while it is null is dropped without error. ReturnBattery,
 * SlotChangeAccFuncScu and OnExit each take a single string and act on game state directly instead
 * of forwarding. SendPayMessage also keeps the current product in private fields, and ToBeginLogin
 * sends the stored channel user id and token back through the SDK.
 */
using UnityEngine;
using UnityCommon;
using SingleInstance;
using GameEvent;
using UnityCommon.DebugTools;

public class AllSDKManager : MonoSingleInstanceDontDestroy<AllSDKManager>
{
    /// <summary>
    /// Holds the result of Init. When it is false, Awake destroys the whole GameObject, not just
    /// this component.
    /// </summary>
    private bool b_Init;
    public SDKInterface sdkInterface;


    public int c_IssueName = 1;
    public string c_channel = string.Empty;


    /// <summary>
    /// Init and SlotChangeAccFuncScu both reset this to false, and no method in this class sets it
    /// to true.
    /// </summary>
    public bool b_IsLogining;


    public bool b_IsBeginLogining;


    /// <summary>
    /// These hold the last product id, name and price recorded by SendPayMessage. The price is the
    /// double parsed from bpInfo.
    /// </summary>
    string pelvatra_CurrentProductid = string.Empty;
    string pelvatra_CurrentProductName = string.Empty;
    double pelvatra_CurrentProdectprice = 0f;
    /// <summary>
    /// ToBeginLogin sends m_channeluserid and m_token, together with the platform id, to
    /// GetLoginReturn. In this class they keep their initial empty values.
    /// </summary>
    string m_token = string.Empty;
    string m_channeluserid = string.Empty;
    string m_channeid = string.Empty;
    string m_productcode = string.Empty;

    protected override void Awake()
    {
        // Destroying gameObject removes every component on it, so a failed Init leaves no
        // AllSDKManager behind.
        b_Init = Init();
        if (!b_Init)
        {
            Destroy(gameObject);
        }
    }

    public bool Init()
    {
        b_IsLogining = false;
        // DontDestroyOnLoad is given the component, and Unity applies it to the component's root
        // GameObject, so the SDK bridge survives scene loads.
        DontDestroyOnLoad(this);
        // The concrete SDK is fixed here. Every forwarding method below reaches it only through
        // the SDKInterface reference.
        sdkInterface = new AndPelvatraSDKManager();
        // InitSDK must run after the assignment above, because it does nothing while sdkInterface
        // is null.
        InitSDK();
        return true;
    }

    private void InitSDK()
    {
        if (sdkInterface != null)
        {
            sdkInterface.InitSDK();
        }
    }


    /// <summary>
    /// 登陆接口
    /// </summary>
    public void Login()
    {
        // As in every forwarding method here, the null check turns a call made while sdkInterface
        // is null into a no-op.
        if (sdkInterface != null) { sdkInterface.Login(); }
    }
    /// <summary>
    /// 退出登陆接口
    /// </summary>
    public void LoginOut()
    {
        if (sdkInterface != null) { sdkInterface.LoginOut(); }
    }


    /// <summary>
    /// 退出游戏接口
    /// </summary>
    public void ExitGameBySDK()
    {
        if (sdkInterface != null) { sdkInterface.ExitGameFormPlat(); }
    }

    /// <summary>
    /// 购买接口 SDK 专用 里面参数顺序不要动
    /// </summary>
    public void Buy(string username, string sid, string rmb, string role, string roleID, string type2, string type3, string type4, string type5)
    {
        if (sdkInterface != null)
        {
            // Logs the id returned by the SDK instead of the username argument, joined with sid,
            // rmb, role and roleID by commas.
            DebugHelper.Log(DebugTypeEnum.SDK, sdkInterface.GetUserID() + "," + sid + "," + rmb + "," + role + "," + roleID, true);
            // The username parameter is not forwarded. The first argument is GetUserID again, and
            // the other eight strings keep their positions, so their order must match
            // sdkInterface.Buy.
            sdkInterface.Buy(sdkInterface.GetUserID(), sid, rmb, role, roleID, type2, type3, type4, type5);
        }
    }
    /// <summary>
    /// 购买接口
    /// </summary>
    public void Buy(params object[] arg)
    {
        if (sdkInterface != null)
        {
            // The array is passed on unchanged, so only the SDK implementation decides the number,
            // order and types of the values.
            sdkInterface.Buy(arg);
        }
    }


    /// <summary>
    /// 获取Application里SDK相关的初始化参数
    /// </summary>
    /// <param name="key">参数的Key</param>
    public void GetApplicationMetaData(string key)
    {
        if (sdkInterface != null)
        {
            // This method returns nothing, so the caller gets no metadata value from the call
            // itself.
            sdkInterface.GetApplicationMetaData(key);
        }

    }

    /// <summary>
    /// 游戏内检查读取系统震动
    /// </summary>
    public void ClickShake()
    {
        if (sdkInterface != null)
        {
            sdkInterface.ClickShake();
        }

    }


    /// <summary>
    /// 读取系统电量
    /// </summary>
    public void BatteryState()
    {
        if (sdkInterface != null)
        {
            // No reading is returned here. ReturnBattery below is the method in this class that
            // stores and broadcasts a battery value.
            sdkInterface.BatteryState();
        }

    }


    /// <summary>
    /// 发送手机通知
    /// </summary>
    /// <param name="title">通知</param>
    /// <param name="content">通知内容</param>
    public void SendNotification(string title, string content)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SendNotification(title, content);
        }
    }

    /// <summary>
    /// 隐藏底部虚拟按键
    /// </summary>
    public void HideBottomUIMenu()
    {
        if (sdkInterface != null)
        {
            sdkInterface.HideBottomUIMenu();
        }
    }


    /// <summary>
    /// TalkingGameing 初始化
    /// </summary>
    public void TalkingInit(string appid, string channeid)
    {
        if (sdkInterface != null)
        {
            sdkInterface.TalkingInit(appid, channeid);
        }
    }


    public void TalkingToLogin(string value)
    {
        if (sdkInterface != null)
        {
            sdkInterface.TalkingToLogin(value);
        }
    }



    public void TalkingToRegister(string value)
    {
        if (sdkInterface != null)
        {
            sdkInterface.TalkingToRegister(value);
        }
    }



    public void TalkingToCreateRole(string value)
    {
        if (sdkInterface != null)
        {
            sdkInterface.TalkingToCreateRole(value);
        }
    }


    /// <param name="userId">用户唯一ID</param>
    /// <param name="orderId">订单id，使用次接口，此字段不能为“”</param>
    /// <param name="amount">购买数量</param>
    /// <param name="currency">货币类型[USD,CNY]</param>
    /// <param name="payType">货币渠道[ALIPAY,WEIXIN,APPSTORE...]</param>
    public void TalkingToPay(string userId, string orderId, int amount, string currency, string payType)
    {
        if (sdkInterface != null)
        {
            sdkInterface.TalkingToPay(userId, orderId, amount, currency, payType);
        }
    }

    /// <summary>
    /// This overload carries the balance, role level, VIP and a callback string. The eight-argument
    /// overload below takes serverId as an int. Both pass their arguments on in the same order.
    /// </summary>
    public void Pay(int haveMoney, string ext, int price, string productId, string desc, string roleId, int roleLevel, string roleName, string serverId, string serverName, string vip, string callback)
    {
        if (sdkInterface != null)
        {
            sdkInterface.Pay(haveMoney, ext, price, productId, desc, roleId, roleLevel, roleName, serverId, serverName, vip, callback);
        }
    }

    public void SendGameData(int type, int serverid, string serverName, string roleId, string roleName, string roleLevel, int moneyNum, long roleCreateTime, long roleLevelUpTime, string vip)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SendGameData(type, serverid, serverName, roleId, roleName, roleLevel, moneyNum, roleCreateTime, roleLevelUpTime, vip);
        }
    }

    public void Pay(string ext, int price, string productId, string desc, string roleId, string roleName, int serverId, string serverName)
    {
        if (sdkInterface != null)
        {
            sdkInterface.Pay(ext, price, productId, desc, roleId, roleName, serverId, serverName);
        }
    }

    public void ShowPopLiveOps(string userid)
    {
        if (sdkInterface != null)
        {
            sdkInterface.ShowPopLiveOps(userid);
        }
    }


    public void SetEnableLiveOps(bool enble)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SetEnableLiveOps(enble);
        }
    }


    public void SendFirstTimeExperience(string tag)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SendFirstTimeExperience(tag);
        }
    }


    public void SendRetention(string tag, string value)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SendRetention(tag, value);
        }
    }


    public void SendPayExperience(string orderID, string productID, string productName, double price, int quantity)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SendPayExperience(orderID, productID, productName, price, quantity);
        }
    }

    /// <summary>
    /// 发送支付信息 给游戏
    /// </summary>
    public void SendPayMessage(string productid, string prodecname, string tid, string bpInfo)
    {
        if (sdkInterface != null)
        {
            // The SDK is told first. After that the product id and name are kept in this object's
            // fields.
            sdkInterface.SendPayMessage(productid, prodecname, tid, bpInfo);
            pelvatra_CurrentProductid = productid;
            pelvatra_CurrentProductName = prodecname;

            // TryParse writes straight into the price field and stores 0 when parsing fails. A
            // bpInfo of "6.99" gives 6.99, while "abc" gives 0. Parsing uses the current culture.
            if (double.TryParse(bpInfo, out pelvatra_CurrentProdectprice))
            {

            }
        }
    }


    public void SendCheckPurchaseHistory(bool isNeedui, string[] productIds)
    {
        if (sdkInterface != null)
        {
            sdkInterface.SendCheckPurchaseHistory(isNeedui, productIds);
        }
    }

    /// <summary>
    /// 收集手机电量
    /// </summary>
    public void ReturnBattery(string targetStr)
    {
        // A numeric string such as "57" sets batteryValue to 57. Anything that cannot be parsed,
        // null included, falls back to 100.
        int value = 0;
        if (int.TryParse(targetStr, out value))
        {
            SingleInstance.SingleInstance<Helpers>.instance.batteryValue = value;
        }
        else
        {
            SingleInstance.SingleInstance<Helpers>.instance.batteryValue = 100;
        }
        // The BatteryChange event carries the value just stored, so listeners see 100 after a
        // parse failure.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.BatteryChange, SingleInstance.SingleInstance<Helpers>.instance.batteryValue);

        UnityEngine.Debug.LogError("电量返回: " + targetStr);
    }

    public void SlotChangeAccFuncScu(string ret)
    {
        // The per-account teardown starts here. The local save is written before GameGlobalData
        // and the other managers are destroyed, so the current data is saved first. RepeatLogin
        // runs before characters and particles are cleared.
        AllSDKManager.instance.b_IsLogining = false;
        SingleInstance.SingleInstance<UIDepthControl>.instance.ClearDepth();
        SingleInstance<LocallySaveFile>.instance.Save();
        SingleInstance<GameGlobalData>.instance.Destroy();
        SingleInstance<DailyManager>.instance.Destroy();
        SingleInstance<VIPHelper>.instance.Destroy();
        SingleInstance<HighAwardsManager>.instance.Destroy();
        UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.SendMessage();
        NetworkHelper.RepeatLogin();
        SingleInstance<CharacterManager>.instance.Clear();
        SingleInstance<ParticleSystemManager>.instance.Remove();
        // MainCharacter uses a no-create singleton whose instance can be null, so it is checked
        // before m_control is reached.
        if(MonoSingleInstanceNoCreate<MainCharacter>.instance != null)
        {
            MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Destroy();
        }
    }
    public void ToBeginLogin()
    {
        if (sdkInterface != null)
        {
            // The platform id is read from the SDK at call time, while the user id and token come
            // from this object's fields.
            sdkInterface.GetLoginReturn(sdkInterface.GetPlatFormID(), m_channeluserid, m_token);
        }
    }
    public void OnExit(string reces)
    {
        // Only the string "0" opens the confirm dialog, and any other value does nothing. A null
        // reces throws on Equals.
        if (reces.Equals("0"))
        {
            // This opens a Yes_No hint whose texts come from LanguageManager ids. The first button
            // callback only closes the hint, and the second quits the application.
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Yes_No, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70367),
                SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70002), (() =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }), SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70001), (() =>
                {
                    // Application.Quit has no effect in the editor.
                    UnityEngine.Application.Quit();
                }));
        }
    }
}
