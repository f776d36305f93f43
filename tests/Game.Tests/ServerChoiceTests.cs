using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    using static AccountSteps;

    /// <summary>
    /// Pick a server: the recent server screen (UIRecentServer) shows the server the login server's list
    /// names as the last one; its "Change" button opens the server list (UIChoiceServer: the areas, with "My servers"
    /// first when the account has a role somewhere, and the servers of the chosen area); the chosen server is asked
    /// for (c2ls_request_sel_gameserver) and logged in to (c2gs_login). The login server's lists are pushed while the
    /// recent server screen shows, as the login server would send an updated list. Each test logs out from the main
    /// screen and comes back to it with the existing role.
    /// </summary>
    public class ServerChoiceTests
    {
        private const string Choice = "UIChoiceServer(Clone)/";
        private const string Areas = Choice + "AreaList/Grid";
        private const string Servers = Choice + "ServerList/Grid";

        private const string ThreeServers = "{\"ls2c_gameserverlist_ret\": {\"game_servers\": ["
            + "{\"id\": 3, \"name\": \"3,East Gate\", \"status\": 0, \"region_name\": \"East\"}, "
            + "{\"id\": 2, \"name\": \"2,East Hill\", \"status\": 100, \"region_name\": \"East\"}, "
            + "{\"id\": 1, \"name\": \"1,Local\", \"status\": 0, \"region_name\": \"Local\", \"level\": \"$roles.0.level\"}], "
            + "\"last_game_server\": 1}}";

        private const string LocalServer = "{\"ls2c_gameserverlist_ret\": {\"game_servers\": ["
            + "{\"id\": 1, \"name\": \"1,Local\", \"status\": STATUS, \"region_name\": \"Local\", \"level\": \"$roles.0.level\"}], "
            + "\"last_game_server\": 1}}";

        [Fact]
        public void TheServerListPicksAnotherServerToEnter()
        {
            LogOut();
            GoogleLogIn();
            PushList(ThreeServers);
            Assert.Equal("Local", GameSession.Text(RecentPanel + "Server/Name"));

            Click(RecentPanel + "Change");
            WaitActive(Servers + "/Server");
            GameSession.Run("frames 2");
            Assert.Equal(new[] { Language(10114), "East", "Local" }, Labels(Areas, "Name"));
            // the first area, the servers where the account has a role, is chosen: the recent server, marked
            Assert.Equal(new[] { "Local" }, Labels(Servers, "Name"));
            Assert.Equal(new[] { string.Format(Language(10113), 1) }, Labels(Servers, "Level"));
            Assert.True(GameSession.Active(Servers + "/Server/Disabled"));

            ClickRow(Areas, "Name", "East");
            GameSession.Until(() => Labels(Servers, "Name").Length == 2);
            Assert.Equal(new[] { "East Gate", "East Hill" }, Labels(Servers, "Name"));
            Assert.Equal(new[] { string.Format(Language(930105), "3"), string.Format(Language(930108), "2") }, Labels(Servers, "Code"));

            // the closed server does not take the click
            ClickRow(Servers, "Name", "East Hill");
            GameSession.Run("frames 5");
            Assert.True(GameSession.Active(Choice + "Back"));

            ClickRow(Servers, "Name", "East Gate");
            WaitActive(RecentPanel + "EnterGame");
            GameSession.Run("frames 2");
            Assert.Equal("East Gate", GameSession.Text(RecentPanel + "Server/Name"));
            Assert.Equal(string.Format(Language(930105), "3"), GameSession.Text(RecentPanel + "Server/AreaCode"));

            int from = GameSession.Server.Log.Count;
            Click(RecentPanel + "EnterGame");
            Assert.Equal(3, Request<c2ls_request_sel_gameserver>("c2ls_request_sel_gameserver", from).server_id);
            c2gs_login login = Request<c2gs_login>("c2gs_login", from);
            Assert.Equal(GameSession.Server.State.UserID("tester"), login.account_id);
            Assert.Equal(1, login.version);
            EnterWithRole();
            Assert.Equal(3, ServerDataManager.instance.choiceServer.id);
        }

        [Fact]
        public void ServerStatesAndQueueDecideWhatTheRecentServerScreenOffers()
        {
            LogOut();
            GoogleLogIn();

            // a closed last server (state 100) hides the enter button
            PushList(LocalServer.Replace("STATUS", "100"));
            Assert.False(GameSession.Active(RecentPanel + "EnterGame"));
            Assert.Equal(string.Format(Language(930108), "1"), GameSession.Text(RecentPanel + "Server/AreaCode"));

            // no server at all: the server list says so (its OK quits the game: the hint is closed instead)
            Push("{\"ls2c_gameserverlist_ret\": {\"game_servers\": [], \"last_game_server\": 0}}");
            WaitHint(Language(952711).Replace("/n", "\n"));
            Assert.False(GameSession.Active(Servers));
            UIManager.instance.CloseUI<UICommonHint>();

            PushList(LocalServer.Replace("STATUS", "0"));
            Assert.True(GameSession.Active(RecentPanel + "EnterGame"));
            Assert.Equal(string.Format(Language(930105), "1"), GameSession.Text(RecentPanel + "Server/AreaCode"));

            // a full server puts the account in a queue: its place and the minutes to wait
            Push("{\"ls2c_sel_gameserver_ret\": {\"ret_code\": 1, \"queue_rank\": 5, \"queue_time\": 150}}");
            WaitHint(string.Format(Language(70601), 5, 2));
            Click(HintPanel + "Center");
            GameSession.Until(() => !GameSession.Active(HintPanel + "Text"));
            Assert.True(GameSession.Active(RecentPanel + "EnterGame"));

            // the screen's own log out button goes back to the login screen
            int from = GameSession.Server.Log.Count;
            Click(RecentPanel + "LogOut");
            WaitActive(LoginPanel + "GoogleLogin");
            GameSession.Sent("c2ls_announcement", from);
            GameSession.Run("frames 2");
            GoogleLogIn();
            EnterGame();
        }

        /// <summary>
        /// The login server sends a list; the recent server screen opens again for it.
        /// </summary>
        private static void PushList(string list)
        {
            UnityEngine.GameObject shown = GameSession.Find(RecentPanel + "Change");
            Push(list);
            GameSession.Until(() => GameSession.Active(RecentPanel + "Change") && GameSession.Find(RecentPanel + "Change") != shown);
            GameSession.Run("frames 2");
        }

        /// <summary>
        /// The texts of the label at labelPath in the active rows of a list, in the list's order.
        /// </summary>
        private static string[] Labels(string list, string labelPath)
        {
            System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
            foreach (UnityEngine.Transform row in GameSession.Find(list).transform)
            {
                if (row.gameObject.activeInHierarchy)
                {
                    texts.Add(row.Find(labelPath).GetComponent<UILabel>().text);
                }
            }
            return texts.ToArray();
        }
    }
}
