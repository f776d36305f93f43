/*
 * Drives the lottery window through a game session and checks both what it shows and what it sends
 * to the game server. Each test opens the window through OpenLottery and ends with CloseLottery.
 * OpenLottery enters the game with activities, pushes the round and waits for the main screen's
 * button. CloseLottery shuts the window and deletes it. Stakes are typed into inputs on the board,
 * checked in a Confirm panel and sent as one c2gs_bet_lottery. Server replies are pushed through
 * ActivitiesTests.Push, and the tests wait on label texts until the window has applied them.
 */
using System.Linq;
using ProtoNetWorkMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The lottery: the activity of type Lottery shows the main screen's Lottery button; the round comes
    /// with gs2c_init_only_period; bets are the gold typed in the items of the board (the least and most a bet may
    /// take are GlobalVariableDef m_shishicai_min_max, 10 and 1000; the player has 100 gold).
    /// </summary>
    public class LotteryTests
    {
        /// <summary>
        /// Root of every path the tests look up; the window is a clone of its prefab.
        /// </summary>
        private const string Panel = "UILottery(Clone)";
        /// <summary>
        /// The round pushed in gs2c_init_only_period; the window must show it, and every bet
        /// request and reply here carries it.
        /// </summary>
        private const long Round = 20261214001;

        [Fact]
        public void LotteryBetsOnTheBoardAndShowsTheSettledBets()
        {
            OpenLottery();
            Assert.Equal(Round.ToString(), GameSession.Text(Panel + "/Round/Number"));
            Assert.Equal("Sum big", GameSession.Text(Panel + "/Home/Whole/Bigs/L0"));
            // The 70 ball bets: 14 for each of the five balls (big, small, odd, even, then 0 to 9).
            Transform grid = GameSession.Find(Panel + "/Home/Grid").transform;
            Assert.Equal(70, grid.childCount);
            // Child 21 is the eighth item of the second ball (14 + 7): after big, small, odd and
            // even come the digits from 0, so it is the digit 3.
            Assert.Equal("3", grid.GetChild(14 + 7).Find("L1").GetComponent<UILabel>().text);

            int from = GameSession.Server.Log.Count;
            // Stakes 50 on the sum-big bet of the Whole section through a typed command, and 30 on
            // ball 2's digit 3 by setting that input's value directly.
            GameSession.Run("type \"" + Panel + "/Home/Whole/Bigs/Input\" 50");
            grid.GetChild(21).Find("Input").GetComponent<UIInput>().value = "30";
            GameSession.Run("click \"" + Panel + "/Home/Sure\"");
            GameSession.Until(() => GameSession.Active(Panel + "/Confirm/Sure"));
            // The confirm total adds both stakes: 50 + 30 = 80.
            Assert.Equal("Total gold: 80", GameSession.Text(Panel + "/Confirm/GoldCount"));
            Transform second = GameSession.Find(Panel + "/Confirm/List/Grid").transform.GetChild(1);
            Assert.Equal("Ball 2", second.Find("Ball").GetComponent<UILabel>().text);
            Assert.Equal("3", second.Find("L1").GetComponent<UILabel>().text);

            GameSession.Run("click \"" + Panel + "/Confirm/Sure\"");
            c2gs_bet_lottery bet = (c2gs_bet_lottery)GameSession.Sent("c2gs_bet_lottery", from).Message;
            Assert.Equal(Round, bet.period_number);
            // The sum-big bet goes as index 70, one past the grid's ball bets (0 to 69), and is
            // listed ahead of the ball bet.
            Assert.Equal(new[] { 70, 21 }, bet.bet_list.Select(b => b.index).ToArray());
            Assert.Equal(new[] { 50, 30 }, bet.bet_list.Select(b => b.count).ToArray());
            Assert.Equal("Bets placed", GameSession.Text(Panel + "/Confirm/Sure/Label"));

            ActivitiesTests.Push("gs2c_bet_return", new { period_number = Round, bet_list = new[]
            {
                new { index = 70, count = 50, ticket_number = 901L }, new { index = 21, count = 30, ticket_number = 902L },
            } });
            // The round's bets are listed, the board is cleared.
            GameSession.Until(() => GameSession.Text(Panel + "/Home/Record/Orders") == "2 bets"
                && GameSession.Text(Panel + "/Home/Record/List/Grid/Bet/WinGold") == "98");
            // The record's gold is the 80 staked; the WinGold of 98 awaited above fits 50 at the
            // 1.95 odds, 97.5.
            Assert.Equal("80", GameSession.Text(Panel + "/Home/Record/Gold"));
            // The sum-big input reads "0" after the reply, which shows the board was reset.
            Assert.Equal("0", GameSession.Find(Panel + "/Home/Whole/Bigs/Input").GetComponent<UIInput>().value);
            GameSession.Run("click \"" + Panel + "/Confirm/Close\"");

            from = GameSession.Server.Log.Count;
            // The TodayResult tab asks the server for settled results; the pushed reply holds both
            // tickets, one with a bonus of 98 and one with none.
            GameSession.Run("click \"" + Panel + "/Tabs/TodayResult\"");
            GameSession.Sent("c2gs_get_result", from);
            ActivitiesTests.Push("gs2c_get_result", new { flag = 1, get_result = new[]
            {
                new { ticket_number = 901L, time = 1797230000L, period_number = Round, index = 70, count = 50, bonus = 98 },
                new { ticket_number = 902L, time = 1797230000L, period_number = Round, index = 21, count = 30, bonus = 0 },
            } });
            // The list has one row per result: the template row "Bet" takes the first (sum big)
            // and a clone "Bet(Clone)" the second, so waiting on the clone means both rows are
            // filled.
            GameSession.Until(() => GameSession.Text(Panel + "/TodayResult/Award") == "98" && GameSession.Active(Panel + "/TodayResult/List/Grid/Bet(Clone)"));
            Assert.Equal("Sum big", GameSession.Text(Panel + "/TodayResult/List/Grid/Bet/Ball"));
            Assert.Equal("Ball 2", GameSession.Text(Panel + "/TodayResult/List/Grid/Bet(Clone)/Ball"));
            CloseLottery();
        }

        [Fact]
        public void BetsOutsideTheLimitsOrBeyondTheGoldAreRefusedAndOneBetARound()
        {
            OpenLottery();
            // Marks the server log so the test can later prove that none of the refused bets sent
            // a request.
            int from = GameSession.Server.Log.Count;
            string bigs = Panel + "/Home/Whole/Bigs/Input";
            // Nothing staked.
            GameSession.Run("click \"" + Panel + "/Home/Sure\"");
            GameSession.Until(() => ActivitiesTests.MessageShown("You have not placed a bet yet"));
            // With nothing staked, the Confirm panel does not open at all.
            Assert.False(GameSession.Active(Panel + "/Confirm"));

            // Under the least a bet takes; more than the player's 100 gold.
            GameSession.Run("type \"" + bigs + "\" 5", "click \"" + Panel + "/Home/Sure\"", "click \"" + Panel + "/Confirm/Sure\"");
            // 5 is under the least bet of 10.
            GameSession.Until(() => ActivitiesTests.MessageShown("Each bet takes 10 to 1000 gold"));
            // 150 lies within 10 to 1000 but is more than the player's 100 gold.
            GameSession.Run("type \"" + bigs + "\" 150", "click \"" + Panel + "/Home/Sure\"", "click \"" + Panel + "/Confirm/Sure\"");
            GameSession.Until(() => ActivitiesTests.MessageShown("Not enough gold for these bets"));
            // Neither refusal reached the server.
            Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_bet_lottery");
            // The confirm button is still enabled after both refusals.
            Assert.True(GameSession.Find(Panel + "/Confirm/Sure").GetComponent<UIButton>().isEnabled);
            GameSession.Run("click \"" + Panel + "/Confirm/Close\"");

            // Once the round has the player's bets, the board refuses another.
            ActivitiesTests.Push("gs2c_bet_return", new { period_number = Round, bet_list = new[] { new { index = 72, count = 20, ticket_number = 903L } } });
            // One returned bet for the round is enough to mark the round as bet; the test waits
            // for its record before staking again.
            GameSession.Until(() => GameSession.Text(Panel + "/Home/Record/Orders") == "1 bets");
            // 20 is within the limits and the player's gold, so the refusal can come only from the
            // round already holding bets.
            GameSession.Run("type \"" + bigs + "\" 20", "click \"" + Panel + "/Home/Sure\"");
            GameSession.Until(() => ActivitiesTests.MessageShown("You have already bet this round"));
            Assert.False(GameSession.Active(Panel + "/Confirm"));
            CloseLottery();
        }

        private static void OpenLottery()
        {
            ActivitiesTests.EnterWithActivities();
            // Opens the round with its odds. OpenLottery returns only after the sum-big odds label
            // shows 1.95.
            ActivitiesTests.Push("gs2c_init_only_period", new { period_number = Round, seal_time = 2100000000L, award_time = 2100000300L,
                small_rate = 1.95, big_rate = 9.5, stage = 1 });
            // Waiting on both the button and the activity's period makes sure the pushed round is
            // applied before the click, so the window opens on Round.
            GameSession.Until(() => GameSession.Active("TopRightButtons/Times/Lottery")
                && ((LotteryActivityData)ActivityManager.instance.GetActivity(Activity_Type.Lottery)).periods == Round);
            GameSession.Run("click \"TopRightButtons/Times/Lottery\"");
            GameSession.Until(() => GameSession.Active(Panel + "/Home/Sure") && GameSession.Text(Panel + "/Round/Number") == Round.ToString()
                && GameSession.Text(Panel + "/Home/Whole/Bigs/Odds") == "1.95");
        }

        // The window keeps the lottery activity it opened with; EnterWithActivities builds the activities anew for
        // each test, so the window is deleted with them.
        private static void CloseLottery()
        {
            GameSession.Run("click \"" + Panel + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Panel));
            SingleInstance.SingleInstance<UIManager>.instance.DelUI<UILottery>();
            GameSession.Run("frames 2");
        }
    }
}
