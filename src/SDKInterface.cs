/*
 * Acts as a base for platform SDK hooks in which nearly every method is an empty virtual or
 * returns a default such as an empty string or 0, so a plain instance does no SDK work and a
 * subclass overrides what its platform supports. The two GetLoginReturn overloads are the only
 * methods with behaviour. Each builds a c2ls_login_test message from a platform login result plus
 * device values and sends it through the GlobalServer singleton. No method in the class reads
 * userID or SdkChannelId.
 */
using UnityEngine;

public class SDKInterface
{
    /// <summary>
    /// No method in this class reads or writes this field, and GetUserID does not return it.
    /// </summary>
    public string userID = string.Empty;

    public virtual void Call() 
    {
    }

    public virtual void InitSDK()
    {
    }

    public virtual void Login()
    {
    }

    public virtual void LoginOut()
    {
    }

    public virtual void Buy(bool allowContinuousPay, float amount, int serverId, string roleId, string roleName, string grade, string customInfo, string notifyUrl)
    {
    }

    /// <summary>
    /// A call whose arguments match one of the typed Buy overloads binds to that overload in
    /// preference to this params form. Every Buy body is empty, so none of them does anything
    /// unless overridden.
    /// </summary>
    public virtual void Buy(params object[] args)
    { 

    }

    public virtual void Buy(string unitName, int unitPrice, int count, string callBackInfo, string callBackUrl)
    {
    }

    public virtual void ExitGameFormPlat()
    {
    }


    /// <summary>
    /// Returns an empty string whatever userID holds, so a subclass must override it to report a
    /// real id.
    /// </summary>
    public virtual string GetUserID()
    {
        return string.Empty;
    }

    public virtual string GetPlatName()
    {
        return string.Empty;
    }

    public virtual int GetPlatFormID()
    {
        return 0;
    }

    public virtual string GetAppID()
    {
        return string.Empty;
    }
    
    public virtual void TestError()
    {
    }


    /// <summary>
    /// Maps the login result onto the message, with uid as account and token as sign, and adds the
    /// device unique identifier and the IDFA from the IOSDevInfo singleton. It then sends the
    /// message under CMD_C2LS_Login_Test.
    /// </summary>
    public virtual void GetLoginReturn(int PlatForm, string uid, string token)
    {
        ProtoNetWorkMessage.c2ls_login_test xLogin = new ProtoNetWorkMessage.c2ls_login_test();
        xLogin.account = uid;
        xLogin.platform_id = PlatForm;
        xLogin.sign = token;
        xLogin.device_imei = SystemInfo.deviceUniqueIdentifier;
        xLogin.screen_size = SingleInstance.SingleInstance<IOSDevInfo>.instance.IDFA; //TD中为IDFA
        // On failure int.TryParse writes 0 into channelID, overwriting the initial 1, so the else
        // branch restores 1. For example, an IssueName of "7" gives channel 7, while "abc" gives
        // 1.
        int channelID = 1;
        if (int.TryParse(Define.IssueName, out channelID))
        {
            xLogin.channel_id = channelID;
        }
        else
        {
            xLogin.channel_id = 1;
        }
        SingleInstance.SingleInstance<GlobalServer>.instance.Send(xLogin, ProtoNetWorkMessage.GameCode.CMD_C2LS_Login_Test);
    }



    /// <summary>
    /// Builds the same message as the three-argument overload and also sets app_id from
    /// productcode. The channel_id parameter is never used, because the channel still comes from
    /// Define.IssueName.
    /// </summary>
    public virtual void GetLoginReturn(int PlatForm, string uid, string token, string channel_id,string productcode)
    {

        ProtoNetWorkMessage.c2ls_login_test xLogin = new ProtoNetWorkMessage.c2ls_login_test();
        xLogin.account = uid;
        xLogin.platform_id = PlatForm;
        xLogin.sign = token;
        xLogin.device_imei = SystemInfo.deviceUniqueIdentifier;
        xLogin.screen_size = SingleInstance.SingleInstance<IOSDevInfo>.instance.IDFA; //TD中为IDFA
        int channelID = 1;
        // There is no else branch here, so an unparsable IssueName leaves channel_id at whatever
        // the new message holds rather than setting it to 1.
        if (int.TryParse(Define.IssueName, out channelID))
        {
            xLogin.channel_id = channelID;
        }
        xLogin.app_id = productcode;
        SingleInstance.SingleInstance<GlobalServer>.instance.Send(xLogin, ProtoNetWorkMessage.GameCode.CMD_C2LS_Login_Test);
    }

    public virtual void SendLoginTalkData(string roleId, string roleName, string roleLev, string vipLev, string zoneId, string zoneName, string accountid, int userMoney, string roleCTime, string clientVersion)
    {

    }

    public virtual void SendPayTalkData(string userId, int userMoney, int userLv, string gameVer, string oderId, int orderPrice, int orderGetCount)
    {

    }

    public virtual void SendGameInfoTalkData(string roleId, string roleName, string roleLev, string vipLev, string zoneId, string zoneName, string accountid, int userMoney, string roleCTime, string Key)
    {

    }

    /// <summary>
    /// Every Pay overload is empty, so the compile-time choice among them has no effect unless a
    /// subclass overrides it.
    /// </summary>
    public virtual void Pay(int price, string fixId, string orderNum, string pName, string callbackUrl, string ext, string roleId, string roleName, string roleLevel, string viplevel, string zoneId, string zoneName, string accountid, int userMoney, string roleCTime)
    {

    }

    public virtual void Pay(int price, string name, string desc, string info)
    {

    }

    public virtual void Pay(bool b)
    {

    }

    public virtual void Pay(int haveMoney, string ext, int price, string productId, string desc, string roleId, int roleLevel, string roleName, string serverId, string serverName, string vip, string callback)
    {

    }

    public virtual void Pay(string ext, int price, string productId, string desc, string roleId, string roleName, int serverId, string serverName)
    {
    }

    public virtual void TalkingInit(string appid, string channeid)
    {

    }

    public virtual void TalkingToLogin(string value)
    {

    }

    public virtual void TalkingToRegister(string value)
    {

    }
    public virtual void TalkingToCreateRole(string value)
    {

    }

    public virtual void TalkingToPay(string userId, string orderId, int amount, string currency, string payType)
    {

    }

    public virtual void AddStatistics(long roleid, string roleName, int roleLevel, int zoneId, string zoneName)
    {

    }

    public virtual void SendData(string key, string value)
    {

    }

    public virtual void GetApplicationMetaData(string key)
    {

    }

	public virtual void SendGameData(int type, int serverid, string serverName, string roleId, string roleName, string roleLevel, int moneyNum, long roleCreateTime, long roleLevelUpTime, string vip)
    {

    }

	public virtual void SendNotification (string title, string content)
	{
		
	}

	public virtual void ClickShake()
	{
    }

	public virtual void BatteryState()
	{
	}

	public virtual void HideBottomUIMenu()
	{
	}

	public virtual void ShowPopLiveOps(string usierid)
	{
	}

	public virtual void SetEnableLiveOps(bool enble)
	{
	}
	public virtual void SendFirstTimeExperience(string tag)
	{
	}

	public virtual void SendRetention(string tag, string value)
	{
	}

	public virtual void SendPayExperience(string orderID, string productID, string productName, double price, int quantity)
	{
	}

	public virtual void SendPayMessage(string productid,string prodecname,string tid,string bpinfo)
	{
	}

	public virtual void SendCheckPurchaseHistory(bool isNeedUI,string[] productIds)
	{        
	}

    /// <summary>
    /// An auto-property that no method in this class reads.
    /// </summary>
    public string SdkChannelId { get; set; }
}
