/*
 * Drives the game client through the camp's features with GameSession script commands: clicks on
 * UI paths, server messages pushed as JSON, and waits until the UI or a manager singleton shows
 * the result. Each test starts from GuildTests.Prepare, then alternates pushes and waits. It
 * checks what the client sent by reading GameSession.Server.Log from a count taken just before the
 * triggering action. Displayed texts are compared against localized strings fetched by id through
 * GuildTests.Language.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The camp choice and the camp screen from the bottom bar's camp button, and the camp's rescue calls.
    /// </summary>
    public class CampTests
    {
        [Fact]
        public void ChooseACampThenTheCampScreen()
        {
            GuildTests.Prepare(0, 0);
            GuildTests.OpenFromBottomBar("Camp", "UISeleteCamp(Clone)/Camp2");
            // Taken before the click, so Request only searches the log entries the click adds.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UISeleteCamp(Clone)/Camp2\"");
            Assert.Equal(2, GuildTests.Request<c2gs_choose_camp>("c2gs_choose_camp", from).camp_id);
            // Messages runs the push and the wait, and returns the messages shown meanwhile; text
            // 950038 must be among them.
            List<string> messages = GuildTests.Messages(() =>
            {
                // The camp id only reaches CampManager through this property push (type 24). The
                // choice window closes after it.
                GameSession.Run("push {\"gs2c_player_single_property\": {\"type\": 24, \"value\": 2}}");
                GameSession.Until(() => !GameSession.Active("UISeleteCamp(Clone)"));
            });
            Assert.Contains(GuildTests.Language(950038), messages);
            Assert.Equal(2, CampManager.instance.m_campID);

            // the kills and honour the server keeps as the player's variables
            GameSession.Run("push {\"gs2c_variant_data_set\": {\"variant_type\": 1, \"variant_list\": [{\"index\": 13, \"value\": 4}, " +
                "{\"index\": 14, \"value\": 9}, {\"index\": 15, \"value\": 40}, {\"index\": 16, \"value\": 120}]}}");
            // Indexes 13 to 16 feed Today, Week, Total and HonourWeek, as the next asserts show.
            // Waiting on index 16's 120 means the push has been handled before the screen opens.
            GameSession.Until(() => CampManager.instance.m_thisWeekHonor == 120);
            GameSession.Run("click BottomBtn/Camp");
            GameSession.Until(() => GameSession.Active("UICamp(Clone)"));
            Assert.Equal(GuildTests.Language(500002), GameSession.Text("UICamp(Clone)/CampName"));
            Assert.Equal("4", GameSession.Text("UICamp(Clone)/Counts/Today"));
            Assert.Equal("9", GameSession.Text("UICamp(Clone)/Counts/Week"));
            Assert.Equal("40", GameSession.Text("UICamp(Clone)/Counts/Total"));
            Assert.Equal("120", GameSession.Text("UICamp(Clone)/Counts/HonourWeek"));
            Assert.Equal(GuildTests.Language(950058), GameSession.Text("UICamp(Clone)/Rank/Name"));
            // For camp 2 only the Frost leader is shown.
            Assert.True(GameSession.Active("UICamp(Clone)/Leaders/Frost"));
            Assert.False(GameSession.Active("UICamp(Clone)/Leaders/Flame"));
            GameSession.Run("click \"UICamp(Clone)/Close\"");
            // Closing the camp screen leaves the bottom bar hidden too.
            GameSession.Until(() => !GameSession.Active("UICamp(Clone)") && !GameSession.Active("BottomBtn"));
        }

        [Fact]
        public void RescueCallsCloseOrFlyToTheCaller()
        {
            GuildTests.Prepare(1, 0);
            GameSession.Run("push {\"gs2c_chat_rescue\": {\"name\": \"Kara\", \"map_data_id\": 1001, \"line_id\": 1, \"x\": 2500000, \"y\": 3100000, \"triangle_index\": 4, \"kill_name\": \"Grim\"}}");
            // The tip shows map coordinates divided by 100000: x 2500000 and y 3100000 become
            // "25,31".
            string kara = string.Format(GuildTests.Language(900212), "Kara", 1, GuildTests.Language(990001), "25,31", "Grim");
            // The wait matches the exact text, because the tip window stays in place between
            // calls.
            GameSession.Until(() => GameSession.Active("UICampKillTip(Clone)/Text") && GameSession.Text("UICampKillTip(Clone)/Text") == kara);
            GameSession.Run("click \"UICampKillTip(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UICampKillTip(Clone)"));

            // A second call while no tip is open reuses the same window, now showing Borin's text.
            GameSession.Run("push {\"gs2c_chat_rescue\": {\"name\": \"Borin\", \"map_data_id\": 1001, \"line_id\": 2, \"x\": 4000000, \"y\": 5000000, \"triangle_index\": 6, \"kill_name\": \"Vex\"}}");
            string borin = string.Format(GuildTests.Language(900212), "Borin", 2, GuildTests.Language(990001), "40,50", "Vex");
            GameSession.Until(() => GameSession.Active("UICampKillTip(Clone)/Text") && GameSession.Text("UICampKillTip(Clone)/Text") == borin);
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UICampKillTip(Clone)/Go\"");
            // The request carries the scaled place (4000000 becomes 40) and the call's line. Its
            // use_id takes the call's triangle_index, 6.
            c2gs_pre_transfer_shoes fly = GuildTests.Request<c2gs_pre_transfer_shoes>("c2gs_pre_transfer_shoes", from);
            Assert.Equal(1001, fly.map_data_id);
            Assert.Equal(40, fly.x);
            Assert.Equal(50, fly.y);
            Assert.Equal(2, fly.line_id);
            Assert.Equal(6, fly.use_id);
            // Go sends the fly request and closes the tip in the same click, so no wait is needed.
            Assert.False(GameSession.Active("UICampKillTip(Clone)"));
        }

        [Fact]
        public void ContestFieldShowsTheScoreAndKeepsTheKiller()
        {
            GuildTests.Prepare(1, 0);
            // the camp contest as the server describes it (an Activity_Type.KungFu activity on the contest field
            // 2801, listed after the other daily events), built when the server's opening time arrives
            GameSession.Run("push {\"gs2c_activity_data\": {\"data\": [{\"id\": 2801, \"name\": 990283, \"type\": 3, \"detail_type\": 22, " +
                "\"order\": 99, \"level\": 1, \"reward\": \"\", \"times\": \"\", \"args\": \"\", \"mapId\": 2801}]}}",
                "push {\"gs2c_variant_data_set\": {\"variant_type\": 2, \"variant_list\": [{\"index\": 10, \"value\": 1797000000}]}}");
            // Waits until ActivityManager has built the contest from the pushed data.
            GameSession.Until(() => ActivityManager.instance.GetActivity(Activity_Type.KungFu) != null);

            int from = GameSession.Server.Log.Count;
            GameSession.Run("push {\"gs2c_pre_enter_map_activity\": {\"map_data_id\": 2801, \"x\": 10000000, \"y\": 10000000, \"z\": 0}}");
            // Sent checks that the client answered the pre-enter push with its own enter request.
            GameSession.Sent("c2gs_enter_map_activity", from);
            GameSession.Run("push {\"gs2c_change_map\": {\"map_id\": 2801, \"line_id\": 1}}");
            GameSession.Until(() => !SceneHelper.bIsChangeScene && GameSession.Active("Mission_Party/Target/KungFu"), 20);

            // The score, kill count and rank go into the field's target panel; the killer's name
            // goes to the activity data.
            GameSession.Run("push {\"gs2c_contest_field_info\": {\"kill_score\": 25, \"kill_num\": 3, \"kill_rank\": 2}}",
                "push {\"gs2c_contest_killed_name\": {\"kill_name\": \"Grim\"}}");
            // Each value is put into its own localized format, e.g. score 25 into text 30111.
            GameSession.Until(() => GameSession.Text("Mission_Party/Target/KungFu/Score") == string.Format(GuildTests.Language(30111), 25));
            Assert.Equal(string.Format(GuildTests.Language(30112), 3), GameSession.Text("Mission_Party/Target/KungFu/Kills"));
            Assert.Equal(string.Format(GuildTests.Language(30113), 2), GameSession.Text("Mission_Party/Target/KungFu/Rank"));
            // the killer's name is kept for the contest's revive hint
            GameSession.Until(() => ((KungFuActivityData)ActivityManager.instance.GetActivity(Activity_Type.KungFu)).name == "Grim");

            // leave the field for the start map
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"Mission_Party/Target/Leave\"");
            // Leave first asks for confirmation with text 730027; ClickHint("Right") accepts it.
            Assert.Equal(GuildTests.Language(730027), GuildTests.Wait("UICommonHint(Clone)/Text"));
            GuildTests.ClickHint("Right");
            // Leaving is a two-step exchange: pre_leave request, server's pre_leave push, leave
            // request, then the map change.
            GameSession.Sent("c2gs_pre_leave_copy_map", from);
            GameSession.Run("push {\"gs2c_pre_leave_copy_map\": {\"copy_id\": 1001, \"x\": 10000000, \"y\": 10000000, \"z\": 0}}");
            GameSession.Sent("c2gs_leave_copy_map", from);
            GameSession.Run("push {\"gs2c_change_map\": {\"map_id\": 1001, \"line_id\": 1}}");
            GameSession.Until(() => !SceneHelper.bIsChangeScene && GameSession.Active("Mission_Party/Task"), 20);
            // Back on the start map the task panel returns and the contest panel is gone.
            Assert.False(GameSession.Active("Mission_Party/Target/KungFu"));
        }
    }
}
