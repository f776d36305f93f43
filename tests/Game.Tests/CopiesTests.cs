using System.Linq;
using GameServer;
using ProtoNetWorkMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The steps the dungeon and PvP tests share: opening an entry of the main screen's activity
    /// list, the requests the client sent, the news line, and the way back to the start map.
    /// </summary>
    internal static class DungeonSteps
    {
        /// <summary>
        /// Opens the main screen's activity list and clicks one of its entries (CopyMap, Dreamland, FightTower,
        /// Fight, WorldBoss, PrerogativeCopy).
        /// </summary>
        public static void OpenActivity(string entry)
        {
            Unlocked();
            GameSession.Run("click \"TopRightButtons/Back/Grid/Activity\"", "click \"TopRightButtons/Activities/Grid/" + entry + "\"");
        }

        /// <summary>
        /// The functions of these tests open with finished tasks (UnlockDef), which the default server script
        /// sends on entering the game; a test that sent other finished tasks since gets them again.
        /// </summary>
        public static void Unlocked()
        {
            UnlockFunctionManager unlock = SingleInstance.SingleInstance<UnlockFunctionManager>.instance;
            CommonEnum.Function_Type[] functions = { CommonEnum.Function_Type.CopyMap_Fun, CommonEnum.Function_Type.Fight_Fun,
                CommonEnum.Function_Type.DreamLand_Fun, CommonEnum.Function_Type.Tower_Fun, CommonEnum.Function_Type.Guild_Fun };
            if (!functions.All(f => unlock.IsUnlockByFunctionType(f)))
            {
                GameSession.Run("push {\"gs2c_init_task_list\": {\"completed_list\": [41903, 41905, 41910, 41913, 41915, 41917]}}");
                GameSession.Until(() => functions.All(f => unlock.IsUnlockByFunctionType(f)));
            }
        }

        public static T Sent<T>(string name, int from)
        {
            return (T)GameSession.Sent(name, from).Message;
        }

        public static bool WasSent(string name, int from)
        {
            return GameSession.Server.Log.Skip(from).Any(e => e.Kind == LogKind.Received && e.Name == name);
        }

        public static string Lang(int id)
        {
            return SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(id);
        }

        /// <summary>
        /// True once the news line (UIMessage) shows the text.
        /// </summary>
        public static bool News(string text)
        {
            return new[] { 1, 2, 3 }.Any(i => GameSession.Active("UIMessage(Clone)/News/Tip" + i) && GameSession.Text("UIMessage(Clone)/News/Tip" + i + "/Label") == text);
        }

        /// <summary>
        /// NGUI's click on an object found by reference (clones of a list row share one name).
        /// </summary>
        public static void Click(GameObject go)
        {
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// Waits until the map change the client started has ended on that map.
        /// </summary>
        public static void Arrived(int mapId)
        {
            GameSession.Until(() => !SceneHelper.bIsChangeScene && SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID == mapId
                && !SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_isChangingMap, 20);
            GameSession.Run("frames 5");
        }

        /// <summary>
        /// The server answers the entry the client asked for (c2gs_enter_copy_map, c2gs_start_arena, ...) with the
        /// map it is on.
        /// </summary>
        public static void EnterMap(string request, int mapId, int from)
        {
            GameSession.Sent(request, from);
            GameSession.Run("push {\"gs2c_change_map\": {\"map_id\": " + mapId + ", \"line_id\": 1}}");
            Arrived(mapId);
        }

        /// <summary>
        /// The server takes the player out of a dungeon (gs2c_pre_leave_copy_map) back to the start map 1001.
        /// </summary>
        public static void LeaveToStartMap()
        {
            int from = GameSession.Server.Log.Count;
            GameSession.Run("push {\"gs2c_pre_leave_copy_map\": {\"copy_id\": 1001, \"x\": 10000000, \"y\": 10000000, \"z\": 0}}");
            EnterMap("c2gs_leave_copy_map", 1001, from);
            Assert.Equal("Start Town", GameSession.Text("UI Root/Camera/Anchor/Panel/Anchor(TopRight)/Map/MapName"));
        }
    }

    /// <summary>
    /// The dungeon window (UICopy), the dreamland (UIDreamland, UIcopyFairyland) and the privilege dungeons
    /// (UIPrerogativeCopy): pre_enter_copy_map, buy_copy_map_cd, pre_leave_copy_map, copy_complete, copy_left_time,
    /// copy_monster_count.
    /// </summary>
    public class CopiesTests
    {
        private const string CopyCd = "push {\"gs2c_all_copy_cd_info\": {\"copy_cd_infos\": [{\"copy_id\": 41001, \"remain_cnt\": 2, \"enter_cnt\": 0, \"bought_cd_cnt\": 0}, {\"copy_id\": 41003, \"remain_cnt\": 0, \"enter_cnt\": 1, \"bought_cd_cnt\": 0}]}}";

        private static void OpenCopies()
        {
            // CopyMapManager.Init makes new entries: wait for them, so the window shows these counts.
            CopyMap before = SingleInstance.SingleInstance<CopyMapManager>.instance.Get(41001);
            GameSession.Run(CopyCd);
            GameSession.Until(() => SingleInstance.SingleInstance<CopyMapManager>.instance.Get(41001) != before);
            DungeonSteps.OpenActivity("CopyMap");
            GameSession.Until(() => GameSession.Active("UICopy(Clone)/Info/Text"));
        }

        [Fact]
        public void EnterFightAndLeaveADungeon()
        {
            GameSession.EnterGame();
            OpenCopies();
            Assert.Equal("Goblin Cave", GameSession.Text("UICopy(Clone)/List/Grid/Item/Name"));
            Assert.Equal("Goblin King", GameSession.Text("UICopy(Clone)/Info/BossName"));
            Assert.Equal("2", GameSession.Text("UICopy(Clone)/Info/Chance"));
            Assert.Equal("2", GameSession.Text("UICopy(Clone)/Rewards/Grid/Item1/Number"));

            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UICopy(Clone)/Enter\"");
            c2gs_pre_enter_copy_map enter = DungeonSteps.Sent<c2gs_pre_enter_copy_map>("c2gs_pre_enter_copy_map", from);
            Assert.Equal(41001, enter.copy_id);
            Assert.Equal((int)PRE_COPY_MAP_TYPE.PCMT_CHARBACK, enter.enter_type);

            from = GameSession.Server.Log.Count;
            GameSession.Run("push {\"gs2c_pre_enter_copy_map\": {\"ret\": 0, \"copy_id\": 41001, \"x\": 5000000, \"y\": 5000000, \"z\": 0}}");
            Assert.Equal(41001, DungeonSteps.Sent<c2gs_enter_copy_map>("c2gs_enter_copy_map", from).copy_id);
            DungeonSteps.EnterMap("c2gs_enter_copy_map", 4101, from);
            Assert.False(GameSession.Active("UICopy(Clone)"));
            // The copy's own panel takes the place of the task and team panel.
            Assert.False(GameSession.Active("Mission_Party"));
            GameSession.Until(() => GameSession.Active("CopyMapInfo/Info/Goals/Goal1"));
            Assert.Equal("Goblin Cave", GameSession.Text("CopyMapInfo/Info/Name"));
            Assert.Equal("Goblin King [ff0000]0/1", GameSession.Text("CopyMapInfo/Info/Goals/Goal1"));

            GameSession.Run("push {\"gs2c_copy_monster_count\": {\"type\": 0, \"count\": 1}}");
            GameSession.Until(() => GameSession.Text("CopyMapInfo/Info/Goals/Goal1") == "Goblin King [00ff00]1/1");

            // In a team the Team tab shows a card for each member.
            GameSession.Run("push " + TeamTests.TeamInfo(900, "\"$role.player_id\"", TeamTests.Me));
            GameSession.Until(() => TeamManager.instance.HaveTeam());
            GameSession.Run("click \"CopyMapInfo/TeamTab\"");
            Assert.Equal(GameGlobalData.instance.playerData.m_info.m_name, GameSession.Text("CopyMapInfo/Team/List/Grid/Member0/Name"));
            GameSession.Run("click \"CopyMapInfo/InfoTab\"");
            TeamTests.LeaveTeam();

            GameSession.Run("push {\"gs2c_copy_complete\": {}}");
            GameSession.Until(() => GameSession.Active("UICopyInterFace(Clone)/Finish"));
            Assert.Equal(DungeonSteps.Lang(70313), GameSession.Text("UICopyInterFace(Clone)/Finish/Title1"));
            Assert.Equal("X2", GameSession.Text("UICopyInterFace(Clone)/Finish/Grid/Item1/Number"));
            Assert.False(GameSession.Active("UICopyInterFace(Clone)/Finish/Grid/Item2"));
            GameSession.Run("click \"UICopyInterFace(Clone)/Finish/Sure\"");
            Assert.False(GameSession.Active("UICopyInterFace(Clone)/Finish"));

            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"CopyMapInfo/Leave\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            Assert.Equal(DungeonSteps.Lang(70311), GameSession.Text("UICommonHint(Clone)/Text"));
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            GameSession.Sent("c2gs_pre_leave_copy_map", from);
            DungeonSteps.LeaveToStartMap();
            Assert.Null(GameSession.Find("CopyMapInfo"));
            Assert.True(GameSession.Active("Mission_Party"));
        }

        [Fact]
        public void TheEnterButtonChecksLevelAndEntriesLeftAndOffersToBuyOne()
        {
            GameSession.EnterGame();
            OpenCopies();
            GameObject[] rows = Enumerable.Range(0, GameSession.Find("UICopy(Clone)/List/Grid").transform.childCount)
                .Select(i => GameSession.Find("UICopy(Clone)/List/Grid").transform.GetChild(i).gameObject).ToArray();
            Assert.Equal(new[] { "Goblin Cave", "Dragon Lair", "Coin Vault" }, rows.Select(r => r.transform.Find("Name").GetComponent<UILabel>().text));

            // Level 30 dungeon: the level check refuses with a news line and sends nothing.
            int from = GameSession.Server.Log.Count;
            DungeonSteps.Click(rows[1]);
            Assert.Equal("30", GameSession.Text("UICopy(Clone)/Info/Level"));
            GameSession.Run("click \"UICopy(Clone)/Enter\"");
            GameSession.Until(() => DungeonSteps.News(DungeonSteps.Lang(70062)));
            Assert.False(DungeonSteps.WasSent("c2gs_pre_enter_copy_map", from));

            // No entries left, purchases left at VIP 0: the hint offers the first price; buying sends the purchase,
            // then the entry.
            DungeonSteps.Click(rows[2]);
            Assert.Equal("0", GameSession.Text("UICopy(Clone)/Info/Chance"));
            GameSession.Run("click \"UICopy(Clone)/Enter\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            Assert.Equal(string.Format(DungeonSteps.Lang(10131), 10, 0, 1), GameSession.Text("UICommonHint(Clone)/Text"));
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            Assert.Equal(41003, DungeonSteps.Sent<c2gs_buy_copy_map_cd>("c2gs_buy_copy_map_cd", from).copy_id);
            Assert.Equal(41003, DungeonSteps.Sent<c2gs_pre_enter_copy_map>("c2gs_pre_enter_copy_map", from).copy_id);

            // The server's new count of the dungeon shows in the pane.
            GameSession.Run("push {\"gs2c_updat_player_copy_cd_info\": {\"copy_cd_info\": {\"copy_id\": 41003, \"remain_cnt\": 1, \"enter_cnt\": 1, \"bought_cd_cnt\": 1}}}");
            GameSession.Until(() => GameSession.Text("UICopy(Clone)/Info/Chance") == "1");

            GameSession.Run("click \"UICopy(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UICopy(Clone)"));
        }

        [Fact]
        public void DreamlandEntryCostsGoldBelowItsVipLevelAndCountsItsTimeDown()
        {
            GameSession.EnterGame();
            DungeonSteps.OpenActivity("Dreamland");
            GameSession.Until(() => GameSession.Active("UIDreamland(Clone)/Content"));
            Assert.Equal("Dream Garden", GameSession.Text("UIDreamland(Clone)/List/Grid/Button/Label"));
            Assert.Equal("button_red", GameSession.Find("UIDreamland(Clone)/Go").GetComponent<UIButton>().normalSprite);

            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIDreamland(Clone)/Go\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            Assert.Equal(string.Format(DungeonSteps.Lang(100049), 50, 1), GameSession.Text("UICommonHint(Clone)/Text"));
            Assert.False(DungeonSteps.WasSent("c2gs_pre_enter_copy_map", from));
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            c2gs_pre_enter_copy_map enter = DungeonSteps.Sent<c2gs_pre_enter_copy_map>("c2gs_pre_enter_copy_map", from);
            Assert.Equal(41051, enter.copy_id);
            Assert.Equal(5, enter.enter_type);
            GameSession.Until(() => !GameSession.Active("UIDreamland(Clone)"));

            from = GameSession.Server.Log.Count;
            GameSession.Run("push {\"gs2c_pre_enter_copy_map\": {\"ret\": 0, \"copy_id\": 41051, \"x\": 5000000, \"y\": 5000000, \"z\": 0}}");
            DungeonSteps.EnterMap("c2gs_enter_copy_map", 4102, from);
            // The Info tab names the map's monsters once each; the Team tab takes its place.
            GameSession.Until(() => GameSession.Text("UIFairyland(Clone)/Fairyland/Info/Label") == "Training Dummy\nGoblin King\n");
            GameSession.Run("click \"UIFairyland(Clone)/Fairyland/TeamTab\"");
            Assert.True(GameSession.Active("UIFairyland(Clone)/Fairyland/Team"));
            Assert.False(GameSession.Active("UIFairyland(Clone)/Fairyland/Info"));
            // The time comes after entering; the countdown ticks once a minute and shows it on its next tick.
            GameSession.Until(() => GameSession.Text("UIFairyland(Clone)/Fairyland/CountDown") == string.Format(DungeonSteps.Lang(30053), 0));
            // The frames up to that tick run unpaced; the heartbeat, whose replies take real time, rests meanwhile.
            GameSession.Run("push {\"gs2c_copy_left_time\": {\"time\": 600}}");
            GameSession.Until(() => GameGlobalData.instance.copyData.m_fairyTime == 600);
            WinMain.instance.EndSendHearttime();
            NetworkCheck.instance.CloseHeartbeat();
            NetworkCheck.instance.Clear();
            GameSession.Unpaced(61);
            NetworkCheck.instance.OpenHeartbeat();
            WinMain.instance.StartSendHearttime();
            Assert.Equal(string.Format(DungeonSteps.Lang(30053), 10), GameSession.Text("UIFairyland(Clone)/Fairyland/CountDown"));

            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIFairyland(Clone)/Fairyland/Leave\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            GameSession.Sent("c2gs_pre_leave_copy_map", from);
            DungeonSteps.LeaveToStartMap();
            Assert.Null(GameSession.Find("UIFairyland(Clone)"));
        }

        [Fact]
        public void PrivilegeDungeonsNeedTheMonthCard()
        {
            GameSession.EnterGame();
            // The month card is activity 3306, as in the activities' tests: ActivityManager builds one activity a
            // type, so a second month card would stop it building any.
            GameSession.Run(CopyCd.Replace("41001, \"remain_cnt\": 2", "41071, \"remain_cnt\": 1"),
                "push {\"gs2c_activity_data\": {\"data\": [{\"id\": 3306, \"name\": 941013, \"type\": 1, \"detail_type\": 18, \"order\": 1, \"always_show\": 1, \"content\": 941014, \"level\": 1, \"time\": 0, \"times\": \"\", \"reward\": \"\", \"details\": 0, \"mapId\": 0, \"args\": \"\"}]}}",
                "push {\"gs2c_variant_data_set\": {\"variant_type\": 2, \"variant_list\": [{\"index\": 10, \"value\": 1}]}}",
                "push {\"gs2c_time_card_info\": {\"time_card_infos\": [{\"type\": 101, \"left_day\": 0}]}}");
            GameSession.Until(() => SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard) != null
                && SingleInstance.SingleInstance<CopyMapManager>.instance.m_infos.Any(i => i.copy_id == 41071)
                && !((PointCardActivityDataBase)SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard)).isBuy);
            DungeonSteps.OpenActivity("PrerogativeCopy");
            GameSession.Until(() => GameSession.Active("UIPrerogativeCopy(Clone)/Info/Text"));
            Assert.Equal("Privilege Cave", GameSession.Text("UIPrerogativeCopy(Clone)/List/Template(Clone)/Name"));
            Assert.Equal("1", GameSession.Text("UIPrerogativeCopy(Clone)/Info/Count"));
            Assert.True(GameSession.Active("UIPrerogativeCopy(Clone)/Buy"));

            // Without the month card the entry is refused with a hint.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIPrerogativeCopy(Clone)/Enter\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Left"));
            Assert.Equal(DungeonSteps.Lang(952105), GameSession.Text("UICommonHint(Clone)/Text"));
            GameSession.Run("click \"UICommonHint(Clone)/Left\"", "frames 2");
            Assert.False(DungeonSteps.WasSent("c2gs_pre_enter_copy_map", from));
            GameSession.Run("click \"UIPrerogativeCopy(Clone)/Close\"");

            // With it, the entry goes out and the window closes.
            GameSession.Run("push {\"gs2c_time_card_info\": {\"time_card_infos\": [{\"type\": 101, \"left_day\": 30}]}}");
            GameSession.Until(() => ((PointCardActivityDataBase)SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard)).isBuy);
            DungeonSteps.OpenActivity("PrerogativeCopy");
            GameSession.Until(() => GameSession.Active("UIPrerogativeCopy(Clone)/Enter"));
            Assert.False(GameSession.Active("UIPrerogativeCopy(Clone)/Buy"));
            GameSession.Run("click \"UIPrerogativeCopy(Clone)/Enter\"");
            c2gs_pre_enter_copy_map enter = DungeonSteps.Sent<c2gs_pre_enter_copy_map>("c2gs_pre_enter_copy_map", from);
            Assert.Equal(41071, enter.copy_id);
            Assert.Equal(1, enter.enter_type);
            GameSession.Until(() => !GameSession.Active("UIPrerogativeCopy(Clone)"));
            GameSession.Run("push {\"gs2c_time_card_info\": {\"time_card_infos\": [{\"type\": 101, \"left_day\": 0}]}}");
        }
    }
}
