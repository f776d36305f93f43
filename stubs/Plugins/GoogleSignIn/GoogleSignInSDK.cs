// Stand-in for the Google account sign-in plugin that the game's GoogleManager drives. There is no Google
// service here.
// Settings (environment variables, read at each sign-in):
//   GAME_GOOGLE_ACCOUNT  the Google account id the sign-in gives; unset or empty: the sign-in is cancelled.
//   GAME_GOOGLE_TOKEN    the sign-in token handed with it; empty when unset.

using System;

public static class GoogleSignInSDK
{
    public const string c_accountSetting = "GAME_GOOGLE_ACCOUNT";
    public const string c_tokenSetting = "GAME_GOOGLE_TOKEN";

    /// <summary>
    /// True with the signed-in account and its token, or false when the sign-in was cancelled.
    /// </summary>
    public static bool SignIn(out string userID, out string token)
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

    public static void SignOut()
    {
    }
}
