using UnityCommon.DebugTools;

/// <summary>
/// Android adapter over the platform's sign-in and billing SDK (PelvatraSDK). A sign-in sends the login
/// request through GetLoginReturn; a payment is handed to the SDK, which reports whether it was paid.
/// </summary>
public class AndPelvatraSDKManager : SDKInterface
{
    public override void Login()
    {
        string uid;
        string token;
        if (PelvatraSDK.Login(out uid, out token))
        {
            userID = uid;
            GetLoginReturn(GetPlatFormID(), uid, token);
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.SDK, "SDK login cancelled", true);
        }
    }

    public override void LoginOut()
    {
        PelvatraSDK.Logout();
        userID = string.Empty;
    }

    public override string GetUserID()
    {
        return userID;
    }

    public override void Pay(int haveMoney, string ext, int price, string productId, string desc, string roleId, int roleLevel, string roleName, string serverId, string serverName, string vip, string callback)
    {
        PayBySDK(productId, price, ext);
    }

    public override void Pay(string ext, int price, string productId, string desc, string roleId, string roleName, int serverId, string serverName)
    {
        PayBySDK(productId, price, ext);
    }

    private void PayBySDK(string productId, int price, string ext)
    {
        if (!PelvatraSDK.Pay(productId, price, ext))
        {
            DebugHelper.Log(DebugTypeEnum.SDK, "SDK pay not completed: " + productId, true);
        }
    }
}
