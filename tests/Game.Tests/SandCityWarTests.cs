/*
 * Drives the client through the sand-city war and the worship of its lord by pushing server
 * messages as JSON and clicking through the windows. The Guild helper sets guild membership and
 * token count, and OpenCastle opens the castle window once a war-host message names the lord. Each
 * test calls EnterGame before either helper. Every check of an outgoing message first records
 * GameSession.Server.Log.Count, then looks only at entries sent after that position. The two tests
 * that leave the player in a guild end with Guild(0, 0), so later tests start guildless.
 */
using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The sand-city war (UISandcastleControll: apply_shabake_war, the war map's shabake_info) and the
    /// worship of the castle's lord (WorshipSystem: worship_info, worship_operation, worship_state).
    /// </summary>
    public class SandCityWarTests
    {
        /// <summary>
        /// The war-host message OpenCastle pushes. Tests change the lord and devote_num by plain
        /// text replacement, so the replaced substrings must keep this exact spacing and quoting.
        /// devote_num 4 is the count shown as already handed in.
        /// </summary>
        private const string Host = "push {\"gs2c_shabake_war_host\": {\"host_player_name\": \"Kale\", \"host_league_name\": \"Iron Wolves\", \"self_position\": 0, "
            + "\"apply_state\": 1, \"activity_state\": 1, \"war_round\": 2, \"winer_players\": [{\"career\": 2, \"name\": \"Kale\"}, {\"career\": 1, \"name\": \"Lark\"}], \"devote_num\": 4}}";
        private const string Castle = "Sandcastle/";

        /// <summary>
        /// Opens the window from the top-right Shabake button, checks that the client asked for the
        /// host, and answers with Host naming this lord. It waits until GuildInfo holds that name
        /// and the window's guild label is active, then gives the layout two frames. An empty lord
        /// pushes an empty host name.
        /// </summary>
        private static void OpenCastle(string lord)
        {
            DungeonSteps.Unlocked();
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"TopRightButtons/Back/Grid/Shabake\"");
            GameSession.Sent("c2gs_shabake_war_host", from);
            // If Host's text ever stops matching this search string exactly, the replacement does
            // nothing and every lord stays Kale.
            GameSession.Run(Host.Replace("\"host_player_name\": \"Kale\"", "\"host_player_name\": \"" + lord + "\""));
            GameSession.Until(() => GuildInfo.instance.host_player_name == lord && GameSession.Active(Castle + "Main/Guild"));
            GameSession.Run("frames 2");
        }

        /// <summary>
        /// Pushes guild property 22 with the league id, and a bag holding `tokens` of item 40000017
        /// (an empty bag for 0). It then waits until both have reached the client. For example,
        /// Guild(7, 5) means in a guild with 5 tokens, and Guild(0, 0) means no guild and no
        /// tokens.
        /// </summary>
        private static void Guild(int leagueId, int tokens)
        {
            GameSession.Run("push {\"gs2c_player_single_property\": {\"type\": 22, \"value\": " + leagueId + "}}",
                tokens == 0 ? "push {\"gs2c_bag_items\": {\"type\": 1, \"items\": []}}"
                : "push {\"gs2c_bag_items\": {\"type\": 1, \"items\": [{\"id\": 9002, \"item_id\": 40000017, \"type\": 5, \"count\": " + tokens + ", \"index\": 0, \"bind\": 0}]}}");
            GameSession.Until(() => GuildInfo.instance.m_haveGuild == (leagueId != 0)
                && GameGlobalData.instance.playerData.m_items.GetPackageIDItemNum(40000017) == tokens);
        }

        [Fact]
        public void HandTokensInAndWorshipTheLord()
        {
            GameSession.EnterGame();
            // Set before the castle opens, so the apply page reads 5 tokens.
            Guild(7, 5);
            OpenCastle("Kale");
            Assert.Equal("Iron Wolves", GameSession.Text(Castle + "Main/Guild"));
            Assert.Equal(string.Format(DungeonSteps.Lang(930241), "Kale"), GameSession.Text(Castle + "Main/Models/Model1/nowguild_label"));
            Assert.Equal(DungeonSteps.Lang(930232), GameSession.Text(Castle + "TimeOut"));
            // An hour to the hand-in deadline: the main screen counts down to it.
            GameSession.Run(Host.Replace("\"devote_num\": 4", "\"devote_num\": 4, \"end_apply_time\": " + (Helpers.serverTime + 3630)));
            // 3630 seconds is 1 h 0 min 30 s, so the countdown starts with "01:00:". Only that
            // prefix is checked because the seconds keep ticking.
            GameSession.Until(() => (GameSession.Text("TopRightButtons/Times/SandPush/Label") ?? "").StartsWith(DungeonSteps.Lang(930101) + "\n01:00:"));

            GameSession.Run("click \"" + Castle + "ToApply\"", "frames 2");
            Assert.Equal("5", GameSession.Text(Castle + "Apply/ItemNum"));
            Assert.Equal(string.Format(DungeonSteps.Lang(930238), 4), GameSession.Text(Castle + "Apply/HandedIn"));
            // Two Add clicks bring the input to 3.
            GameSession.Run("click \"" + Castle + "Apply/Add\"", "click \"" + Castle + "Apply/Add\"");
            Assert.Equal("3", GameSession.Text(Castle + "Apply/Input"));
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Castle + "Apply/Handin\"");
            // The hand-in carries the input's number, not the token count.
            Assert.Equal(3, DungeonSteps.Sent<c2gs_apply_shabake_war>("c2gs_apply_shabake_war", from).num);
            // The server's total (4 before plus 3 handed in) is what the HandedIn label shows.
            GameSession.Run("push {\"gs2c_apply_shabake_war\": {\"num\": 7}}");
            GameSession.Until(() => GameSession.Text(Castle + "Apply/HandedIn") == string.Format(DungeonSteps.Lang(930238), 7));

            GameSession.Run("click \"" + Castle + "Apply/Back\"");
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Castle + "Main/Worship\"");
            // The worship window asks for its counts before it shows anything.
            GameSession.Sent("c2gs_worship_info", from);
            GameSession.Run("push {\"gs2c_worship_info\": {\"flower_count\": 3, \"egg_count\": 1, \"flower_give_left\": 3, \"egg_give_left\": 3, \"coin_worship_left\": 2, \"treasure_worship_left\": 2, \"have_host\": 1}}");
            GameSession.Until(() => GameSession.Active("UIWorshipSystem(Clone)/Flowers"));
            // The worship window replaces the sand-city window, which comes back when worship
            // closes.
            Assert.False(GameSession.Active("UISandcastle(Clone)"));
            Assert.Equal("3", GameSession.Text("UIWorshipSystem(Clone)/Flowers"));
            Assert.Equal(string.Format(DungeonSteps.Lang(910210), 3, 3), GameSession.Text("UIWorshipSystem(Clone)/Flower/Left"));
            Assert.Equal("10", GameSession.Text("UIWorshipSystem(Clone)/Gold/Label"));
            Assert.Equal("50", GameSession.Text("UIWorshipSystem(Clone)/Gold/Honor"));

            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIWorshipSystem(Clone)/Flower\"");
            Assert.Equal((int)Worship_Operation_Type.Flower, DungeonSteps.Sent<c2gs_worship_operation>("c2gs_worship_operation", from).operation_type);
            // The Flower button stays disabled until the server answers the operation.
            Assert.False(GameSession.Find("UIWorshipSystem(Clone)/Flower").GetComponent<UIButton>().isEnabled);
            // state_count becomes the Flowers figure, and daily_left_count gives the "2 of 3" left
            // label.
            GameSession.Run("push {\"gs2c_worship_state\": {\"result\": 0, \"operation_type\": 1, \"daily_left_count\": 2, \"state_count\": 4}}");
            GameSession.Until(() => GameSession.Text("UIWorshipSystem(Clone)/Flowers") == "4");
            Assert.Equal(string.Format(DungeonSteps.Lang(910210), 2, 3), GameSession.Text("UIWorshipSystem(Clone)/Flower/Left"));
            Assert.True(GameSession.Find("UIWorshipSystem(Clone)/Flower").GetComponent<UIButton>().isEnabled);
            // Tokens and eggs share the day's count: an egg leaves one token fewer too.
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIWorshipSystem(Clone)/RottenEgg\"");
            Assert.Equal((int)Worship_Operation_Type.RottenEgg, DungeonSteps.Sent<c2gs_worship_operation>("c2gs_worship_operation", from).operation_type);
            GameSession.Run("push {\"gs2c_worship_state\": {\"result\": 0, \"operation_type\": 2, \"daily_left_count\": 1, \"state_count\": 2}}");
            GameSession.Until(() => GameSession.Text("UIWorshipSystem(Clone)/RottenEggs") == "2");
            Assert.Equal(string.Format(DungeonSteps.Lang(910210), 1, 3), GameSession.Text("UIWorshipSystem(Clone)/Flower/Left"));

            // The gold worship asks its price first.
            GameSession.Run("click \"UIWorshipSystem(Clone)/Gold\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            Assert.Equal(string.Format(DungeonSteps.Lang(910205), 10), GameSession.Text("UICommonHint(Clone)/Text"));
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            // Log.Count - 1 means the gold operation must be the last message the hint's Right
            // click sent.
            Assert.Equal((int)Worship_Operation_Type.Gold, DungeonSteps.Sent<c2gs_worship_operation>("c2gs_worship_operation", GameSession.Server.Log.Count - 1).operation_type);

            // Closing the worship goes back to the sand-city window it came from.
            GameSession.Run("click \"UIWorshipSystem(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UIWorshipSystem(Clone)") && GameSession.Active("UISandcastle(Clone)"));
            GameSession.Run("click \"" + Castle + "Close\"");
            GameSession.Until(() => !GameSession.Active("UISandcastle(Clone)") && GameSession.Active("TopRightButtons/Back/Grid/Activity"));
            // Clears the guild and tokens so later tests do not inherit them.
            Guild(0, 0);
        }

        [Fact]
        public void WithoutGuildOrLordNothingIsSent()
        {
            GameSession.EnterGame();
            Guild(0, 0);
            // An empty lord name means the castle has no holder.
            OpenCastle("");

            // No lord: nobody to worship.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Castle + "Main/Worship\"");
            GameSession.Until(() => DungeonSteps.News(DungeonSteps.Lang(910206)));
            // `from` was taken before the Worship click, so this proves no worship info request
            // was sent.
            Assert.False(DungeonSteps.WasSent("c2gs_worship_info", from));

            // No guild: handing in leads to the guilds instead.
            GameSession.Run("click \"" + Castle + "ToApply\"", "frames 2", "click \"" + Castle + "Apply/Handin\"");
            // With no guild, handing in opens a hint instead of sending anything.
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Left"));
            Assert.Equal(DungeonSteps.Lang(70384), GameSession.Text("UICommonHint(Clone)/Text"));
            GameSession.Run("click \"UICommonHint(Clone)/Left\"", "frames 2");

            // A guild but no tokens: asked to choose a number.
            Guild(7, 0);
            // The guild is set while the apply page is still open, and the bag is still empty.
            GameSession.Run("click \"" + Castle + "Apply/Handin\"");
            GameSession.Until(() => DungeonSteps.News(DungeonSteps.Lang(930245)));
            // This still counts from before the Worship click, so it covers both hand-in attempts
            // in this test.
            Assert.False(DungeonSteps.WasSent("c2gs_apply_shabake_war", from));

            GameSession.Run("click \"" + Castle + "Apply/Back\"", "click \"" + Castle + "Close\"");
            GameSession.Until(() => !GameSession.Active("UISandcastle(Clone)"));
            Guild(0, 0);
        }

        [Fact]
        public void TheWarMapShowsWhoHoldsItsPlaces()
        {
            GameSession.EnterGame();
            // The activity list must contain the sand-city war before the castle's Join button can
            // start it.
            GameSession.Run("push {\"gs2c_activity_data\": {\"data\": [{\"id\": 4527, \"name\": 941105, \"type\": 2, \"detail_type\": 27, \"order\": 1, \"always_show\": 0, \"content\": 941105, \"level\": 1, \"time\": 0, \"times\": \"\", \"reward\": \"\", \"details\": 0, \"mapId\": 4501, \"args\": \"\"}]}}",
                "push {\"gs2c_variant_data_set\": {\"variant_type\": 2, \"variant_list\": [{\"index\": 10, \"value\": 1}]}}");
            GameSession.Until(() => SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.SandCityWar) != null);
            OpenCastle("Kale");

            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Castle + "Main/Join\"");
            // Join sends no map of its own, only the war's activity id.
            Assert.Equal((int)ActivityType.ACTIVITY_CMSW, DungeonSteps.Sent<c2gs_pre_enter_map_activity>("c2gs_pre_enter_map_activity", from).activity_id);
            GameSession.Until(() => !GameSession.Active("UISandcastle(Clone)"));

            from = GameSession.Server.Log.Count;
            // The server answers with map 4501, and EnterMap checks the enter request that
            // follows.
            GameSession.Run("push {\"gs2c_pre_enter_map_activity\": {\"map_data_id\": 4501, \"x\": 5000000, \"y\": 5000000, \"z\": 0}}");
            DungeonSteps.EnterMap("c2gs_enter_map_activity", 4501, from);
            // Inside the war map, the war target panel takes the place of the task panel.
            GameSession.Until(() => GameSession.Active("Mission_Party/Target/SandCityWar"));
            Assert.False(GameSession.Active("Mission_Party/Task"));

            GameSession.Run("push {\"gs2c_shabake_info\": {\"infos\": [{\"id\": 45001, \"league_name\": \"Iron Wolves\"}]}}");
            // Place 45001 fills Honour0 with its guild.
            GameSession.Until(() => GameSession.Text("Mission_Party/Target/SandCityWar/Honour0") == string.Format(DungeonSteps.Lang(901300), 0, "Iron Wolves"));
            // Place 45003 has no holder yet, so Honour2 shows the placeholder text.
            Assert.Equal(string.Format(DungeonSteps.Lang(901302), 2, DungeonSteps.Lang(901303)), GameSession.Text("Mission_Party/Target/SandCityWar/Honour2"));
            // A single place update rewrites only that place's line.
            GameSession.Run("push {\"gs2c_update_shabake_info\": {\"id\": 45003, \"league_name\": \"Storm Riders\"}}");
            GameSession.Until(() => GameSession.Text("Mission_Party/Target/SandCityWar/Honour2") == string.Format(DungeonSteps.Lang(901302), 2, "Storm Riders"));

            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"Mission_Party/Target/Leave\"");
            // Leaving asks for confirmation first, and nothing is sent until Right is clicked.
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            Assert.Equal(DungeonSteps.Lang(901304), GameSession.Text("UICommonHint(Clone)/Text"));
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            GameSession.Sent("c2gs_pre_leave_copy_map", from);
            DungeonSteps.LeaveToStartMap();
            GameSession.Until(() => !GameSession.Active("Mission_Party/Target/SandCityWar"));
            // Back on the start map the task panel returns.
            Assert.True(GameSession.Active("Mission_Party/Task"));
        }
    }
}
