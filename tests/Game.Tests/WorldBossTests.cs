using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The world bosses (UIWorldBoss, WorldBossNodeInfo): all_boss_info, boss_info_update, and the trip to a
    /// living boss with the fly shoes (pre_transfer_shoes).
    /// </summary>
    public class WorldBossTests
    {
        private const string Info = "UIWorldBoss(Clone)/Info/";
        /// <summary>
        /// An empty bag of type 1, so no fly shoes are held at the start or after the test.
        /// </summary>
        private const string EmptyBag = "push {\"gs2c_bag_items\": {\"type\": 1, \"items\": []}}";

        [Fact]
        public void FlyToALivingBossOnlyWithFlyShoes()
        {
            GameSession.EnterGame();
            GameSession.Run(EmptyBag, "push {\"gs2c_all_boss_info\": {\"boss_infos\": [{\"monster_data_id\": 44001, \"state\": 0, \"line_id\": 1, \"next_time\": 600}]}}");
            // State 0 leaves no boss alive; a set m_count shows the manager has taken in the list
            // before the window opens.
            GameSession.Until(() => !SingleInstance.SingleInstance<WorldBossManager>.instance.HavBossAlive()
                && SingleInstance.SingleInstance<WorldBossManager>.instance.GetList()[0].m_count != null);
            DungeonSteps.OpenActivity("WorldBoss");
            GameSession.Until(() => GameSession.Active(Info + "Text"));
            // Two frames let the list fill before it is read.
            GameSession.Run("frames 2");
            Assert.Equal("Demon Lord(50" + DungeonSteps.Lang(950065) + ")", GameSession.Text("UIWorldBoss(Clone)/List/Grid/Node/Name"));
            Assert.True(GameSession.Active("UIWorldBoss(Clone)/List/Grid/Node/Kill"));
            Assert.Equal(string.Format(DungeonSteps.Lang(930002), "Start Town"), GameSession.Text(Info + "Place"));
            Assert.Equal("icon_goblin_coin", GameSession.Find(Info + "Rewards/Reward_1/Icon").GetComponent<UISprite>().spriteName);

            // A dead boss: refused with a news line.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Info + "Go\"");
            GameSession.Until(() => DungeonSteps.News(DungeonSteps.Lang(900345)));

            // Alive on line 2, but no fly shoes in the bag: the hint offers the mall.
            GameSession.Run("push {\"gs2c_boss_info_update\": {\"boss_info\": {\"monster_data_id\": 44001, \"state\": 1, \"line_id\": 2, \"next_time\": 0}}}");
            // The time text is formatted with the boss's line, 2.
            GameSession.Until(() => GameSession.Text(Info + "Time") == string.Format(DungeonSteps.Lang(900346), 2));
            Assert.True(GameSession.Active("UIWorldBoss(Clone)/List/Grid/Node/Remind"));
            GameSession.Run("click \"" + Info + "Go\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Left"));
            Assert.Equal(DungeonSteps.Lang(10061), GameSession.Text("UICommonHint(Clone)/Text"));
            GameSession.Run("click \"UICommonHint(Clone)/Left\"", "frames 2");
            // Taking the hint's left button sends no fly request.
            Assert.False(DungeonSteps.WasSent("c2gs_pre_transfer_shoes", from));

            // With fly shoes: to the boss's place on its line.
            GameSession.Run("push {\"gs2c_bag_items\": {\"type\": 1, \"items\": [{\"id\": 9001, \"item_id\": 40000004, \"type\": 5, \"count\": 3, \"index\": 0, \"bind\": 0}]}}");
            // Three of item 40000004 in the bag are what let the next Go fly.
            GameSession.Until(() => GameGlobalData.instance.playerData.m_items.GetPackageIDItemNum(40000004) == 3);
            GameSession.Run("click \"" + Info + "Go\"");
            c2gs_pre_transfer_shoes fly = DungeonSteps.Sent<c2gs_pre_transfer_shoes>("c2gs_pre_transfer_shoes", from);
            Assert.Equal(1001, fly.map_data_id);
            Assert.Equal(15000000, fly.x);
            Assert.Equal(15000000, fly.y);
            Assert.Equal(6, fly.use_type);
            Assert.Equal(2, fly.line_id);
            GameSession.Until(() => !GameSession.Active("UIWorldBoss(Clone)"));

            // Taken before the answer, so the transfer request found is the one this answer leads
            // to.
            from = GameSession.Server.Log.Count;
            GameSession.Run("push {\"gs2c_pre_transfer_shoes\": {\"map_data_id\": 1001, \"x\": 15000000, \"y\": 15000000, \"z\": 0}}");
            c2gs_transfer_shoes transfer = DungeonSteps.Sent<c2gs_transfer_shoes>("c2gs_transfer_shoes", from);
            Assert.Equal(1001, transfer.map_data_id);
            GameSession.Run("push {\"gs2c_change_map\": {\"map_id\": 1001, \"line_id\": 2}}");
            DungeonSteps.Arrived(1001);
            GameSession.Until(() => GameSession.Text("UI Root/Camera/Anchor/Panel/Anchor(TopRight)/Map/Pos") == "(150,150)");

            // Back to the start place on line 1, where the other tests expect the player.
            from = GameSession.Server.Log.Count;
            // 10000000 server units put the player back at (100,100).
            GameSession.Run("push {\"gs2c_pre_transfer_shoes\": {\"map_data_id\": 1001, \"x\": 10000000, \"y\": 10000000, \"z\": 0}}");
            DungeonSteps.Sent<c2gs_transfer_shoes>("c2gs_transfer_shoes", from);
            GameSession.Run(EmptyBag, "push {\"gs2c_change_map\": {\"map_id\": 1001, \"line_id\": 1}}");
            DungeonSteps.Arrived(1001);
            GameSession.Until(() => SingleInstance.SingleInstance<Helpers>.instance.CurrentLines == 1
                && GameSession.Text("UI Root/Camera/Anchor/Panel/Anchor(TopRight)/Map/Pos") == "(100,100)");
        }
    }
}
