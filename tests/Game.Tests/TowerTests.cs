/*
 * Checks the endless purgatory window against scripted tower messages: the bonus purchase, sweep
 * and reset, challenge counts, buying a challenge and a lost floor fight. TowerInfo pushes the
 * tower state and waits until EndlessPurgatoryManager holds the pushed floor and count, so the
 * window opened after it by OpenTower reads the new state. Each step records the server log
 * position, clicks, checks which request went out after that position and then pushes the answer.
 * The second test ends with SetGold(100, 0) before CloseTower, and both tests leave the main
 * screen showing.
 */
using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The endless purgatory (UIEndlessPurgatory): tower_info, tower_promote, tower_sweep, tower_reset,
    /// tower_challenge_num, tower_fail.
    /// </summary>
    public class TowerTests
    {
        /// <summary>
        /// Prefix of the window's normal page; the team fields that TowerInfo pushes are all zero,
        /// and only this page is checked.
        /// </summary>
        private const string Normal = "UIEndlessPurgatory(Clone)/Normal/";

        /// <summary>
        /// passLayer is the highest cleared floor, curLayer today's floor and remain the challenges
        /// left. Example: TowerInfo(1, 1, 2) gives floor 1 cleared and 2 challenges, so Surplus
        /// reads "2".
        /// </summary>
        private static void TowerInfo(int passLayer, int curLayer, int remain)
        {
            // With promote 1 the page shows +0% and a price of 10; the answer with promote_num 2
            // later shows +5% and 20.
            GameSession.Run("push {\"gs2c_tower_info\": {\"pass_layer\": " + passLayer + ", \"cur_layer\": " + curLayer + ", \"remain_cnt\": " + remain
                + ", \"promote\": 1, \"bought_cd_cnt\": 0, \"pass_team_layer\": 0, \"team_remain_cnt\": 0, \"promote_team\": 1, \"team_bought_cd_cnt\": 0}}");
            // Waiting on both fields keeps the next step from running before the manager has taken
            // in the push.
            GameSession.Until(() => SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.currentLayer == curLayer
                && SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.surplus == remain);
        }

        private static void OpenTower()
        {
            DungeonSteps.OpenActivity("FightTower");
            // The Layer label is what marks the window as open and filled.
            GameSession.Until(() => GameSession.Active(Normal + "Layer"));
        }

        private static void CloseTower()
        {
            GameSession.Run("click \"UIEndlessPurgatory(Clone)/Close\"");
            // Waits for the main screen too, so the next test starts from it.
            GameSession.Until(() => !GameSession.Active("UIEndlessPurgatory(Clone)") && GameSession.Active("UIMain(Clone)"));
        }

        [Fact]
        public void RaiseTheBonusSweepAndFightAFloor()
        {
            GameSession.EnterGame();
            TowerInfo(1, 1, 2);
            OpenTower();
            // The state from TowerInfo(1, 1, 2): floor 1 in the layer text, no bonus yet and 2
            // challenges left.
            Assert.Equal(string.Format(DungeonSteps.Lang(10027), 1), GameSession.Text(Normal + "Layer"));
            Assert.Equal("Hell Warden", GameSession.Text(Normal + "BossName"));
            Assert.Equal("+0%", GameSession.Text(Normal + "Plus"));
            Assert.Equal("10", GameSession.Text(Normal + "Spend"));
            Assert.Equal("2", GameSession.Text(Normal + "Surplus"));

            // The bonus: the price and the gain are asked first.
            int from = GameSession.Server.Log.Count;
            // Buy asks for confirmation first; the hint text is formatted with 10 and 5, the price
            // and gain the page shows.
            GameSession.Run("click \"" + Normal + "Buy\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            Assert.Equal(string.Format(DungeonSteps.Lang(10041), 10, 5), GameSession.Text("UICommonHint(Clone)/Text"));
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            // Confirming sends the promote request with type 0.
            Assert.Equal(0, DungeonSteps.Sent<c2gs_tower_promote>("c2gs_tower_promote", from).type);
            GameSession.Run("push {\"gs2c_tower_promote\": {\"type\": 0, \"ret_code\": 0, \"promote_num\": 2}}");
            // promote_num 2 turns +0% into +5% and doubles the price from 10 to 20.
            GameSession.Until(() => GameSession.Text(Normal + "Plus") == "+5%");
            Assert.Equal("20", GameSession.Text(Normal + "Spend"));

            // The sweep of the cleared floor 1 moves today's floor to 2, where the button resets instead.
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Normal + "Sweep\"");
            GameSession.Sent("c2gs_tower_sweep", from);
            GameSession.Run("push {\"gs2c_tower_sweep\": {\"ret_code\": 0}}");
            GameSession.Until(() => GameSession.Active("UIPurgatorySweeps(Clone)/List/Row1"));
            Assert.Equal("Purgatory Floor 1", GameSession.Text("UIPurgatorySweeps(Clone)/List/Row1/Name"));
            GameSession.Run("click \"UIPurgatorySweeps(Clone)/OK\"");
            GameSession.Until(() => !GameSession.Active("UIPurgatorySweeps(Clone)"));
            // After sweeping floor 1, today's floor reads 2 and the button's label changes to the
            // reset text.
            Assert.Equal(string.Format(DungeonSteps.Lang(10033), 2), GameSession.Text(Normal + "Today"));
            Assert.Equal(DungeonSteps.Lang(10203), GameSession.Text(Normal + "Sweep/Label"));

            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Normal + "Sweep\"");
            GameSession.Sent("c2gs_tower_reset", from);
            // Only the reset goes out on this click; no second sweep follows it.
            Assert.False(DungeonSteps.WasSent("c2gs_tower_sweep", from));
            GameSession.Run("push {\"gs2c_tower_reset\": {\"ret_code\": 0}}");
            // After the reset, today's floor is back to 1 and the shown count is 1, down from 2.
            GameSession.Until(() => GameSession.Text(Normal + "Today") == string.Format(DungeonSteps.Lang(10033), 1));
            Assert.Equal("1", GameSession.Text(Normal + "Surplus"));
            // challenge_num sets the count outright, here to 3.
            GameSession.Run("push {\"gs2c_tower_challenge_num\": {\"type\": 0, \"left_num\": 3}}");
            GameSession.Until(() => GameSession.Text(Normal + "Surplus") == "3");

            // The fight: the floor's copy, the tower map, a lost fight and the way back to the tower window.
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Normal + "Challenge\"");
            c2gs_pre_enter_copy_map enter = DungeonSteps.Sent<c2gs_pre_enter_copy_map>("c2gs_pre_enter_copy_map", from);
            // The challenge asks to enter copy 42001 with enter_type 1.
            Assert.Equal(42001, enter.copy_id);
            Assert.Equal(1, enter.enter_type);
            // The position is taken before the answer, so the enter request found is the one this
            // answer leads to.
            from = GameSession.Server.Log.Count;
            GameSession.Run("push {\"gs2c_pre_enter_copy_map\": {\"ret\": 0, \"copy_id\": 42001, \"x\": 5000000, \"y\": 5000000, \"z\": 0}}");
            DungeonSteps.EnterMap("c2gs_enter_copy_map", 4201, from);
            // The floor's goal panel: the boss to kill and the kills the server counts, beside the Leave button.
            Assert.Equal("Kill Hell Warden", GameSession.Text("Mission_Party/Target/Purgatory/Monster1"));
            // Kills start at 0 of 1 and then follow gs2c_copy_monster_count.
            Assert.Equal("0/1", GameSession.Text("Mission_Party/Target/Purgatory/Number1"));
            Assert.True(GameSession.Active("Mission_Party/Target/Leave"));
            GameSession.Run("push {\"gs2c_copy_monster_count\": {\"type\": 0, \"count\": 1}}");
            GameSession.Until(() => GameSession.Text("Mission_Party/Target/Purgatory/Number1") == "1/1");
            GameSession.Run("push {\"gs2c_tower_fail\": {\"type\": 0}}");
            GameSession.Until(() => GameSession.Active("UIPurgatoryFail(Clone)/Leave"));
            // Three challenges before the fight and two after the failure.
            Assert.Equal(2, SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.surplus);
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIPurgatoryFail(Clone)/Leave\"");
            GameSession.Sent("c2gs_pre_leave_copy_map", from);
            DungeonSteps.LeaveToStartMap();
            GameSession.Until(() => GameSession.Active(Normal + "Layer"));
            // Back in the window after the fight, the bonus reads +0% again.
            Assert.Equal("+0%", GameSession.Text(Normal + "Plus"));
            Assert.Equal("2", GameSession.Text(Normal + "Surplus"));
            CloseTower();
        }

        [Fact]
        public void SweepNeedsAClearedFloorAndNoChallengesLeftOffersToBuyOne()
        {
            GameSession.EnterGame();

            // Nothing cleared yet: the sweep is refused with a news line.
            TowerInfo(0, 1, 1);
            OpenTower();
            // With pass_layer 0 the Sweep label shows the not-cleared text.
            Assert.Equal(DungeonSteps.Lang(10038), GameSession.Text(Normal + "Sweep/Label"));
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Normal + "Sweep\"");
            GameSession.Until(() => DungeonSteps.News(DungeonSteps.Lang(400025)));
            // The refusal is decided by the client: a news line shows and no sweep request goes
            // out.
            Assert.False(DungeonSteps.WasSent("c2gs_tower_sweep", from));

            // No challenge left: the fight offers the first purchase instead of entering; 5 bound gold pays it
            // without gold.
            SetGold(0, 5);
            TowerInfo(0, 1, 0);
            GameSession.Run("click \"" + Normal + "Challenge\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            // The hint text is formatted with five values; its last, 5, matches the bound gold
            // just set.
            Assert.Equal(string.Format(DungeonSteps.Lang(10043), 10, 1, 0, 1, 5), GameSession.Text("UICommonHint(Clone)/Text"));
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            GameSession.Sent("c2gs_buy_copy_map_cd", from);
            // Confirming buys a challenge instead of entering the copy.
            Assert.False(DungeonSteps.WasSent("c2gs_pre_enter_copy_map", from));
            GameSession.Run("push {\"gs2c_buy_copy_map_cd\": {\"type\": 0, \"ret_code\": 0}}");
            // The purchase answer alone raises the shown count from 0 to 1.
            GameSession.Until(() => GameSession.Text(Normal + "Surplus") == "1");

            // All three floors cleared: the sweep takes today's floor past the last one, and the window shows the last.
            TowerInfo(3, 1, 2);
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Normal + "Sweep\"");
            GameSession.Sent("c2gs_tower_sweep", from);
            GameSession.Run("push {\"gs2c_tower_sweep\": {\"ret_code\": 0}}");
            // The sweep list runs to Row3 for pass_layer 3, as it showed Row1 for pass_layer 1.
            GameSession.Until(() => GameSession.Active("UIPurgatorySweeps(Clone)/List/Row3"));
            GameSession.Run("click \"UIPurgatorySweeps(Clone)/OK\"");
            GameSession.Until(() => !GameSession.Active("UIPurgatorySweeps(Clone)"));
            // Today's floor, past 3, is shown as 3 in both the layer and the today texts.
            Assert.Equal(string.Format(DungeonSteps.Lang(10027), 3), GameSession.Text(Normal + "Layer"));
            Assert.Equal(string.Format(DungeonSteps.Lang(10033), 3), GameSession.Text(Normal + "Today"));
            // Gold back to 100 and no bound gold for the tests that follow.
            SetGold(100, 0);
            CloseTower();
        }

        /// <summary>
        /// The player's gold and bound gold, as the server's money changes set them.
        /// </summary>
        private static void SetGold(int gold, int bindGold)
        {
            // money_type 2 sets gold and 4 bound gold, as the wait on m_gold and m_bindGold after
            // it shows.
            GameSession.Run("push {\"gs2c_money_changed\": {\"money_type\": 2, \"money_value\": " + gold + "}}",
                "push {\"gs2c_money_changed\": {\"money_type\": 4, \"money_value\": " + bindGold + "}}");
            GameSession.Until(() => Helpers.playerData.m_gold == gold && Helpers.playerData.m_bindGold == bindGold);
        }
    }
}
