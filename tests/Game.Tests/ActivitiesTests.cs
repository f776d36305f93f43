/*
 * Drives the game client through its activity screens from the main screen, pushing server
 * messages and checking both the widgets and the requests the client logs. Each test first calls
 * EnterWithActivities, which enters the game and has ActivityData.Push send one fixed set of
 * activities, prizes, timers and player variables. The test then clicks or pushes a step at a
 * time. Around each action it records GameSession.Server.Log.Count, so GameSession.Sent can pick
 * out the request that action caused. The helpers below turn anonymous objects into the JSON push
 * command, pair up player-variable indexes and values, and find list clones that share a name by
 * their label text.
 */
using System;
using System.Linq;
using System.Text.Json;
using ProtoNetWorkMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// From the main screen: the reward hall and the offline experience, the daily goals and liveness,
    /// the timed daily events, the sign-in, the seven-day login awards and the one-pay offer, the score turntable,
    /// the treasure hunt and its exchange, the ranking activities. The activities come
    /// from the server as the game gets them: gs2c_activity_prize and gs2c_activity_data fill the tables, the world
    /// variable of the server's opening time builds them, gs2c_active_info opens them, player variables set their
    /// states.
    /// </summary>
    public class ActivitiesTests
    {
        /// <summary>
        /// ActivityData sets two login days, so prize 3301 (1 day) is claimable and prize 3302 (3
        /// days) is not yet reached; the claim is addressed as activity 3301, position 1 in its
        /// reward list.
        /// </summary>
        [Fact]
        public void RewardHallClaimsALoginGiftAndShowsItClaimed()
        {
            EnterWithActivities();
            OpenRewardHall();
            Assert.Equal("Login gift", GameSession.Text("UIRewardActivity(Clone)/List/Grid/Button/Label"));
            string first = "UIRewardActivity(Clone)/Activity/RewardUsual/Prizes/Grid/Prize";
            Assert.Equal("Log in 1 days", GameSession.Text(first + "/Condition"));
            Assert.Equal("Claim", GameSession.Text(first + "/Receive/Label"));

            // The log position is read before the click, so Sent can only match a request logged
            // after it.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + first + "/Receive\"");
            c2gs_get_active_award sent = (c2gs_get_active_award)GameSession.Sent("c2gs_get_active_award", from).Message;
            Assert.Equal(3301, sent.id);
            Assert.Equal(1, sent.order);

            Push("gs2c_get_active_award", new { ret_code = 0, id = 3301, order = 1 });
            // The claimed prize sorts after the one not reached yet.
            GameSession.Until(() => GameSession.Find(first).transform.parent.GetChild(1).Find("Received").gameObject.activeSelf);
            Assert.Equal("Log in 1 days", GameSession.Find(first).transform.parent.GetChild(1).Find("Condition").GetComponent<UILabel>().text);
            Assert.Equal("Log in 3 days", GameSession.Text(first + "/Condition"));
            Assert.Equal("Not reached", GameSession.Text(first + "/Receive/Label"));
            CloseRewardHall();
        }

        /// <summary>
        /// At entry there are two login days: prize 1 (1 day) is Can and prize 2 (3 days) is Not,
        /// and the main screen's login gift button is up.
        /// </summary>
        [Fact]
        public void PrizeStatesFollowTheServersCountsAndBits()
        {
            EnterWithActivities();
            LoginGiftActivityData gift = (LoginGiftActivityData)ActivityManager.instance.GetActivity(3301);
            Assert.Equal(ActivityPrizeState_Type.Can, gift.GetActivityPrizeData(1).prizeState);
            Assert.Equal(ActivityPrizeState_Type.Not, gift.GetActivityPrizeData(2).prizeState);
            Assert.True(GameSession.Active("TopRightButtons/Times/LoginGift"));

            // Login days reach the second prize; the claimed bits (bit N for prize N) mark the first one claimed.
            PushPlayerVariables(61, 3, 62, 2);
            GameSession.Until(() => gift.GetActivityPrizeData(1).prizeState == ActivityPrizeState_Type.Yet);
            Assert.Equal(ActivityPrizeState_Type.Can, gift.GetActivityPrizeData(2).prizeState);
            Assert.False(GameSession.Active("TopRightButtons/Times/LoginGift"));
            // From the start (30 s on line) the online button counts down to its first prize at 60 s.
            Assert.True(GameSession.Active("TopRightButtons/Times/Online"));
            // The range 20 to 30 seconds leaves room for the seconds that pass between the push of
            // 30 s online at entry and this read.
            Assert.Matches("^0m (2[0-9]|30)s left$", GameSession.Text("TopRightButtons/Times/Online/Time"));
            Assert.False(GameSession.Active("TopRightButtons/Times/Online/State"));
            // A minute on line makes the online prize claimable, which the main screen's button tells.
            PushPlayerVariables(51, 60, 52, 0);
            GameSession.Until(() => GameSession.Text("TopRightButtons/Times/Online/Time") == Helpers.Language(80036));
            Assert.True(GameSession.Active("TopRightButtons/Times/Online/State"));

            // A failed claim leaves the prize as it was and gives the button back.
            OpenRewardHall();
            // Activity 3305 is the growth fund; its only prize, 3341, needs condition 1, and
            // variable 83 set to 1 at entry marks the fund bought.
            ClickListButton("UIRewardActivity(Clone)/List/Grid", "Growth fund");
            string prize = "UIRewardActivity(Clone)/Activity/GrowthFund/Prizes/Grid/Prize";
            GameSession.Until(() => GameSession.Active(prize + "/Receive"));
            GameSession.Run("click \"" + prize + "/Receive\"");
            // The button is disabled as soon as the claim is sent, before any reply; the failing
            // ret_code 3 has to enable it again.
            Assert.False(GameSession.Find(prize + "/Receive").GetComponent<UIButton>().isEnabled);
            Push("gs2c_get_active_award", new { ret_code = 3, id = 3305, order = 1 });
            GameSession.Until(() => GameSession.Find(prize + "/Receive").GetComponent<UIButton>().isEnabled);
            Assert.Equal("Claim", GameSession.Text(prize + "/Receive/Label"));
            CloseRewardHall();
        }

        [Fact]
        public void GiftCodeMustHaveSixteenCharactersAndMonthCardClaimsItsGold()
        {
            EnterWithActivities();
            OpenRewardHall();
            ClickListButton("UIRewardActivity(Clone)/List/Grid", "Gift code");
            string panel = "UIRewardActivity(Clone)/Activity/CDKey";
            GameSession.Until(() => GameSession.Active(panel + "/Exchange"));

            // This one log position covers both attempts, so the count of exactly one
            // c2gs_cdk_code shows that the five-character code sent nothing.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("type \"" + panel + "/Input\" SHORT", "click \"" + panel + "/Exchange\"", "frames 2");
            Assert.True(MessageShown("The code must be 16 characters long"));
            GameSession.Run("type \"" + panel + "/Input\" ABCD1234EFGH5678", "click \"" + panel + "/Exchange\"");
            c2gs_cdk_code code = (c2gs_cdk_code)GameSession.Sent("c2gs_cdk_code", from).Message;
            Assert.Equal("ABCD1234EFGH5678", code.id);
            Assert.Equal(0, code.type);
            Assert.Equal(1, GameSession.Server.Log.Skip(from).Count(e => e.Name == "c2gs_cdk_code"));

            // The month card bought (30 days left) claims its daily gold; the server's card bits mark it claimed.
            ClickListButton("UIRewardActivity(Clone)/List/Grid", "Month card");
            string left = "UIRewardActivity(Clone)/Activity/PointCard/MonthCard/Left";
            GameSession.Until(() => GameSession.Text(left + "/Days") == "30 days left");
            Assert.Equal("Claim today", GameSession.Text(left + "/Button/Label"));
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + left + "/Button\"");
            // Type 101 is the card type pushed in gs2c_time_card_info at entry, with 30 days left.
            Assert.Equal(101, ((c2gs_get_time_card_daily_gold)GameSession.Sent("c2gs_get_time_card_daily_gold", from).Message).type);
            // Variable 70 was 1 at entry; the value 3 keeps that bit and adds bit 1.
            PushPlayerVariables(70, 3);
            GameSession.Until(() => GameSession.Text(left + "/Button/Label") == Helpers.Language(70131));
            Assert.False(GameSession.Find(left + "/Button").GetComponent<UIButton>().isEnabled);
            // The card's help button tells what it gives.
            GameSession.Run("click \"UIRewardActivity(Clone)/Activity/PointCard/MonthCard/BuyTips\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Text") && GameSession.Text("UICommonHint(Clone)/Text") == Helpers.Language(902121));
            GameSession.Run("click \"UICommonHint(Clone)/Center\"");
            GameSession.Until(() => !GameSession.Active("UICommonHint(Clone)"));
            CloseRewardHall();
        }

        [Fact]
        public void OfflineExperienceChecksTheGoldAndClaims()
        {
            EnterWithActivities();
            // 7260 seconds is 2 × 3600 + 60, which the window shows as 2 hours 1 minute.
            Push("gs2c_offline_exp", new { offline_time = 7260, offline_exp = 5000, items = new[] { new { item_data_id = 50000000, num = 3 } } });
            GameSession.Until(() => SingleInstance.SingleInstance<OfflineRewardManager>.instance.offlineExp == 5000);
            // EnterGame.AfterOnEnter opens the window this way when the player enters with offline experience.
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIOfflineReward>(PanelShowStyle.Nomal);
            GameSession.Until(() => GameSession.Active("UIOfflineReward(Clone)/Double"));
            Assert.Equal("Offline for 2h 1m", GameSession.Text("UIOfflineReward(Clone)/Time"));
            Assert.Equal("5000 experience", GameSession.Text("UIOfflineReward(Clone)/Exp"));

            // Five-fold costs more gold than the player has: a hint, nothing sent.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIOfflineReward(Clone)/FiveTime\"");
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Text"));
            Assert.Equal(Helpers.Language(100016), GameSession.Text("UICommonHint(Clone)/Text"));
            // Left is the cancel choice of the hint; the window stays open for the double claim.
            GameSession.Run("click \"UICommonHint(Clone)/Left\"");
            GameSession.Until(() => !GameSession.Active("UICommonHint(Clone)"));

            GameSession.Run("click \"UIOfflineReward(Clone)/Double\"");
            Assert.Equal((int)Offline_Type.Double, ((c2gs_get_offline_exp)GameSession.Sent("c2gs_get_offline_exp", from).Message).type);
            Assert.Equal(1, GameSession.Server.Log.Skip(from).Count(e => e.Name == "c2gs_get_offline_exp"));
            // An empty reply is enough to close the window.
            Push("gs2c_get_offline_exp", new { });
            GameSession.Until(() => !GameSession.Active("UIOfflineReward(Clone)"));
        }

        [Fact]
        public void DailyGoalsShowProgressAndClaimALivenessBox()
        {
            EnterWithActivities();
            // Goal 1 is done twice and goal 2 once; goal 1's target of five gives 2/5, and goal 2
            // shows as done.
            Push("gs2c_all_daily_goal_info", new { goal_infos = new[] { new { goal_id = 1, done_cnt = 2 }, new { goal_id = 2, done_cnt = 1 } } });
            // Variable 68 is the liveness, 20, which reaches the first box but not the second;
            // variable 69, 0, has no box claimed.
            PushPlayerVariables(68, 20, 69, 0);
            OpenActivityList("Daily");
            // The list fills again when the pushed goals arrive (Ref_DailyList); unfinished goals first.
            GameSession.Until(() => GameSession.Active("UIDaily(Clone)/Liveness/Boxes/Box") && GameSession.Text("UIDaily(Clone)/List/Node/Count") == "2/5");
            Assert.Equal("Kill 5 monsters", GameSession.Text("UIDaily(Clone)/List/Node/Name"));
            Assert.Equal("Done", GameSession.Text("UIDaily(Clone)/List/Node(Clone)/State"));
            Assert.Equal("Liveness 20", GameSession.Text("UIDaily(Clone)/Liveness/Number"));
            Assert.True(GameSession.Active("UIDaily(Clone)/Liveness/Boxes/Box/Ready"));
            Assert.False(GameSession.Active("UIDaily(Clone)/Liveness/Boxes/Box(Clone)/Ready"));

            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIDaily(Clone)/Liveness/Boxes/Box\"");
            Assert.Equal(1, ((c2gs_get_liveness_award)GameSession.Sent("c2gs_get_liveness_award", from).Message).liveness_id);
            // The value 2 sets bit 1, which the test then reads as the first box taken.
            PushPlayerVariables(69, 2);
            Push("gs2c_get_liveness_award", new { liveness_id = 1, ret_code = 0 });
            GameSession.Until(() => GameSession.Active("UIDaily(Clone)/Liveness/Boxes/Box/Got"));
            Assert.False(GameSession.Active("UIDaily(Clone)/Liveness/Boxes/Box/Ready"));
            // The reply marks the box; the goals keep their counts.
            GameSession.Until(() => DailyManager.instance.m_livenessList[1].m_bDone);
            Assert.Equal("2/5", GameSession.Text("UIDaily(Clone)/List/Node/Count"));
            // The box also shows its item's tip.
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGoodsTips>(PanelShowStyle.Nomal);
            GameSession.Run("click \"UIDaily(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UIDaily(Clone)"));
        }

        [Fact]
        public void DailyEventChecksTheLevelThenAsksToEnterTheEventMap()
        {
            // Activity 3501 is open from a day ago for thirty days, so the event button shows the
            // open text.
            EnterWithActivities();
            // The main screen's event button tells that an event is open.
            GameSession.Until(() => GameSession.Active("TopRightButtons/Times/ActivityTime") && GameSession.Text("TopRightButtons/Times/ActivityTime/Time") == Helpers.Language(10066));
            OpenActivityList("LimitTime");
            string panel = "UIDailyActivity(Clone)/Activity/DailyNormal";
            // The list selects its first event a few frames after opening (the panel keeps its last texts until then).
            GameSession.Until(() => GameSession.Active(panel) && GameSession.Text(panel + "/Level") == "Level 1");
            Assert.Equal("Exorcise demons", GameSession.Text("UIDailyActivity(Clone)/List/Grid/Button/Label"));
            Assert.True(GameSession.Active(panel + "/Countdown/Content"));
            // Both events give prize 3501, five potions.
            Assert.Equal("5", GameSession.Text(panel + "/Props/Prop/Number"));

            int from = GameSession.Server.Log.Count;
            // The second event needs level 50, so its Go button only shows a message; the one
            // request counted later comes from the level-1 event.
            ClickListButton("UIDailyActivity(Clone)/List/Grid", "Brave trials");
            GameSession.Until(() => GameSession.Text(panel + "/Level") == "Level 50");
            GameSession.Run("click \"" + panel + "/Go\"", "frames 2");
            Assert.True(MessageShown("Needs level 50"));

            ClickListButton("UIDailyActivity(Clone)/List/Grid", "Exorcise demons");
            GameSession.Until(() => GameSession.Text(panel + "/Level") == "Level 1");
            GameSession.Run("click \"" + panel + "/Go\"");
            // 3501 is the id of the first event, not of its map; the reply then names map 3511.
            Assert.Equal(3501, ((c2gs_pre_enter_map_activity)GameSession.Sent("c2gs_pre_enter_map_activity", from).Message).activity_id);
            Assert.Equal(1, GameSession.Server.Log.Skip(from).Count(e => e.Name == "c2gs_pre_enter_map_activity"));

            GameSession.Run("click \"UIDailyActivity(Clone)/Exit\"");
            GameSession.Until(() => !GameSession.Active("UIDailyActivity(Clone)"));

            // The event map (type 12) shows the event's goal panel with the server's count; its Leave asks first.
            from = GameSession.Server.Log.Count;
            Push("gs2c_pre_enter_map_activity", new { map_data_id = 3511, x = 5000000, y = 5000000, z = 0 });
            DungeonSteps.EnterMap("c2gs_enter_map_activity", 3511, from);
            Push("gs2c_exp_coin_map", new { type = 1, value = 4 });
            GameSession.Until(() => GameSession.Text("Mission_Party/Target/ExorciseDemons/Prop/Number") == "4");
            GameSession.Run("click \"Mission_Party/Target/Leave\"");
            GameSession.Until(() => GameSession.Text("UICommonHint(Clone)/Text") == "Leave the exorcism event?");
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            GameSession.Sent("c2gs_pre_leave_copy_map", from);
            DungeonSteps.LeaveToStartMap();
        }

        [Fact]
        public void SignInSignsTodayAndCountsIt()
        {
            EnterWithActivities();
            // Day 1 signed (bit 1), today is day 2.
            PushPlayerVariables(53, 2, 54, 2);
            OpenActivityList("SignIn");
            GameSession.Until(() => GameSession.Active("UISignIn(Clone)/SignIn"));
            Assert.Equal("1/28", GameSession.Text("UISignIn(Clone)/Days/Count"));
            Assert.True(GameSession.Active("UISignIn(Clone)/Days/Day1/Signed"));
            Assert.Equal("2", GameSession.Text("UISignIn(Clone)/Days/Day2/Number"));

            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UISignIn(Clone)/SignIn\"");
            // The order sent is today's day, 2, taken from variable 53.
            Assert.Equal(2, ((c2gs_get_sign_in_award)GameSession.Sent("c2gs_get_sign_in_award", from).Message).order);
            Push("gs2c_get_sign_in_award", new { ret_code = 0, order = 2 });
            GameSession.Until(() => GameSession.Active("UISignIn(Clone)/Days/Day2/Signed"));
            Assert.Equal("2/28", GameSession.Text("UISignIn(Clone)/Days/Count"));
            Assert.False(GameSession.Active("UISignIn(Clone)/SignIn"));
            GameSession.Run("click \"UISignIn(Clone)/Exit\"");
            GameSession.Until(() => !GameSession.Active("UISignIn(Clone)"));
        }

        [Fact]
        public void HighAwardsClaimTodayAndOnePayClaimsOncePaid()
        {
            EnterWithActivities();
            // Day 2 of the seven; day 1 claimed (bit 0).
            PushPlayerVariables(78, 2, 46, 1, 77, 0);
            GameSession.Until(() => GameSession.Active("TopRightButtons/Back/Grid/HighAwards"));
            GameSession.Run("click \"TopRightButtons/Back/Grid/HighAwards\"");
            GameSession.Until(() => GameSession.Active("UIHighAwards(Clone)/Daily"));
            Assert.Equal("Claimed 1 days", GameSession.Text("UIHighAwards(Clone)/Day"));
            // Activity 38's prizes 3601 to 3608 give 1 to 8 potions in order, so day 2 shows prize
            // 3602's two.
            Assert.Equal("2", GameSession.Text("UIHighAwards(Clone)/Awards/Prop/Number"));
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIHighAwards(Clone)/Daily\"");
            c2gs_get_active_award award = (c2gs_get_active_award)GameSession.Sent("c2gs_get_active_award", from).Message;
            Assert.Equal(38, award.id);
            Assert.Equal(2, award.order);
            Push("gs2c_get_active_award", new { ret_code = 0, id = 38, order = 2 });
            // The value 3 adds bit 1 to the earlier 1, so two days count as claimed and the next
            // prize shown is 3603, with three potions.
            PushPlayerVariables(46, 3);
            GameSession.Until(() => GameSession.Text("UIHighAwards(Clone)/Day") == "Claimed 2 days");
            Assert.Equal("3", GameSession.Text("UIHighAwards(Clone)/Awards/Prop/Number"));
            GameSession.Run("click \"UIHighAwards(Clone)/Exit\"");

            // Not paid: the button asks how to pay; paid: it claims activity 37's award.
            GameSession.Run("click \"TopRightButtons/Back/Grid/OnePay\"");
            GameSession.Until(() => GameSession.Text("UIOnePay(Clone)/Jump/Label") == Helpers.Language(70339));
            // Activity 37's only prize, 3610, gives ten potions and ten mana potions; the second
            // item shows 10.
            Assert.Equal("10", GameSession.Text("UIOnePay(Clone)/Awards/Prop2/Number"));
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIOnePay(Clone)/Jump\"");
            GameSession.Sent("c2gs_pay_type", from);
            PushPlayerVariables(77, 1);
            // After variable 77 turns 1 (paid), the window is closed and opened again, and the
            // label is checked on the new one.
            GameSession.Run("seconds 0.5", "click \"UIOnePay(Clone)/Close\"", "frames 2", "click \"TopRightButtons/Back/Grid/OnePay\"");
            GameSession.Until(() => GameSession.Text("UIOnePay(Clone)/Jump/Label") == Helpers.Language(80034));
            GameSession.Run("click \"UIOnePay(Clone)/Jump\"");
            // From was last taken before the pay click, after the day-2 claim, so the first award
            // request after it is the one-pay claim of activity 37.
            award = (c2gs_get_active_award)GameSession.Sent("c2gs_get_active_award", from).Message;
            Assert.Equal(37, award.id);
            Assert.Equal(1, award.order);
            GameSession.Run("click \"UIOnePay(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UIOnePay(Clone)"));
            // Claimed: the button goes.
            PushPlayerVariables(77, 2);
            GameSession.Until(() => !GameSession.Active("TopRightButtons/Back/Grid/OnePay"));

            // Variable 76 (the service account's gift) shows the follow button; its dialog shows GiftDef row 5's rewards.
            PushPlayerVariables(76, 1);
            GameSession.Until(() => GameSession.Active("TopRightButtons/Back/Grid/WeChat"));
            GameSession.Run("click \"TopRightButtons/Back/Grid/WeChat\"");
            GameSession.Until(() => GameSession.Text("UIFollowWeChat(Clone)/Rewards/Prop/Number") == "5");
            GameSession.Run("click \"UIFollowWeChat(Clone)/Exit\"");
            GameSession.Until(() => !GameSession.Active("UIFollowWeChat(Clone)"));
            PushPlayerVariables(76, 0);

            // The rating button shows once the server answers its query with result 0 (not rated); rating sends type 2,
            // and once the reward is taken (result 2) the dialog and the button go.
            Push("gs2c_return_comment_link", new { result = 0, linkStr = "http://localhost/rate" });
            GameSession.Until(() => GameSession.Active("TopRightButtons/Times/Comment"));
            GameSession.Run("click \"TopRightButtons/Times/Comment\"");
            GameSession.Until(() => GameSession.Text("UIComment(Clone)/Button/Label") == Helpers.Language(920531));
            // Its reward is GlobalVariableDef's m_commentAward: five small HP potions.
            GameSession.Until(() => GameSession.Text("UIComment(Clone)/Rewards/Prop/Number") == "5");
            Assert.Equal("icon_hp_potion", GameSession.Find("UIComment(Clone)/Rewards/Prop/Icon").GetComponent<UISprite>().spriteName);
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIComment(Clone)/Button\"");
            Assert.Equal(2, ((c2gs_query_or_set_comment)GameSession.Sent("c2gs_query_or_set_comment", from).Message).type);
            Push("gs2c_return_comment_link", new { result = 2 });
            GameSession.Until(() => !GameSession.Active("UIComment(Clone)") && !GameSession.Active("TopRightButtons/Times/Comment"));
        }

        [Fact]
        public void RankingActivityAsksForItsWinnersAndShowsThem()
        {
            EnterWithActivities();
            OpenRewardHall();
            GameSession.Run("click \"UIRewardActivity(Clone)/Tabs/Ranking\"");
            // The position is read after the click already sent its request, so stepping back one
            // entry keeps that request in range; this only works if it was the last entry logged.
            int from = GameSession.Server.Log.Count - 1;
            Assert.Equal(3901, ((c2gs_rank_reward_info)GameSession.Sent("c2gs_rank_reward_info", from).Message).id);
            // In the reward list, state 2 shows as received and state 1 as claimable.
            Push("gs2c_rank_reward_info", new { id = 3901, reward_list = new[] { new { index = 1, name = "Alpha", state = 2 }, new { index = 2, name = "Beta", state = 1 } } });
            string first = "UIRewardActivity(Clone)/Activity/Ranking/Prizes/Grid/Prize";
            GameSession.Until(() => GameSession.Active(first + "/Des") && GameSession.Text(first + "/Des") == "Alpha");
            Assert.True(GameSession.Active(first + "/Received"));
            Transform second = GameSession.Find(first).transform.parent.GetChild(1);
            Assert.Equal("Winner: Beta", second.Find("Des").GetComponent<UILabel>().text);
            Assert.Equal("Claim", second.Find("Receive/Label").GetComponent<UILabel>().text);
            CloseRewardHall();
        }

        [Fact]
        public void ScoreTurntableSpinsFreeThenAsksForGold()
        {
            EnterWithActivities();
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"TopRightButtons/Back/Grid/Score\"");
            GameSession.Sent("c2gs_score_open", from);
            // Four wheels with ids and types 1 to 4; only type 3 has use_time 1, so it counts as
            // spun today and the others are unspun.
            var wheels = Enumerable.Range(1, 4).Select(t => new { id = t, type = t, score = 0, value = 0, use_time = t == 3 ? 1 : 0 }).ToArray();
            Push("gs2c_score_open", new { yesterday_score = 100, info = wheels });
            string vip = "UIIntegral_turntable(Clone)/Turntable/Vip";
            GameSession.Until(() => GameSession.Text(vip + "/Button/Label") == "Free spin");
            Assert.Equal("20 gold a spin", GameSession.Text("UIIntegral_turntable(Clone)/Turntable/Pay/Button/Label"));
            Assert.Equal("5", GameSession.Text(vip + "/Wheel/Score5"));
            // Unspun wheels put the red dot on the main screen's button.
            Assert.True(GameSession.Find("TopRightButtons/Back/Grid/Score/Reminder").activeSelf);

            // A wheel already spun today asks before spending gold; cancelling sends nothing.
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UIIntegral_turntable(Clone)/Turntable/Pay/Button\"");
            GameSession.Until(() => GameSession.Text("UICommonHint(Clone)/Text") == "Spin again for 20 gold?");
            GameSession.Run("click \"UICommonHint(Clone)/Left\"");
            GameSession.Until(() => !GameSession.Active("UICommonHint(Clone)"));

            GameSession.Run("click \"" + vip + "/Button\"");
            Assert.Equal(1, ((c2gs_score_rotate)GameSession.Sent("c2gs_score_rotate", from).Message).type);
            Assert.Equal(1, GameSession.Server.Log.Skip(from).Count(e => e.Name == "c2gs_score_rotate"));
            // The reply's value of 3 is the point count the message reports after the wheel stops.
            Push("gs2c_score_rotate", new { type = 1, value = 3, use_time = 1, cost = 0 });
            // The wheel turns five seconds, then tells the points won.
            GameSession.Until(() => MessageShown("You got 3 points"), 15);
            Assert.Equal("20 gold a spin", GameSession.Text(vip + "/Button/Label"));
            // The window slides up out of sight; its pages are hidden.
            GameSession.Run("click \"UIIntegral_turntable(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UIIntegral_turntable(Clone)/Turntable"));
        }

        [Fact]
        public void TreasureHuntHuntsAndExchangesOnlyWithEnoughScore()
        {
            EnterWithActivities();
            GameSession.Until(() => GameSession.Active("TopRightButtons/Back/Grid/TreasureHunt"));
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"TopRightButtons/Back/Grid/TreasureHunt\"");
            GameSession.Sent("c2gs_treasure_hunt_init", from);
            Push("gs2c_treasure_hunt_init", new
            {
                player_score = 30,
                items = new[] { new { item_data_id = 50000000, cnt = 2 }, new { item_data_id = 50010001, cnt = 1 } },
                pay_item = new { hunt_pay_item_id = 50010001, hunt_pay_item_num = 1 },
                hunt_type = new[] { new { hunt_num = 1, hunt_cost = 10 }, new { hunt_num = 10, hunt_cost = 90 }, new { hunt_num = 50, hunt_cost = 400 } },
            });
            string treasure = "UITreasureHunt(Clone)/Treasure";
            GameSession.Until(() => GameSession.Active(treasure + "/Once") && GameSession.Text(treasure + "/Score") == "30");
            Assert.Equal("Hunt 10 times", GameSession.Text(treasure + "/Ten/Label"));
            Assert.Equal("2", GameSession.Text(treasure + "/Pool/Prop1/Number"));
            GameSession.Run("click \"" + treasure + "/Once\"");
            // The type sent is the first entry's hunt_num, 1; the later init shows it follows the
            // entry, not a fixed count.
            Assert.Equal(1, ((c2gs_treasure_hunt_start)GameSession.Sent("c2gs_treasure_hunt_start", from).Message).type);

            // The depot shows the hunted items by their slots; a tap takes one to the bag, Take all the rest.
            Push("gs2c_treasure_hunt_depot_init", new { items = new[] { new { item_id = 50010001, item_num = 2, item_binding = 0, item_index = 1 } } });
            GameSession.Run("click \"" + treasure + "/Depot\"");
            GameSession.Until(() => GameSession.Text("UITreasureHunt(Clone)/Bag/Table/Cell2/Number") == "2");
            GameSession.Run("click \"UITreasureHunt(Clone)/Bag/Table/Cell2\"");
            Assert.Equal(1, ((c2gs_treasurehunthouse_to_bag)GameSession.Sent("c2gs_treasurehunthouse_to_bag", from).Message).index);
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UITreasureHunt(Clone)/Bag/TakeAll\"", "click \"UITreasureHunt(Clone)/Bag/Back\"");
            Assert.Equal(1, ((c2gs_treasurehunthouse_to_bag)GameSession.Sent("c2gs_treasurehunthouse_to_bag", from).Message).type);

            GameSession.Run("click \"" + treasure + "/Redeem\"");
            Assert.Equal(1, ((c2gs_treasure_exchange_init)GameSession.Sent("c2gs_treasure_exchange_init", from).Message).type);
            Push("gs2c_treasure_exchange_init", new { exchange_infos = new[]
            {
                new { exchange_id = 7, exchange_item_id = 50000000, exchange_item_num = 1, cost_score = 20 },
                new { exchange_id = 8, exchange_item_id = 50010001, exchange_item_num = 1, cost_score = 50 },
            } });
            string redeem = "UITreasureHunt(Clone)/Redeem/List";
            GameSession.Until(() => GameSession.Active(redeem + "/Item(Clone)"));
            // The list shows the server's last entry first.
            Assert.Equal("50 score", GameSession.Text(redeem + "/Item/Costs"));
            Assert.Equal("20 score", GameSession.Text(redeem + "/Item(Clone)/Costs"));

            // The row's icon shows the item's tips.
            GameSession.Run("click \"" + redeem + "/Item/Icon\"");
            GameSession.Until(() => GameSession.Active("UIGoodsTips(Clone)"));
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGoodsTips>(PanelShowStyle.Nomal);

            // Not enough score: a hint, nothing sent.
            GameSession.Run("click \"" + redeem + "/Item/Exchange\"");
            GameSession.Until(() => GameSession.Text("UICommonHint(Clone)/Text") == "Not enough score. Hunt for more?");
            GameSession.Run("click \"UICommonHint(Clone)/Left\"");
            GameSession.Until(() => !GameSession.Active("UICommonHint(Clone)"));
            GameSession.Run("click \"" + redeem + "/Item(Clone)/Exchange\"");
            Assert.Equal(7, ((c2gs_treasure_exchange)GameSession.Sent("c2gs_treasure_exchange", from).Message).exchange_id);
            Assert.Equal(1, GameSession.Server.Log.Skip(from).Count(e => e.Name == "c2gs_treasure_exchange"));
            // The new score of 10 is 30 less entry 7's cost of 20.
            Push("gs2c_treasure_exchange", new { ret_code = 1, score = 10 });
            GameSession.Until(() => MessageShown("Exchange done."));
            // The quick recharge closes the window and asks for the recharge offers.
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"UITreasureHunt(Clone)/Redeem/Back\"", "click \"" + treasure + "/Recharge\"");
            GameSession.Sent("c2gs_get_pay_list", from);
            GameSession.Until(() => !GameSession.Active("UITreasureHunt(Clone)"));

            // A later init's counts and prices replace the first ones.
            GameSession.Run("click \"TopRightButtons/Back/Grid/TreasureHunt\"");
            Push("gs2c_treasure_hunt_init", new
            {
                player_score = 10,
                items = new[] { new { item_data_id = 50000000, cnt = 2 } },
                pay_item = new { hunt_pay_item_id = 50010001, hunt_pay_item_num = 1 },
                hunt_type = new[] { new { hunt_num = 1, hunt_cost = 20 }, new { hunt_num = 5, hunt_cost = 95 }, new { hunt_num = 20, hunt_cost = 380 } },
            });
            GameSession.Until(() => GameSession.Text(treasure + "/Ten/Label") == "Hunt 5 times");
            Assert.Equal("95 gold", GameSession.Text(treasure + "/Ten/Cost"));
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + treasure + "/Ten\"");
            Assert.Equal(5, ((c2gs_treasure_hunt_start)GameSession.Sent("c2gs_treasure_hunt_start", from).Message).type);
            GameSession.Run("click \"UITreasureHunt(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UITreasureHunt(Clone)"));
        }

        [Fact]
        public void RechargeRankingListsTheServersRanksInOrder()
        {
            EnterWithActivities();
            // Rank 2 is sent first; the window lists by rank, putting Alpha first.
            Push("gs2c_pay_rank_info", new { infos = new[]
            {
                new { rank = 2, name = "Beta", career = 2, fight = 900, level = 20, totalAmount = 3000 },
                new { rank = 1, name = "Alpha", career = 1, fight = 1200, level = 25, totalAmount = 5000 },
            } });
            GameSession.Until(() => RechargeRankingManager.instance.m_rankingList.Count == 2 && GameSession.Active("TopRightButtons/Back/Grid/RechargeRanking"));
            GameSession.Run("click \"TopRightButtons/Back/Grid/RechargeRanking\"");
            string row = "UIRechargeRanking(Clone)/Ranking/Grid/Row";
            GameSession.Until(() => GameSession.Active(row) && GameSession.Text(row + "/Name") == "Alpha");
            Assert.Equal("Beta", GameSession.Find(row).transform.parent.GetChild(1).Find("Name").GetComponent<UILabel>().text);
            // The 1000 is the args of activity 3951, and its prize 3951 has condition 1, which
            // shows as Rank 1.
            Assert.Equal("Recharge at least 1000 to be ranked", GameSession.Text("UIRechargeRanking(Clone)/Condition"));
            Assert.Equal("Rank 1", GameSession.Text("UIRechargeRanking(Clone)/Prizes/Grid/Prize/Condition"));
            GameSession.Run("click \"UIRechargeRanking(Clone)/Back\"");
            GameSession.Until(() => !GameSession.Active("UIRechargeRanking(Clone)"));
        }

        // The main screen, with the activities of these tests sent again and rebuilt (their states start afresh).
        internal static void EnterWithActivities()
        {
            GameSession.EnterGame();
            // Null on the first entry; on later ones it is the object built the last time, so the
            // wait below cannot pass on stale state.
            ActivityDataBase before = ActivityManager.instance.GetActivity(3306);
            ActivityData.Push();
            // The last message sent buys the month card of the activities just built.
            GameSession.Until(() =>
            {
                PointCardActivityDataBase card = ActivityManager.instance.GetActivity(3306) as PointCardActivityDataBase;
                // Reference inequality with the earlier object shows that the push rebuilt the
                // activity; isBuy comes from the time card info, which ActivityData sends last.
                return card != null && card != before && card.isBuy;
            });
            GameSession.Run("frames 2");
        }

        /// <summary>
        /// Wraps the fields in a one-key object named after the message, so
        /// Push("gs2c_get_offline_exp", new { }) sends {"gs2c_get_offline_exp":{}}.
        /// </summary>
        internal static void Push(string name, object fields)
        {
            GameSession.Run("push " + JsonSerializer.Serialize(new System.Collections.Generic.Dictionary<string, object> { { name, fields } }));
        }

        /// <summary>
        /// Takes the arguments as index-value pairs, so (61, 3, 62, 2) becomes [{index 61, value
        /// 3}, {index 62, value 2}] in variant type 1; an odd last number is dropped by the integer
        /// halving.
        /// </summary>
        internal static void PushPlayerVariables(params int[] indexAndValue)
        {
            var list = Enumerable.Range(0, indexAndValue.Length / 2).Select(i => new { index = indexAndValue[2 * i], value = indexAndValue[2 * i + 1] }).ToArray();
            Push("gs2c_variant_data_set", new { variant_type = 1, variant_list = list });
        }

        // Clicks the clone of a list's button whose label shows the text (the clones share the template's name).
        internal static void ClickListButton(string gridPath, string text)
        {
            GameSession.Until(() => FindListButton(gridPath, text) != null);
            // The path-based click command cannot tell the same-named clones apart, so the message
            // goes straight to the object found.
            FindListButton(gridPath, text).SendMessage("OnClick");
            GameSession.Run("frames 2");
        }

        /// <summary>
        /// Returns the first active child whose Label child shows the text, or null when none does
        /// yet; ClickListButton polls it until one does.
        /// </summary>
        private static GameObject FindListButton(string gridPath, string text)
        {
            GameObject grid = GameSession.Find(gridPath);
            foreach (Transform child in grid.transform)
            {
                UILabel label = child.Find("Label") == null ? null : child.Find("Label").GetComponent<UILabel>();
                if (child.gameObject.activeInHierarchy && label != null && label.text == text)
                {
                    return child.gameObject;
                }
            }
            return null;
        }

        // Clicks a button of the main screen's activity list, unfolding the list first when it is folded.
        internal static void OpenActivityList(string button)
        {
            // If the button is already visible it is clicked at once; otherwise the Activity
            // toggle on the main screen is clicked first to unfold the list.
            if (!GameSession.Active("TopRightButtons/Activities/Grid/" + button))
            {
                GameSession.Run("click \"TopRightButtons/Back/Grid/Activity\"", "frames 2");
            }
            GameSession.Run("click \"TopRightButtons/Activities/Grid/" + button + "\"");
        }

        // Whether one of the message rows shows the text.
        internal static bool MessageShown(string text)
        {
            // The message window has three rows, and a row counts only while it is active.
            return new[] { "Tip1", "Tip2", "Tip3" }.Any(t => GameSession.Active("UIMessage(Clone)/News/" + t) && GameSession.Text("UIMessage(Clone)/News/" + t + "/Label") == text);
        }

        private static void OpenRewardHall()
        {
            GameSession.Run("click \"TopRightButtons/Back/Grid/RewardActivity\"");
            // The first prize's condition text is empty until the prizes are filled, so the wait
            // asks for a non-empty label, not just an open window.
            GameSession.Until(() => GameSession.Active("UIRewardActivity(Clone)/Activity/RewardUsual/Prizes/Grid/Prize/Condition")
                && GameSession.Text("UIRewardActivity(Clone)/Activity/RewardUsual/Prizes/Grid/Prize/Condition") != "");
        }

        private static void CloseRewardHall()
        {
            GameSession.Run("click \"UIRewardActivity(Clone)/Exit\"");
            GameSession.Until(() => !GameSession.Active("UIRewardActivity(Clone)"));
        }
    }

    /// <summary>
    /// The activities, prizes and states the server sends for these tests.
    /// </summary>
    internal static class ActivityData
    {
        private const int Potion = 50000000;
        private const int ManaPotion = 50010001;

        public static void Push()
        {
            // Unix seconds; the server time is sent in milliseconds, and the activity windows run
            // from one day ago to thirty days ahead.
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            int start = (int)(now - 86400);
            int end = (int)(now + 30 * 86400);
            ActivitiesTests.Push("gs2c_servertime", new { servertime = now * 1000 });
            // The activities' reward fields name these prize ids, separated by semicolons, for
            // example "3301;3302".
            var prizes = new object[]
            {
                Prize(3301, 1, "733101", Potion, 1), Prize(3302, 3, "733101", Potion, 2), Prize(3311, 1, "733102", Potion, 1),
                Prize(3321, 60, "733103,2", Potion, 1), Prize(3331, 100, "733104", Potion, 1), Prize(3341, 1, "733102", Potion, 1),
                new { id = 3351, condition = 0, condition_des = "733105", total_limit = 2, srcItems = new[] { Item(Potion, 1) },
                    awardItems = new[] { Item(ManaPotion, 1) } },
                Prize(3501, 0, "", Potion, 5),
                Prize(3901, 1, "740002", Potion, 10), Prize(3902, 10, "740003", Potion, 5), Prize(3951, 1, "740002", Potion, 10),
                Prize(3601, 1, "", Potion, 1), Prize(3602, 2, "", Potion, 2), Prize(3603, 3, "", Potion, 3), Prize(3604, 4, "", Potion, 4),
                Prize(3605, 5, "", Potion, 5), Prize(3606, 6, "", Potion, 6), Prize(3607, 7, "", Potion, 7), Prize(3608, 8, "", Potion, 8),
                new { id = 3610, condition = 0, condition_des = "", awardItems = new[] { Item(Potion, 10), Item(ManaPotion, 10) } },
                Prize(3710, 0, "", Potion, 3),
                Prize(3811, 10, "738113", Potion, 2), Prize(3812, 50, "738113", ManaPotion, 1), Prize(3821, 1, "740002", Potion, 5),
            };
            ActivitiesTests.Push("gs2c_activity_prize", new { prize = prizes });
            var activities = new object[]
            {
                Activity(3301, 733001, 1, 11, 1, "3301;3302"), Activity(3302, 733002, 1, 2, 2, "3311"),
                Activity(3303, 733003, 1, 4, 3, "3321"), Activity(3304, 733004, 1, 14, 4, "3331"),
                Activity(3305, 733005, 1, 36, 5, "3341", content: 733012, details: 733013),
                Activity(3306, 733006, 1, 18, 6, "", alwaysShow: 1), Activity(3307, 733007, 1, 28, 7, "3351"),
                Activity(3308, 733008, 1, 7, 8, "", alwaysShow: 1, details: 733014),
                Activity(3501, 735001, 3, 29, 1, "3501", content: 735004, details: 735004, time: 735003, level: 1, mapId: 1001),
                Activity(3502, 735002, 3, 30, 2, "3501", content: 735004, details: 735004, time: 735003, level: 50, mapId: 1001),
                Activity(3901, 740001, 5, 31, 1, "3901;3902"),
                Activity(3801, 738001, 0, 39, 1, "", content: 0, time: 0),
                Activity(3991, 739001, 0, 46, 1, "", content: 0, time: 0),
                Activity(3951, 740004, 0, 45, 1, "3951", args: "1000"),
                Activity(38, 736001, 0, 0, 1, "3601;3602;3603;3604;3605;3606;3607;3608", content: 0, time: 0),
                Activity(37, 736002, 0, 0, 1, "3610", content: 0, time: 0),
                Activity(3648, 736100, 0, 48, 1, "", content: 0, time: 0),
                Activity(3747, 737001, 0, 47, 1, "3710", content: 0, time: 737002),
                Activity(3840, 738110, 0, 40, 1, "", content: 738101), Activity(3841, 738111, 0, 41, 1, "3811;3812", content: 738102),
                Activity(3842, 738112, 0, 42, 1, "3821", content: 0), Activity(3813, 738110, 1, 13, 20, "", content: 738101),
                Activity(3508, 736900, 3, 8, 9, "", content: 736902, details: 736903, time: 735003, level: 1, mapId: 3581),
            };
            ActivitiesTests.Push("gs2c_activity_data", new { data = activities });
            // The server's opening time builds the activities; the shop's daily reset time is the high awards' next day.
            ActivitiesTests.Push("gs2c_variant_data_set", new { variant_type = 2, variant_list = new[] { new { index = 10, value = start }, new { index = 9, value = (int)now + 3600 } } });
            // Every activity sent above except 38 and 37; those two are driven by player variables
            // 78, 46 and 77.
            int[] open = { 3301, 3302, 3303, 3304, 3305, 3306, 3307, 3308, 3501, 3502, 3901, 3801, 3991, 3951, 3648, 3747, 3840, 3841, 3842, 3813, 3508 };
            ActivitiesTests.Push("gs2c_active_info", new { type = 1, ids = open.Select(id => new { id, start_time = start, end_time = end }).ToArray() });
            // Two login days, 30 s online, the growth fund bought; the month card bought with 30 days left.
            ActivitiesTests.PushPlayerVariables(61, 2, 51, 30, 83, 1, 70, 1);
            ActivitiesTests.Push("gs2c_time_card_info", new { time_card_infos = new[] { new { type = 101, left_day = 30 } } });
        }

        /// <summary>
        /// Every item is sent with item_bind 1.
        /// </summary>
        private static object Item(int id, int number)
        {
            return new { item_id = id, item_num = number, item_bind = 1 };
        }

        private static object Prize(int id, int condition, string description, int itemId, int number)
        {
            return new { id, condition, condition_des = description, awardItems = new[] { Item(itemId, number) } };
        }

        /// <summary>
        /// The tab argument goes out as type and detail as detail_type; times is always empty.
        /// </summary>
        private static object Activity(int id, int name, int tab, int detail, int order, string reward, int alwaysShow = 0,
            int content = 733011, int details = 0, int time = 733010, int level = 0, int mapId = 0, string args = "")
        {
            return new { id, name, type = tab, detail_type = detail, order, always_show = alwaysShow, content, level, time,
                times = "", reward, details, mapId, args };
        }
    }
}
