using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using GameServer;
using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    using static AccountSteps;

    /// <summary>
    /// The system panel's bottom bar (BottomBtn) switches the role (c2gs_return_select_role, answered with
    /// the role list) or returns to the login screen (its "change server" button: c2gs_leave_game); a lost game
    /// connection offers to reconnect with the key the game server gave (gs2c_reconnect_key, c2gs_reconnect), and
    /// without a key logs in again by itself; the heartbeat (WinMain, NetworkCheck) keeps the server time and
    /// notices missing replies. Each test ends on the main screen with the existing role.
    /// </summary>
    public class SwitchAndReconnectTests
    {
        private const string Bottom = "UISystem(Clone)/Bottom/";

        [Fact]
        public void SwitchRoleGoesToTheRoleListAndBackIntoTheGame()
        {
            GameSession.EnterGame();
            Click("Map/Set");
            WaitActive(Bottom + "ChangeRole");
            Click(Bottom + "ChangeRole");
            WaitHint(Language(950169));
            Assert.Equal(Language(70002), GameSession.Text(HintPanel + "Left/Label"));
            Assert.Equal(Language(70001), GameSession.Text(HintPanel + "Right/Label"));

            int from = GameSession.Server.Log.Count;
            Click(HintPanel + "Right");
            GameSession.Sent("c2gs_return_select_role", from);
            Assert.False(GameSession.Active("UISystem(Clone)"));

            Push("{\"gs2c_return_select_role\": {\"player_list\": \"$roles\"}}");
            WaitActive(RolePanel + "Into");
            GameSession.Run("frames 2");
            Assert.Equal("Alpha", GameSession.Text(RolePanel + "Roles/Role1/Role/Name"));
            Assert.False(GameSession.Active(RolePanel + "Roles/Role2/Role"));
            Assert.Equal(-1, ChoiceRoleData.instance.useKey);

            from = GameSession.Server.Log.Count;
            EnterWithRole();
            Assert.Equal(GameSession.Server.State.Roles(GameSession.Server.State.UserID("tester"))[0]["player_id"].GetValue<long>(),
                Request<c2gs_enter_game>("c2gs_enter_game", from).player_id);
        }

        [Fact]
        public void LogOutAsksFirstThenLeavesTheGameForTheLoginScreen()
        {
            GameSession.EnterGame();
            Click("Map/Set");
            WaitActive(Bottom + "ChangeServer");
            Click(Bottom + "ChangeServer");
            WaitHint(Language(950171));

            // Cancel keeps the game and the system panel
            int from = GameSession.Server.Log.Count;
            Click(HintPanel + "Left");
            GameSession.Until(() => !GameSession.Active(HintPanel + "Text"));
            GameSession.Run("frames 10");
            Assert.True(GameSession.Active(Bottom + "ChangeServer"));
            Assert.False(SentSince("c2gs_leave_game", from));

            Click(Bottom + "ChangeServer");
            WaitHint(Language(950171));
            Click(HintPanel + "Right");
            GameSession.Sent("c2gs_leave_game", from);
            WaitActive(LoginPanel + "GoogleLogin");
            GameSession.Until(() => !GameSession.Server.IsConnected(Channel.Game));
            Assert.False(GameSession.Active("UIMain(Clone)"));
            GameSession.Sent("c2ls_announcement", from);
            GameSession.Run("frames 2");

            GoogleLogIn();
            EnterGame();
        }

        [Fact]
        public void ALostConnectionReconnectsWithTheServersKey()
        {
            GameSession.EnterGame();
            long playerId = ChoiceRoleData.instance.usePlayerId;
            Push("{\"gs2c_reconnect_key\": {\"key\": 4242}}");
            GameSession.Until(() => ChoiceRoleData.instance.useKey == 4242);

            GameSession.Server.Disconnect(Channel.Game);
            // the lost connection shows when a heartbeat cannot be sent
            WaitHint(Language(404024), 20);
            Assert.Equal(Language(70001), GameSession.Text(HintPanel + "Center/Label"));

            int from = GameSession.Server.Log.Count;
            Click(HintPanel + "Center");
            c2gs_reconnect reconnect = Request<c2gs_reconnect>("c2gs_reconnect", from);
            Assert.Equal(playerId, reconnect.player_id);
            Assert.Equal(4242, reconnect.key);
            Assert.Equal(-1, ChoiceRoleData.instance.useKey);

            Push("{\"gs2c_reconnect\": {\"ret_code\": 0}}");
            GameSession.Until(() => !GameSession.Active(HintPanel + "Text"));
            GameSession.Sent("c2gs_heart_beat", from);
            Assert.True(GameSession.Active("UIMain(Clone)"));
            Assert.Equal("Alpha", GameSession.Text("UI Root/Camera/Anchor/Panel/Anchor(TopLeft)/HeadInfo/Name"));

            // the key serves once: the next lost connection logs in again by itself, back into the game with the role
            GameSession.Server.Disconnect(Channel.Game);
            WaitHint(Language(404023), 20);
            from = GameSession.Server.Log.Count;
            Click(HintPanel + "Center");
            Assert.Equal("tester", Request<c2ls_login_test>("c2ls_login_test", from).account);
            // during the game the login connection's worker may tick every two seconds: each answer waits for it
            GameSession.Until(() => SentSince("c2gs_enter_game", from), 30);
            Assert.Equal(playerId, Request<c2gs_enter_game>("c2gs_enter_game", from).player_id);
            GameSession.Until(() => !SceneHelper.bIsChangeScene && GameSession.Active("UIMain(Clone)")
                && GameSession.Text("UI Root/Camera/Anchor/Panel/Anchor(TopLeft)/HeadInfo/Name") == "Alpha", 20);
        }

        [Fact]
        public void HeartbeatKeepsTheServerTimeAndResendsWhenAReplyIsMissing()
        {
            GameSession.EnterGame();
            long ping = -1;
            long timeAtAnswer = 0;
            Action<long> listener = value =>
            {
                ping = value;
                timeAtAnswer = WinMain.instance.ServerTime;
            };
            UIEventManager.instance.AddEvent<long>(UIEventEnum.PingValue, listener);
            try
            {
                // the first heartbeat after entering the game always waits out its three seconds (no reply is
                // awaited yet, so none cancels the wait) and is sent again: wait for two beats five seconds apart
                // a heartbeat the client sent, once the client has taken the server time of its reply
                Func<int, LogEntry> answeredBeat = from =>
                {
                    LogEntry sent = GameSession.Sent("c2gs_heart_beat", from);
                    int index = GameSession.Server.Log.IndexOf(sent);
                    GameSession.Until(() => Reply(index) != null);
                    long replyTime = ((gs2c_servertime)Reply(index).Message).servertime;
                    GameSession.Until(() => Math.Abs(timeAtAnswer - replyTime) < 100);
                    return sent;
                };
                LogEntry beat = answeredBeat(GameSession.Server.Log.Count);
                bool steady = false;
                for (int i = 0; i < 3 && !steady; i++)
                {
                    LogEntry next = answeredBeat(GameSession.Server.Log.IndexOf(beat) + 1);
                    steady = (next.Time - beat.Time).TotalSeconds > 4.5;
                    beat = next;
                }
                Assert.True(steady, "answered heartbeats are sent every five seconds");

                // a reply sets the server time and the ping: the server's seconds less those of the heartbeat's send
                long replyTime = ((gs2c_servertime)Reply(GameSession.Server.Log.IndexOf(beat)).Message).servertime;
                Assert.Equal(replyTime / 1000 - WinMain.instance.PingValue, ping);
                Assert.Equal(ping, WinMain.instance.GamePing);
                Assert.InRange(ping, 0, 1);

                // a heartbeat whose reply does not come: three seconds later it is sent again and the wait shows; the
                // reply closes the wait, and the regular five-second beat goes on from there
                int lostFrom = GameSession.Server.Log.Count;
                NetworkCheck.instance.SendHeartbeat();
                DateTime lost = DateTime.Now;
                GameSession.Until(() => GameSession.Active("HoldOn(Clone)"), 5);
                Assert.InRange((DateTime.Now - lost).TotalSeconds, 2.5, 4);
                LogEntry resent = answeredBeat(lostFrom);
                GameSession.Until(() => !GameSession.Active("HoldOn(Clone)"));
                LogEntry regular = answeredBeat(GameSession.Server.Log.IndexOf(resent) + 1);
                Assert.InRange((regular.Time - resent.Time).TotalSeconds, 4.5, 6);
            }
            finally
            {
                UIEventManager.instance.RemoveEvent<long>(UIEventEnum.PingValue, listener);
            }

            // a server that stops answering (the default script without the heartbeat's answer): the check, on since a
            // reply was missed, gives up on the fifth heartbeat in a row without a reply (the next beat, then a resend
            // every three seconds): the timeout hint, whose button logs in again. The frames run unpaced.
            JsonObject script = (JsonObject)JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "login-to-game.json")),
                null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
            script.Remove("c2gs_heart_beat");
            Script answering = GameSession.Server.Script;
            GameSession.Server.Script = Script.Parse(script.ToJsonString());
            try
            {
                GameSession.Unpaced(12);
                Assert.False(GameSession.Active(HintPanel + "Text"));
                GameSession.Unpaced(6);
                WaitHint(Language(902411));
                Assert.Equal(Language(902413), GameSession.Text(HintPanel + "Center/Label"));
            }
            finally
            {
                GameSession.Server.Script = answering;
            }
            int leaving = GameSession.Server.Log.Count;
            Click(HintPanel + "Center");
            GameSession.Sent("c2gs_leave_game", leaving);
            WaitActive(LoginPanel + "GoogleLogin");
            GameSession.Sent("c2ls_announcement", leaving);
            GameSession.Run("frames 2");
            GoogleLogIn();
            EnterGame();
            // the resends ended with the hint, and the next game counts afresh: its first heartbeat does not give up
            GameSession.Sent("c2gs_heart_beat", GameSession.Server.Log.Count);
            GameSession.Run("frames 2");
            Assert.False(GameSession.Active(HintPanel + "Text"));
        }

        private static LogEntry Reply(int from)
        {
            return GameSession.Server.Log.Skip(from).FirstOrDefault(e => e.Kind == LogKind.Sent && e.Name == "gs2c_servertime");
        }
    }
}
