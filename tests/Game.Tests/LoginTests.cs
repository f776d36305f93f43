using ProtoNetWorkMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    using static AccountSteps;

    /// <summary>
    /// Log in and register. The login screen (Login.Start) hides the account and password fields, the login
    /// button and the register button; the tourist button shows when the login server says so (ls2c_hide), and
    /// registers the device (c2ls_register_test type 1), whose reply logs in. The register form (UIRegister) opens
    /// only from Login.RegisterOnClick, whose button stays hidden: its test calls that handler as the button would.
    /// Each test logs out from the main screen and comes back to it with the existing role.
    /// </summary>
    public class LoginTests
    {
        [Fact]
        public void TouristRegistersTheDeviceAndLogsInWithTheAccountTheServerGives()
        {
            LogOut();
            Assert.False(GameSession.Active(LoginPanel + "Account"));
            Assert.False(GameSession.Active(LoginPanel + "Password"));
            Assert.False(GameSession.Active(LoginPanel + "Login"));
            Assert.False(GameSession.Active(LoginPanel + "Register"));

            Push("{\"ls2c_hide\": {\"hide\": 1}}");
            WaitActive(LoginPanel + "Tourist");
            Push("{\"ls2c_hide\": {\"hide\": 0}}");
            GameSession.Until(() => !GameSession.Active(LoginPanel + "Tourist"));
            Push("{\"ls2c_hide\": {\"hide\": 1}}");
            WaitActive(LoginPanel + "Tourist");

            int from = GameSession.Server.Log.Count;
            Click(LoginPanel + "Tourist");
            c2ls_register_test register = Request<c2ls_register_test>("c2ls_register_test", from);
            string device = SystemInfo.deviceUniqueIdentifier;
            string password = device.Remove(12);
            Assert.Equal(1, register.type);
            Assert.Equal(device, register.account);
            Assert.Equal(device, register.device_imei);
            Assert.Equal(Sign(password), register.sign);

            Push("{\"ls2c_register_ret\": {\"result\": 0, \"type\": 1, \"account\": \"tester\", \"sign\": \"" + register.sign + "\"}}");
            WaitHint(string.Format(Language(901126), "tester", password));
            from = GameSession.Server.Log.Count;
            Click(HintPanel + "Center");
            c2ls_login_test login = Request<c2ls_login_test>("c2ls_login_test", from);
            Assert.Equal("tester", login.account);
            Assert.Equal(register.sign, login.sign);
            Assert.Equal(100, login.platform_id);
            Assert.Equal(device, login.device_imei);

            WaitActive(RecentPanel + "EnterGame");
            EnterGame();
        }

        [Fact]
        public void RegisterFormChecksTheNameAndPasswordsAndLoginRefusalsShowTheirReason()
        {
            const string Form = "UIRegister(Clone)/";
            LogOut();
            GameSession.Run("call \"UILogin(Clone)\" RegisterOnClick");
            WaitActive(Form + "Register");

            // a name of fewer than six letters or digits is refused, and the form is cleared
            int from = GameSession.Server.Log.Count;
            Fill(Form, "abc12", "secret1", "secret1");
            Assert.False(GameSession.Active(Form + "Name/Gou"));
            Assert.True(GameSession.Active(Form + "Password/Gou"));
            Click(Form + "Register");
            WaitHint(Language(902391));
            Assert.Equal("", GameSession.Find(Form + "Name/Input").GetComponent<UIInput>().value);
            Assert.False(GameSession.Active(Form + "Password/Gou"));
            Click(HintPanel + "Center");

            Fill(Form, "new_player", "secret1", "secret1");
            Assert.False(GameSession.Active(Form + "Name/Gou"));
            Click(Form + "Register");
            WaitHint(Language(902391));
            Click(HintPanel + "Center");

            // passwords that differ, or are shorter than six, are refused
            Fill(Form, "newplayer1", "secret1", "secret2");
            Assert.True(GameSession.Active(Form + "Name/Gou"));
            Assert.False(GameSession.Active(Form + "CheckPassword/Gou"));
            Click(Form + "Register");
            WaitHint(Language(902392));
            Click(HintPanel + "Center");

            Fill(Form, "newplayer1", "abc", "abc");
            Click(Form + "Register");
            WaitHint(Language(902392));
            Click(HintPanel + "Center");
            GameSession.Run("frames 5");
            Assert.False(SentSince("c2ls_register_test", from));

            // a good form is sent; a refusal (result 1) keeps the form, success (type 0) closes it
            Fill(Form, "newplayer1", "secret1", "secret1");
            Click(Form + "Register");
            c2ls_register_test register = Request<c2ls_register_test>("c2ls_register_test", from);
            Assert.Equal("newplayer1", register.account);
            Assert.Equal(Sign("secret1"), register.sign);
            Assert.Equal(0, register.type);
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, register.device_imei);
            Push("{\"ls2c_register_ret\": {\"result\": 1, \"type\": 0, \"account\": \"newplayer1\"}}");
            WaitHint(Language(730014));
            Click(HintPanel + "Center");
            Assert.True(GameSession.Active(Form + "Register"));
            Push("{\"ls2c_register_ret\": {\"result\": 0, \"type\": 0, \"account\": \"newplayer1\"}}");
            WaitHint(Language(730013));
            Click(HintPanel + "Center");
            GameSession.Until(() => !GameSession.Active(Form + "Register") && !GameSession.Active(HintPanel + "Text"));

            // a refused login shows the reason of its code; OK connects to the login server again
            Push("{\"ls2c_login_ret\": {\"result\": -2}}");
            WaitHint(Language(20016));
            Push("{\"ls2c_login_ret\": {\"result\": -20}}");
            WaitHint(string.Format(Language(760024), -20));
            from = GameSession.Server.Log.Count;
            Click(HintPanel + "Center");
            GameSession.Sent("c2ls_announcement", from);
            GameSession.Run("frames 2");

            GoogleLogIn();
            EnterGame();
        }

        private static void Fill(string form, string name, string password, string again)
        {
            GameSession.Run("type \"" + form + "Name/Input\" " + name, "type \"" + form + "Password/Input\" " + password,
                "type \"" + form + "CheckPassword/Input\" " + again, "frames 1");
        }
    }
}
