/*
 * Drives the team tab and the UITeam window with scripted server messages, then checks both the
 * requests the client sends and what the screens show. Each step records the log position, clicks,
 * checks the request sent after that position, then pushes the server's answer and waits for the
 * screen to follow it. TeamInfo builds the gs2c_team_info text that sets the whole team, and Me
 * and Bob are member entries spliced into its member list. Both tests call LeaveTeam before and
 * after their work, so each starts and ends with no team on the task tab.
 */
using ProtoNetWorkMessage;
using Xunit;
using static Game.Tests.SocialSteps;

namespace Game.Tests
{
    /// <summary>
    /// Team (the main screen's team tab TeamInterFace, TeamManager, UITeam, the entry menu UIButtonList). The
    /// team itself comes with gs2c_team_info; each test leaves the team it made and goes back to the task tab.
    /// </summary>
    public class TeamTests
    {
        /// <summary>
        /// Root of the team tab's paths; under Members, the entries Member0, Member1 and so on
        /// follow the order of the pushed member list, as Carol then Dave shows in the second test.
        /// </summary>
        private const string Team = "Mission_Party/Team";
        private const string Members = Team + "/List/Grid";

        /// <summary>
        /// The leader is spliced in raw, so a string id needs its own quotes
        /// ("\"$role.player_id\"") while a number does not ("88"). Members is the comma-joined
        /// entries without brackets. Example: TeamInfo(900, "88", Me) gives {"gs2c_team_info":
        /// {"team_id": 900, "leader_id": 88, "member_list": [Me]}}.
        /// </summary>
        internal static string TeamInfo(long teamId, string leader, string members)
        {
            return "{\"gs2c_team_info\": {\"team_id\": " + teamId + ", \"leader_id\": " + leader + ", \"member_list\": [" + members + "]}}";
        }

        /// <summary>
        /// The player's own entry. The test later reads RoleName in the player's slot, so the $role
        /// placeholders must stand for the role's id and name by the time the team is shown.
        /// </summary>
        internal const string Me = "{\"id\": \"$role.player_id\", \"name\": \"$role.name\", \"career\": 1, \"level\": 1, \"hp\": 100, \"max_hp\": 100}";
        /// <summary>
        /// Id 77 is the id the first test expects as invitee and as kicked member; hp 80 of max_hp
        /// 120 is the "80/120" shown on his entry.
        /// </summary>
        private const string Bob = "{\"id\": 77, \"name\": \"Bob\", \"career\": 2, \"level\": 12, \"hp\": 80, \"max_hp\": 120, \"fight\": 300}";

        /// <summary>
        /// Brings the session to a known start: no team, no UITeam window, task tab shown. The exit
        /// is pushed only while a team is held, and the wait makes sure the manager has dropped it
        /// before the tab click. With no team and no window it only switches tabs, so it is
        /// harmless at the start of a test.
        /// </summary>
        internal static void LeaveTeam()
        {
            if (TeamManager.instance.HaveTeam())
            {
                Push("{\"gs2c_exit_team\": {\"ret_code\": 0}}");
                GameSession.Until(() => !TeamManager.instance.HaveTeam());
            }
            if (GameSession.Active("UITeam(Clone)"))
            {
                Click("UITeam(Clone)/Close");
            }
            Click("Mission_Party/Tabs/TaskTab");
        }

        [Fact]
        public void ATeamIsMadeJoinedByAnInviteeAndLeft()
        {
            GameSession.EnterGame();
            LeaveTeam();
            Click("Mission_Party/Tabs/TeamTab");
            // The position taken before the click bounds the search, so Sent finds this click's
            // create request and not an older one.
            int from = LogCount;
            Click(Team + "/NoTeam/Create");
            // Creating a team sends the player's own role id as invitee_id.
            Assert.Equal(RoleId, Sent<c2gs_create_team>(from).invitee_id);
            Push(TeamInfo(900, "\"$role.player_id\"", Me));
            WaitText("UITeam(Clone)/Panels/MyTeam/Slot1/Info/Name", RoleName);
            // With one member the count text is the language string formatted with 1.
            Assert.Equal(string.Format(Language(930310), 1), GameSession.Text("UITeam(Clone)/Panels/MyTeam/Count"));
            Click("UITeam(Clone)/Close");

            Click("Mission_Party/Tabs/TeamTab");
            WaitText(Members + "/Member0/Name", RoleName);
            from = LogCount;
            Click(Team + "/List/Invite");
            // Invite asks for the players on the same map; the pushed list then fills the
            // NearPlayers rows.
            Sent<c2gs_same_map_playerlist>(from);
            Push("{\"gs2c_same_map_playerlist\": {\"samemap_player_list\": [{\"player_id\": 77, \"name\": \"Bob\", \"level\": 12, \"career\": 2, \"fight\": 300}]}}");
            WaitText("UITeam(Clone)/Panels/NearPlayers/List/Row/Name", "Bob");
            from = LogCount;
            Click("UITeam(Clone)/Panels/NearPlayers/List/Row/Invite");
            Assert.Equal(77L, Sent<c2gs_invite_team>(from).invitee_id);
            Push(TeamInfo(900, "\"$role.player_id\"", Me + ", " + Bob));
            // The second team_info keeps team id 900 and adds Bob; a count of 2 shows the manager
            // took it in before the MyTeam tab is opened.
            GameSession.Until(() => TeamManager.instance.Count() == 2);
            Click("UITeam(Clone)/Tabs/MyTeam");
            WaitText("UITeam(Clone)/Panels/MyTeam/Slot2/Info/Name", "Bob");
            Click("UITeam(Clone)/Close");

            Click("Mission_Party/Tabs/TeamTab");
            WaitText(Members + "/Member1/Name", "Bob");
            // Hp is shown as hp/max_hp from Bob's entry: 80 and 120.
            Assert.Equal("80/120", GameSession.Text(Members + "/Member1/Hp"));

            // The leader's menu on Bob's entry kicks him; the team the server sends then has the leader only.
            Click(Members + "/Member1");
            WaitText("UIButtonList(Clone)/Button/Label", Language(950085));
            from = LogCount;
            Click("UIButtonList(Clone)/Button");
            Assert.Equal(77L, Sent<c2gs_team_kick_out_member>(from).member_id);
            Push(TeamInfo(900, "\"$role.player_id\"", Me));
            // The shorter list hides the second entry rather than leaving Bob's text in it.
            WaitHidden(Members + "/Member1");

            // One's own entry: disband.
            Click(Members + "/Member0");
            WaitText("UIButtonList(Clone)/Button/Label", Language(950083));
            from = LogCount;
            Click("UIButtonList(Clone)/Button");
            // Disbanding goes out as an exit request carrying 900, the team id from TeamInfo.
            Assert.Equal(900L, Sent<c2gs_exit_team>(from).team_id);
            Push("{\"gs2c_exit_team\": {\"ret_code\": 0}}");
            // An exit with ret_code 0 drops the team, and the tab returns to its no-team state
            // with the Create button.
            WaitActive(Team + "/NoTeam/Create");
            LeaveTeam();
        }

        [Fact]
        public void NearbyTeamsAreJoinedAndTheSettingAnswerComesOn23014()
        {
            GameSession.EnterGame();
            LeaveTeam();
            Click("Mission_Party/Tabs/TeamTab");
            int from = LogCount;
            Click(Team + "/NoTeam/See");
            c2gs_team_info_list ask = Sent<c2gs_team_info_list>(from);
            Assert.Equal(0, ask.type);
            // See asks for the team lists with type 0 and map 1001.
            Assert.Equal(1001, ask.map_data_id);
            Push("{\"gs2c_team_info_list\": {\"team_info_list\": [{\"team_id\": 901, \"leader_id\": 88, \"member_list\": ["
                + "{\"id\": 88, \"name\": \"Carol\", \"career\": 3, \"level\": 20, \"hp\": 100, \"max_hp\": 100}, "
                + "{\"id\": 89, \"name\": \"Dave\", \"career\": 1, \"level\": 18, \"hp\": 100, \"max_hp\": 100}]}]}}");
            // Carol and Dave give 2 before the slash.
            WaitText("UITeam(Clone)/Panels/NearTeam/All/Row/Count", "2/5");
            Assert.Equal("Carol", GameSession.Text("UITeam(Clone)/Panels/NearTeam/All/Row/Name"));
            from = LogCount;
            Click("UITeam(Clone)/Panels/NearTeam/All/Row/Apply");
            // Applying sends the leader's id, 88, not the team id 901.
            Assert.Equal(88L, Sent<c2gs_join_team>(from).leader_id);

            // The auto join toggle sends the setting (23013); the server's answer (23014) sets it.
            from = LogCount;
            Click("UITeam(Clone)/Toggles/Auto");
            // Pushing team_set 0 right after a request for 1 shows that m_autoTeam follows the
            // server's answer, not the request.
            Assert.Equal(1, Sent<c2gs_change_team_set>(from).team_set);
            Push("{\"gs2c_change_team_set\": {\"team_set\": 0}}");
            GameSession.Until(() => !TeamManager.instance.m_autoTeam);
            Push("{\"gs2c_change_team_set\": {\"team_set\": 1}}");
            GameSession.Until(() => TeamManager.instance.m_autoTeam);

            // The Nearby players and Friends tabs ask the server; the friends it sends fill the Friends page.
            from = LogCount;
            Click("UITeam(Clone)/Tabs/NearPlayers");
            Sent<c2gs_same_map_playerlist>(from);
            Click("UITeam(Clone)/Tabs/Friends");
            Sent<c2gs_only_friend_list>(from);
            Push("{\"gs2c_only_friend_list\": {\"friend_list\": [{\"player_id\": 79, \"name\": \"Dora\", \"level\": 15, \"career\": 2}]}}");
            WaitText("UITeam(Clone)/Panels/Friends/List/Row/Name", "Dora");

            // Two nearby teams take a second row; a later empty list shows the empty text and no row.
            Push("{\"gs2c_team_info_list\": {\"team_info_list\": [{\"team_id\": 901, \"leader_id\": 88, \"member_list\": ["
                + "{\"id\": 88, \"name\": \"Carol\", \"career\": 3, \"level\": 20, \"hp\": 100, \"max_hp\": 100}]}, {\"team_id\": 902, \"leader_id\": 90, \"member_list\": ["
                + "{\"id\": 90, \"name\": \"Erin\", \"career\": 2, \"level\": 22, \"hp\": 100, \"max_hp\": 100}]}]}}");
            // The second team gets a cloned row, Row(Clone), beside the original Row.
            WaitText("UITeam(Clone)/Panels/NearTeam/All/Row(Clone)/Name", "Erin");
            Push("{\"gs2c_team_info_list\": {\"team_info_list\": []}}");
            WaitActive("UITeam(Clone)/Panels/NearTeam/All/Empty");
            // An empty list hides both the first row and its clone.
            Assert.False(GameSession.Active("UITeam(Clone)/Panels/NearTeam/All/Row"));
            Assert.False(GameSession.Active("UITeam(Clone)/Panels/NearTeam/All/Row(Clone)"));
            Click("UITeam(Clone)/Close");

            // In Carol's team the player is no leader: Dave's entry has no menu, a failed exit keeps the team.
            Push(TeamInfo(901, "88", "{\"id\": 88, \"name\": \"Carol\", \"career\": 3, \"level\": 20, \"hp\": 100, \"max_hp\": 100}, "
                + "{\"id\": 89, \"name\": \"Dave\", \"career\": 1, \"level\": 18, \"hp\": 100, \"max_hp\": 100}, " + Me));
            // Leader 88 with the player third makes a team of 3 in which the player is not the
            // leader.
            GameSession.Until(() => TeamManager.instance.Count() == 3);
            Click("Mission_Party/Tabs/TeamTab");
            WaitText(Members + "/Member1/Name", "Dave");
            Click(Members + "/Member1");
            // Frames run before the check so that a menu opened late would have had time to show.
            GameSession.Run("frames 5");
            Assert.False(GameSession.Active("UIButtonList(Clone)"));
            // A non-zero ret_code on exit keeps the team, as the checks after 10 frames confirm.
            Push("{\"gs2c_exit_team\": {\"ret_code\": 1}}");
            GameSession.Run("frames 10");
            Assert.True(TeamManager.instance.HaveTeam());
            Assert.Equal("Carol", GameSession.Text(Members + "/Member0/Name"));
            // The team is still held here, so LeaveTeam pushes a successful exit.
            LeaveTeam();
        }
    }
}
