using System.Linq;
using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The feast: entered from the daily events list (c2gs_pre_enter_map_activity), its hall 3581 (a Feast
    /// map) shows the feast goal panel of the main screen (Mission_Party/Target/Feast), where a faster feast is bought
    /// with gold (c2gs_buy_map_exp; GlobalVariableDef m_map_exp_gold: x2 for 20 gold, x3 for 500; the player has 100).
    /// </summary>
    public class FeastTests
    {
        private const string Feast = "Mission_Party/Target/Feast";

        [Fact]
        public void FeastHallBuysAFasterFeastAndRefusesWhatTheGoldCannotPay()
        {
            ActivitiesTests.EnterWithActivities();
            ActivitiesTests.OpenActivityList("LimitTime");
            // The list opens on its first event; then the feast is picked.
            GameSession.Until(() => GameSession.Active("UIDailyActivity(Clone)/Activity/DailyNormal")
                && GameSession.Text("UIDailyActivity(Clone)/Activity/DailyNormal/Level") == "Level 1");
            ActivitiesTests.ClickListButton("UIDailyActivity(Clone)/List/Grid", "Feast");
            GameSession.Until(() => GameSession.Active("UIDailyActivity(Clone)/Activity/DailyUsual/Go"));
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIDailyActivity(Clone)/Activity/DailyUsual/Go\"");
            Assert.Equal(3508, ((c2gs_pre_enter_map_activity)GameSession.Sent("c2gs_pre_enter_map_activity", from).Message).activity_id);

            from = GameSession.Server.Log.Count;
            GameSession.Run("push {\"gs2c_pre_enter_map_activity\": {\"map_data_id\": 3581, \"x\": 5000000, \"y\": 5000000, \"z\": 0}}");
            DungeonSteps.EnterMap("c2gs_enter_map_activity", 3581, from);
            GameSession.Until(() => GameSession.Active(Feast));
            Assert.False(GameSession.Active("UIDailyActivity(Clone)"));
            ActivitiesTests.Push("gs2c_enter_map_activity", new { exp = 150, coin = 40, @double = 1 });
            GameSession.Until(() => GameSession.Text(Feast + "/Speed/Label") == "Speed x2");
            Assert.Equal("20", GameSession.Text(Feast + "/Speed/Cost"));
            // Each second of feasting adds to the experience the server started from.
            GameSession.Until(() => int.Parse(GameSession.Text(Feast + "/Exp")) > 150);
            Assert.Matches(@"^Ends in \d+:\d\d$", GameSession.Text(Feast + "/Countdown"));

            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Feast + "/Speed\"");
            GameSession.Until(() => GameSession.Text("UICommonHint(Clone)/Text") == "Spend 20 gold to feast at x2?");
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            GameSession.Sent("c2gs_buy_map_exp", from);
            ActivitiesTests.Push("gs2c_buy_map_exp", new { });
            GameSession.Until(() => GameSession.Text(Feast + "/Speed/Label") == "Speed x3");
            Assert.Equal("500", GameSession.Text(Feast + "/Speed/Cost"));

            // The next speed costs more gold than the player has: recharge is offered, nothing is bought.
            GameSession.Run("click \"" + Feast + "/Speed\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Text") && GameSession.Text("UICommonHint(Clone)/Text") == Helpers.Language(100016));
            GameSession.Run("click \"UICommonHint(Clone)/Left\"");
            GameSession.Until(() => !GameSession.Active("UICommonHint(Clone)"));
            Assert.Equal(1, GameSession.Server.Log.Skip(from).Count(e => e.Name == "c2gs_buy_map_exp"));

            // Leaving asks first, then the server takes the player back to the start map.
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"Mission_Party/Target/Leave\"");
            GameSession.Until(() => GameSession.Text("UICommonHint(Clone)/Text") == "Leave the feast?");
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            GameSession.Sent("c2gs_pre_leave_copy_map", from);
            DungeonSteps.LeaveToStartMap();
            GameSession.Until(() => !GameSession.Active(Feast));
            Assert.True(GameSession.Active("Mission_Party/Task"));
        }
    }
}
