// Stand-in for the Android platform's sign-in and billing SDK, the native plugin that the game's adapter
// AndPelvatraSDKManager drives. There is no platform service here.
// Settings (environment variables, read at each sign-in):
//   GAME_SDK_ACCOUNT  the account the sign-in gives; unset or empty: the sign-in is cancelled.
//   GAME_SDK_TOKEN    the sign-in token handed with it; empty when unset.
// There is no store: every payment is answered unpaid (cancelled).

using System;

public static class PelvatraSDK
{
    public const string c_accountSetting = "GAME_SDK_ACCOUNT";
    public const string c_tokenSetting = "GAME_SDK_TOKEN";

    /// <summary>
    /// True with the signed-in account and its token, or false when the sign-in was cancelled.
    /// </summary>
    public static bool Login(out string userID, out string token)
    {
        userID = Environment.GetEnvironmentVariable(c_accountSetting);
        token = Environment.GetEnvironmentVariable(c_tokenSetting) ?? string.Empty;
        if (string.IsNullOrEmpty(userID))
        {
            userID = string.Empty;
            return false;
        }
        return true;
    }

    public static void Logout()
    {
    }

    /// <summary>
    /// Always false: the payment is not made.
    /// </summary>
    public static bool Pay(string productID, int price, string orderInfo)
    {
        return false;
    }
}
