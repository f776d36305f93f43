using SingleInstance;
using UnityCommon.DebugTools;

/// <summary>
/// Google account sign-in on Android (GoogleSignInSDK). A sign-in keeps the account in LoginData (the settings
/// are saved under it) and sends the login request through the SDK adapter's GetLoginReturn with the Google
/// platform number.
/// </summary>
public class GoogleManager : SingleInstance<GoogleManager>
{
    /// <summary>
    /// The platform number of a Google account, as IOSGoogleSDK sends it.
    /// </summary>
    private const int c_platformID = 150;

    public void Login()
    {
        string uid;
        string token;
        if (GoogleSignInSDK.SignIn(out uid, out token))
        {
            LoginData.instance.account = uid;
            AllSDKManager.instance.sdkInterface.GetLoginReturn(c_platformID, uid, token);
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.SDK, "Google login cancelled", true);
        }
    }

    public void LoginOut()
    {
        GoogleSignInSDK.SignOut();
    }
}
