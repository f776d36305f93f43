/*
 * Tests of the arena screen that drive the game client through GameSession: each one enters the
 * game, opens the arena by sending its open request and pushing a fake server reply as JSON, then
 * clicks UI paths and checks labels and the messages the client sent. Before each action a test
 * records the server log's count, so GameSession.Sent and DungeonSteps.WasSent look only at
 * messages sent after it. Tests that can leave the arena panel open close it at the end, and the
 * VIP level pushed during a test is put back to 0 before it ends.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The arena (UIArena, ArenaCurrent): open_arena, change_arena, begin_start_arena (the arena map),
    /// end_arena.
    /// </summary>
    public class ArenaTests
    {
        /// <summary>
        /// The standard open reply: five challenges left, own rank 8, no purchases yet, three
        /// opponents ranked 5 to 7 and two record entries. Later pushes reuse it through string
        /// Replace, which only matches while the text keeps exactly the spacing "\"challenges\": 5"
        /// and "\"buy_challenges\": 0".
        /// </summary>
        private const string Open = "push {\"gs2c_open_arena\": {\"challenges\": 5, \"my_rank\": 8, \"buy_challenges\": 0, \"players\": ["
            + "{\"rank\": 5, \"player_id\": 501, \"name\": \"Borin\", \"level\": 30, \"fight\": 9000, \"career\": 1}, "
            + "{\"rank\": 6, \"player_id\": 502, \"name\": \"Cyra\", \"level\": 28, \"fight\": 8500, \"career\": 2}, "
            + "{\"rank\": 7, \"player_id\": 503, \"name\": \"Dax\", \"level\": 27, \"fight\": 8000, \"career\": 3}], "
            + "\"msg\": [{\"name\": \"\", \"mirror_name\": \"Eli\", \"win\": 1, \"rank\": 0}, {\"name\": \"me\", \"mirror_name\": \"Fay\", \"win\": 0, \"rank\": -2}]}}";

        /// <summary>
        /// Records the log position before opening, so the check that c2gs_open_arena went out
        /// ignores earlier traffic. It pushes the reply only after the request has been seen, then
        /// waits until the first opponent's name reads Borin.
        /// </summary>
        private static void OpenArena()
        {
            int from = GameSession.Server.Log.Count;
            DungeonSteps.OpenActivity("Fight");
            GameSession.Sent("c2gs_open_arena", from);
            GameSession.Run(Open);
            GameSession.Until(() => GameSession.Text("UIArena(Clone)/Opponents/Opponent1/Name") == "Borin");
        }

        /// <summary>
        /// Waits until the panel is inactive, so a following step does not click into a closing
        /// panel.
        /// </summary>
        private static void CloseArena()
        {
            GameSession.Run("click \"UIArena(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UIArena(Clone)"));
        }

        [Fact]
        public void ChangeOpponentsAndFightOneInTheArena()
        {
            GameSession.EnterGame();
            OpenArena();
            // MyRank comes from my_rank and Degree from challenges; the second opponent slot shows
            // the rank 6 followed by the language suffix 950053.
            Assert.Equal("8", GameSession.Text("UIArena(Clone)/MyRank"));
            Assert.Equal("5", GameSession.Text("UIArena(Clone)/Degree"));
            Assert.Equal("6" + DungeonSteps.Lang(950053), GameSession.Text("UIArena(Clone)/Opponents/Opponent2/Rank"));
            Assert.Equal("5", GameSession.Text("UIArena(Clone)/Rewards/Reward1/Number"));

            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIArena(Clone)/Change\"");
            GameSession.Sent("c2gs_change_arena", from);
            // Right after the change request is sent, before any reply, the Change button is
            // disabled.
            Assert.False(GameSession.Find("UIArena(Clone)/Change").GetComponent<UIButton>().isEnabled);
            // The reply replaces all three opponents; waiting for Hana in slot 2 shows the list
            // was redrawn.
            GameSession.Run("push {\"gs2c_change_arena\": {\"players\": [{\"rank\": 2, \"player_id\": 601, \"name\": \"Gus\", \"level\": 40, \"fight\": 12000, \"career\": 1}, "
                + "{\"rank\": 3, \"player_id\": 602, \"name\": \"Hana\", \"level\": 39, \"fight\": 11000, \"career\": 2}, "
                + "{\"rank\": 4, \"player_id\": 603, \"name\": \"Ivo\", \"level\": 38, \"fight\": 10000, \"career\": 3}]}}");
            GameSession.Until(() => GameSession.Text("UIArena(Clone)/Opponents/Opponent2/Name") == "Hana");
            Assert.Equal("39", GameSession.Text("UIArena(Clone)/Opponents/Opponent2/Level"));

            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIArena(Clone)/Opponents/Opponent2/Challenge\"");
            // The challenge carries the opponent's rank (Hana's 3), not the slot number 2.
            Assert.Equal(3, DungeonSteps.Sent<c2gs_begin_start_arena>("c2gs_begin_start_arena", from).rank);

            from = GameSession.Server.Log.Count;
            // The log position is taken again before the map push, so EnterMap looks for
            // c2gs_start_arena only after it.
            GameSession.Run("push {\"gs2c_begin_start_arena\": {\"map_data_id\": 4301, \"x\": 5000000, \"y\": 5000000, \"z\": 0}}");
            DungeonSteps.EnterMap("c2gs_start_arena", 4301, from);
            Assert.Equal(CommonEnum.Map_Type.FightLand, SceneHelper.s_currentMapType);
            GameSession.Until(() => GameSession.Active("CopyMapInfo/Info/Goals/Goal1"));
            Assert.Equal(string.Format(DungeonSteps.Lang(950175), "Hana"), GameSession.Text("CopyMapInfo/Info/Goals/Goal1"));
            // The arena map's info panel shows the opponent's name in its first goal and has no
            // Leave button.
            Assert.False(GameSession.Active("CopyMapInfo/Leave"));
            // The start reply gives the fight's time in seconds; the panel counts it down.
            GameSession.Run("push {\"gs2c_start_arena\": {\"time\": 300}}");
            // After the first second of the 300 the countdown reads 299 seconds, formatted with
            // the arguments 0, 0, 4 and 59.
            GameSession.Until(() => GameSession.Text("CopyMapInfo/Info/Goals/Goal2") == DungeonSteps.Lang(902331) + string.Format(DungeonSteps.Lang(730005), 0, 0, 4, 59));

            // The result and the copy's completion are pushed in one Run, so the finish screen
            // opens with the win already known.
            GameSession.Run("push {\"gs2c_end_arena\": {\"msg\": {\"name\": \"me\", \"mirror_name\": \"Hana\", \"win\": 1, \"rank\": 5}}}", "push {\"gs2c_copy_complete\": {}}");
            GameSession.Until(() => GameSession.Active("UICopyInterFace(Clone)/Finish"));
            Assert.Equal(DungeonSteps.Lang(950059), GameSession.Text("UICopyInterFace(Clone)/Finish/Title1"));
            Assert.True(GameSession.Active("UICopyInterFace(Clone)/Finish/Win"));
            Assert.False(GameSession.Active("UICopyInterFace(Clone)/Finish/Lose"));
            Assert.False(GameSession.Active("UICopyInterFace(Clone)/Finish/Leave"));
            // The decided match shows no countdown, and none comes back.
            GameSession.Run("seconds 1.5");
            // Waiting 1.5 seconds would let a running countdown tick, so the empty Goal2 shows the
            // countdown has stopped.
            Assert.Equal(string.Empty, GameSession.Text("CopyMapInfo/Info/Goals/Goal2"));

            // In the arena the result's OK asks to leave.
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UICopyInterFace(Clone)/Finish/Sure\"");
            // The result's Sure button sends the pre-leave request rather than leaving at once.
            GameSession.Sent("c2gs_pre_leave_copy_map", from);
            DungeonSteps.LeaveToStartMap();
            // Closed only when shown, so the next test starts from the main screen.
            if (GameSession.Active("UIArena(Clone)"))
            {
                CloseArena();
            }
        }

        [Fact]
        public void LeavingTheArenaBeforeTheEndStopsTheCountdown()
        {
            GameSession.EnterGame();
            OpenArena();
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIArena(Clone)/Opponents/Opponent1/Challenge\"");
            GameSession.Sent("c2gs_begin_start_arena", from);
            from = GameSession.Server.Log.Count;
            GameSession.Run("push {\"gs2c_begin_start_arena\": {\"map_data_id\": 4301, \"x\": 5000000, \"y\": 5000000, \"z\": 0}}");
            DungeonSteps.EnterMap("c2gs_start_arena", 4301, from);
            GameSession.Run("push {\"gs2c_start_arena\": {\"time\": 300}}");
            GameSession.Until(() => GameSession.Text("CopyMapInfo/Info/Goals/Goal2") == DungeonSteps.Lang(902331) + string.Format(DungeonSteps.Lang(730005), 0, 0, 4, 59));
            // The label is kept before leaving, because after the map change Find no longer
            // reaches it.
            UILabel countdown = GameSession.Find("CopyMapInfo/Info/Goals/Goal2").GetComponent<UILabel>();

            // The server takes the player out while the fight still runs: the panel goes, and its countdown with it.
            DungeonSteps.LeaveToStartMap();
            Assert.Null(GameSession.Find("CopyMapInfo"));
            // The text is compared across 1.5 seconds: an unchanged value means nothing updates
            // the removed label anymore.
            string shown = countdown.text;
            GameSession.Run("seconds 1.5");
            Assert.Equal(shown, countdown.text);
            if (GameSession.Active("UIArena(Clone)"))
            {
                CloseArena();
            }
        }

        [Fact]
        public void RecordsTellWinsAndRankChangesAndBuyingIsRefusedWhileChallengesOrNoPurchasesAreLeft()
        {
            GameSession.EnterGame();
            OpenArena();
            Transform grid = GameSession.Find("UIArena(Clone)/Records/Grid").transform;
            List<string> records = new List<string>();
            // Only rows with activeSelf set count as records; inactive rows in the grid are
            // skipped.
            foreach (Transform row in grid)
            {
                if (row.gameObject.activeSelf)
                {
                    records.Add(row.GetComponent<UILabel>().text);
                }
            }
            // The record with an empty name, a win and rank 0 uses text 70702 with no number; the
            // one with name "me", a loss and rank -2 uses text 70333 and shows 2, the size of the
            // change.
            Assert.Equal(new[]
            {
                string.Format(DungeonSteps.Lang(70702), "Eli", DungeonSteps.Lang(70334), DungeonSteps.Lang(70338)),
                string.Format(DungeonSteps.Lang(70333), "Fay", DungeonSteps.Lang(70335), DungeonSteps.Lang(70337), 2),
            }, records);

            // Challenges left: buying more is refused with a news line.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIArena(Clone)/Buy\"");
            GameSession.Until(() => DungeonSteps.News(DungeonSteps.Lang(950056)));
            // The refusal is checked from the news line, and no buy request may have gone out
            // since the log position.
            Assert.False(DungeonSteps.WasSent("c2gs_buy_challenge_arena", from));

            // None left, and VIP 0 may buy none (m_arena_vipbuycount): refused with the other news line.
            GameSession.Run(Open.Replace("\"challenges\": 5", "\"challenges\": 0"));
            GameSession.Until(() => GameSession.Text("UIArena(Clone)/Degree") == "0");
            GameSession.Run("click \"UIArena(Clone)/Buy\"");
            GameSession.Until(() => DungeonSteps.News(DungeonSteps.Lang(10045)));
            // At VIP 0 the refusal is a news line only, with no hint dialog.
            Assert.False(GameSession.Active("UICommonHint(Clone)"));
            Assert.False(DungeonSteps.WasSent("c2gs_buy_challenge_arena", from));

            // None left at VIP 1: a challenge offers the purchase instead of being sent.
            GameSession.Run("push {\"gs2c_player_single_property\": {\"type\": 18, \"value\": 1}}");
            GameSession.Until(() => GameGlobalData.instance.playerData.m_vipLevel == 1);
            GameSession.Run("click \"UIArena(Clone)/Opponents/Opponent1/Challenge\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Left"));
            // Ten frames give a wrongly sent challenge time to appear in the log before asserting
            // that none was sent.
            GameSession.Run("frames 10");
            Assert.False(DungeonSteps.WasSent("c2gs_begin_start_arena", from));
            // Left declines the offer, and VIP is reset to 0 in the same Run.
            GameSession.Run("click \"UICommonHint(Clone)/Left\"", "push {\"gs2c_player_single_property\": {\"type\": 18, \"value\": 0}}");
            GameSession.Until(() => !GameSession.Active("UICommonHint(Clone)") && GameGlobalData.instance.playerData.m_vipLevel == 0);

            // VIP 5 may buy five; with four bought the fifth is offered at the last prices (m_arena_buyprice).
            GameSession.Run("push {\"gs2c_player_single_property\": {\"type\": 18, \"value\": 5}}",
                Open.Replace("\"challenges\": 5", "\"challenges\": 0").Replace("\"buy_challenges\": 0", "\"buy_challenges\": 4"));
            // Both the VIP level and BuyNum must be updated before Buy is clicked, or the price
            // shown would come from the old state.
            GameSession.Until(() => GameGlobalData.instance.playerData.m_vipLevel == 5 && UArenaData.instance.BuyNum == 4);
            GameSession.Run("click \"UIArena(Clone)/Buy\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            Assert.Equal(string.Format(DungeonSteps.Lang(10043), 50, 1, 5, 1, 50), GameSession.Text("UICommonHint(Clone)/Text"));
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            // Right confirms the offered purchase, and only then is the buy request sent.
            GameSession.Sent("c2gs_buy_challenge_arena", from);
            // VIP goes back to 0 so later tests see the starting level.
            GameSession.Run("push {\"gs2c_player_single_property\": {\"type\": 18, \"value\": 0}}");
            GameSession.Until(() => GameGlobalData.instance.playerData.m_vipLevel == 0);
            CloseArena();
        }
    }
}
