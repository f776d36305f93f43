/*
 * Exercises two prize wheels by driving the game through GameSession script commands: server
 * replies are pushed as JSON or anonymous objects, UI paths are clicked, and the client's outgoing
 * requests are read back from GameSession.Server.Log. Each test records the log length in `from`
 * before acting, so Sent and the Skip(from) counts see only requests made after that point.
 * PushTickets, PushWheel and PushHallWheel set up the bag and wheel data. PushTickets and
 * PushHallWheel also wait until the client holds that data. Each test starts with
 * ActivitiesTests.EnterWithActivities. CloseWindow empties the ticket bag after the ticket wheel
 * tests.
 */
using System.Linq;
using ProtoNetWorkMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The lucky wheels: the window UISuperLuckyBigTurntable (activities LuckyTurntable, its spin-count and
    /// ranking rewards; the main screen's Lucky button) spends lucky tickets (item 20000204, GlobalVariableDef
    /// m_raffle_ticket); the reward hall's lucky wheel (TurntableActivityPanel, activity Turntable) spins free, for
    /// gold or ten at a time. The player has 100 gold.
    /// </summary>
    public class LuckyTurntableTests
    {
        /// <summary>
        /// Root of the ticket wheel window; child paths are appended after a slash, unlike Hall,
        /// which already ends at the wheel panel.
        /// </summary>
        private const string Window = "UISuperLuckyBigTurntable(Clone)";
        private const string Hall = "UIRewardActivity(Clone)/Activity/Turntable";
        /// <summary>
        /// The same item id is used in the pushed bag and in the GetPileNumber wait, so the two
        /// always agree.
        /// </summary>
        private const int Ticket = 20000204;

        [Fact]
        public void LuckyWheelSpinsATicketAndCountsTheSpinTowardsItsReward()
        {
            ActivitiesTests.EnterWithActivities();
            PushTickets(5);
            // The window asks for the wheel the first time it opens after entering the game.
            SingleInstance.SingleInstance<LuckyTurntableManager>.instance.items.Clear();
            // Sent(name, from) finds a request logged at or after this index, so earlier traffic
            // cannot satisfy it.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"TopRightButtons/Back/Grid/Lucky\"");
            GameSession.Sent("c2gs_lucky_turntable_init", from);
            PushWheel(9);
            GameSession.Until(() => GameSession.Active(Window + "/Tabs/Lucky"));
            GameSession.Run("click \"" + Window + "/Tabs/Lucky\"");
            // Four children match the four items PushWheel sends. Child 1 is Item(50000000, 5),
            // which is why its Number label reads "5".
            GameSession.Until(() => GameSession.Text(Window + "/Lucky/Spent") == "Spins made: 9" && GameSession.Find(Window + "/Lucky/Items").transform.childCount == 4);
            Assert.Equal("Tickets: 5", GameSession.Text(Window + "/Lucky/Tickets"));
            Assert.Equal("5", GameSession.Find(Window + "/Lucky/Items").transform.GetChild(1).Find("Number").GetComponent<UILabel>().text);

            GameSession.Run("click \"" + Window + "/Lucky/One\"");
            // Type 1 is the single spin sent by the One button.
            Assert.Equal(1, ((c2gs_lucky_turntable_start)GameSession.Sent("c2gs_lucky_turntable_start", from).Message).type);
            ActivitiesTests.Push("gs2c_lucky_turntable_start", new { ret = 0, item_id = 50010001, item_num = 1 });
            // The pointer turns a second, then the spin is over.
            GameSession.Sent("c2gs_lucky_turntable_end", from);
            // Nine spins from PushWheel(9) plus this one gives the label's 10.
            Assert.Equal("Spins made: 10", GameSession.Text(Window + "/Lucky/Spent"));

            // Ten spins reach the first spin-count reward.
            GameSession.Run("click \"" + Window + "/Tabs/CountReward\"");
            string prize = Window + "/Reward/List/Table/Prize";
            // The first row's label turns to "Claim" because ten spins are reached; the next row,
            // checked below, still shows "Not reached".
            GameSession.Until(() => GameSession.Active(prize) && GameSession.Text(prize + "/Receive/Label") == "Claim");
            Assert.Equal("Spin 10 times", GameSession.Text(prize + "/Condition"));
            Assert.Equal("Not reached", GameSession.Find(prize).transform.parent.GetChild(1).Find("Receive/Label").GetComponent<UILabel>().text);
            GameSession.Run("click \"" + prize + "/Receive\"");
            c2gs_get_active_award award = (c2gs_get_active_award)GameSession.Sent("c2gs_get_active_award", from).Message;
            // The claim request carries the activity id 3841 and the row order 1 of the first
            // prize.
            Assert.Equal(3841, award.id);
            Assert.Equal(1, award.order);
            CloseWindow();
        }

        [Fact]
        public void LuckyWheelOffersTicketsWhenShortAndSpinsOneAtATime()
        {
            ActivitiesTests.EnterWithActivities();
            PushTickets(0);
            GameSession.Run("click \"TopRightButtons/Back/Grid/Lucky\"");
            // Zero spins and zero tickets, so the Ten button below hits the shortage path.
            PushWheel(0);
            // The window opens on the page it was left on.
            GameSession.Until(() => GameSession.Active(Window + "/Tabs/Lucky"));
            GameSession.Run("click \"" + Window + "/Tabs/Lucky\"");
            GameSession.Until(() => GameSession.Active(Window + "/Lucky/Ten") && GameSession.Text(Window + "/Lucky/Tickets") == "Tickets: 0");

            // Short of tickets: the hint offers to buy them at the wheel's price from its shop.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Window + "/Lucky/Ten\"");
            GameSession.Until(() => GameSession.Text("UICommonHint(Clone)/Text") == "Not enough tickets. Buy some?");
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            GameSession.Until(() => GameSession.Active("UIBuy(Clone)/Buy"));
            // "20" is the sell_price from PushWheel, and the shop_id checked below is that
            // message's 9001.
            Assert.Equal("20", GameSession.Text("UIBuy(Clone)/UnitPrice"));
            GameSession.Run("type \"UIBuy(Clone)/Number\" 2", "click \"UIBuy(Clone)/Buy\"");
            c2gs_shop_buy buy = (c2gs_shop_buy)GameSession.Sent("c2gs_shop_buy", from).Message;
            Assert.Equal(9001, buy.shop_id);
            Assert.Equal(2, buy.num);
            // Buying tickets must not start a spin on its own.
            Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_lucky_turntable_start");

            // One spin at a time: a second click before the answer is refused; a failed spin frees the wheel.
            PushTickets(2);
            // PushTickets already waited for the bag count; this waits for the window's label to
            // refresh as well.
            GameSession.Until(() => GameSession.Text(Window + "/Lucky/Tickets") == "Tickets: 2");
            // Both clicks run before any reply. The second shows message 904056, and the count
            // below proves only one start request went out.
            GameSession.Run("click \"" + Window + "/Lucky/One\"", "click \"" + Window + "/Lucky/One\"");
            GameSession.Until(() => ActivitiesTests.MessageShown(Helpers.Language(904056)));
            GameSession.Sent("c2gs_lucky_turntable_start", from);
            GameSession.Run("frames 5");
            Assert.Equal(1, Spins(from));
            // ret 1 is a failed spin; afterwards the wheel takes the next click, so a second start
            // request is logged.
            ActivitiesTests.Push("gs2c_lucky_turntable_start", new { ret = 1, item_id = 0, item_num = 0 });
            GameSession.Run("frames 5", "click \"" + Window + "/Lucky/One\"");
            GameSession.Until(() => Spins(from) == 2);
            ActivitiesTests.Push("gs2c_lucky_turntable_start", new { ret = 1, item_id = 0, item_num = 0 });
            GameSession.Run("frames 5");
            CloseWindow();
        }

        [Fact]
        public void RewardHallWheelSpinsFreeThenForGoldAndAFailedSpinGivesTheButtonsBack()
        {
            ActivitiesTests.EnterWithActivities();
            PushTickets(0);
            PushHallWheel(1);
            GameSession.Run("click \"TopRightButtons/Back/Grid/RewardActivity\"");
            // The hall opens on its first activity; then the wheel is picked from the list.
            GameSession.Until(() => GameSession.Active("UIRewardActivity(Clone)/Activity/RewardUsual/Prizes/Grid/Prize/Condition"));
            ActivitiesTests.ClickListButton("UIRewardActivity(Clone)/List/Grid", "Lucky wheel");
            GameSession.Until(() => GameSession.Active(Hall + "/Once") && GameSession.Text(Hall + "/Once/Label") == "Free spin");
            // One free spin comes from PushHallWheel(1); 180 is its cost_ten_time.
            Assert.Equal("Free spins left: 1", GameSession.Text(Hall + "/Once/Free"));
            Assert.Equal("180", GameSession.Text(Hall + "/Ten/Cost"));
            // Prop4 is the fourth pushed item, Item(50010001, 3), hence "3".
            Assert.Equal("3", GameSession.Text(Hall + "/Props/Prop4/Number"));

            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Hall + "/Once\"");
            // The first request of a free spin carries Turntable_Type.Free.
            Assert.Equal((int)Turntable_Type.Free, ((c2gs_lucky_turntable)GameSession.Sent("c2gs_lucky_turntable", from).Message).type);
            ActivitiesTests.Push("gs2c_lucky_turntable", new { ret_code = 0, item_data_ids = new[] { new { item_data_id = 50010001, cnt = 1 } } });
            // The lit slot runs round the wheel to the prize, then the prize is claimed and shown.
            GameSession.Until(() => GameSession.Active(Hall + "/Success") && GameSession.Server.Log.Skip(from).Count(e => e.Name == "c2gs_lucky_turntable") == 2, 15);
            Assert.Equal(new[] { (int)Turntable_Type.Free, (int)Turntable_Type.None },
                GameSession.Server.Log.Skip(from).Where(e => e.Name == "c2gs_lucky_turntable").Select(e => ((c2gs_lucky_turntable)e.Message).type).ToArray());
            Assert.Equal("icon_mp_potion", GameSession.Find(Hall + "/Success/Prizes/Prop/Icon").GetComponent<UISprite>().spriteName);

            // No free spin left: ten spins cost more gold than the player has; one spin is paid and may fail.
            PushHallWheel(0);
            GameSession.Run("click \"" + Hall + "/Success/IKnow\"");
            GameSession.Until(() => GameSession.Text(Hall + "/Once/Label") == "Spin once" && !GameSession.Active(Hall + "/Success"));
            from = GameSession.Server.Log.Count;
            // Ten spins cost 180 gold and the player has 100, so hint 100016 appears instead of a
            // request.
            GameSession.Run("click \"" + Hall + "/Ten\"");
            GameSession.Until(() => GameSession.Text("UICommonHint(Clone)/Text") == Helpers.Language(100016));
            // Left dismisses the hint. The count at the end shows no request was sent for the ten
            // spins.
            GameSession.Run("click \"UICommonHint(Clone)/Left\"");
            GameSession.Until(() => !GameSession.Active("UICommonHint(Clone)"));
            GameSession.Run("click \"" + Hall + "/Once\"");
            Assert.Equal((int)Turntable_Type.Once, ((c2gs_lucky_turntable)GameSession.Sent("c2gs_lucky_turntable", from).Message).type);
            // Once stays disabled while the reply to the paid spin is awaited.
            Assert.False(GameSession.Find(Hall + "/Once").GetComponent<UIButton>().isEnabled);
            // ret_code 1 makes the client show the failure and enable both Once and Ten again.
            ActivitiesTests.Push("gs2c_lucky_turntable", new { ret_code = 1 });
            GameSession.Until(() => ActivitiesTests.MessageShown("The spin failed"));
            Assert.True(GameSession.Find(Hall + "/Once").GetComponent<UIButton>().isEnabled);
            Assert.True(GameSession.Find(Hall + "/Ten").GetComponent<UIButton>().isEnabled);
            Assert.Equal(1, GameSession.Server.Log.Skip(from).Count(e => e.Name == "c2gs_lucky_turntable"));
            GameSession.Run("click \"UIRewardActivity(Clone)/Exit\"");
            GameSession.Until(() => !GameSession.Active("UIRewardActivity(Clone)"));
        }

        private static int Spins(int from)
        {
            // Counts only start requests logged since `from`, so a refused double click shows as 1
            // rather than 2.
            return GameSession.Server.Log.Skip(from).Count(e => e.Name == "c2gs_lucky_turntable_start");
        }

        // The bag holds that many lucky tickets (none: an empty bag).
        private static void PushTickets(int count)
        {
            // An empty bag is pushed for zero instead of an entry with count 0; the wait below
            // then expects a pile of 0.
            if (count == 0)
            {
                GameSession.Run("push {\"gs2c_bag_items\": {\"type\": 1, \"items\": []}}");
            }
            else
            {
                GameSession.Run("push {\"gs2c_bag_items\": {\"type\": 1, \"items\": [{\"id\": 701, \"item_id\": " + Ticket + ", \"type\": 5, \"count\": " + count + ", \"index\": 0}]}}");
            }
            // Returns only once the client counts exactly `count` tickets, so the next step sees
            // the new bag.
            GameSession.Until(() => Helpers.GetPileNumber(Ticket) == count);
        }

        // The wheel's prizes, the ticket price and shop, the spins made (gs2c_lucky_turntable_init).
        private static void PushWheel(int spins)
        {
            // use_reel_num and count both get `spins`; the window's "Spins made" label shows that
            // number, as in the 9 of the first test.
            ActivitiesTests.Push("gs2c_lucky_turntable_init", new
            {
                items = new[] { Item(50000000, 1), Item(50000000, 5), Item(50010001, 1), Item(50010001, 3) },
                sell_price = 20, shop_id = 9001, use_reel_num = spins, count = spins, count_state = 0, ranking = 0, ranking_state = 0,
            });
        }

        // The reward hall wheel's prizes, free spins and costs (gs2c_lucky_turntable_info).
        private static void PushHallWheel(int free)
        {
            ActivitiesTests.Push("gs2c_lucky_turntable_info", new
            {
                turntable_items = new[] { Item(50000000, 1), Item(50000000, 5), Item(50010001, 1), Item(50010001, 3) },
                left_free_cnt = free, cost_one_time = 20, cost_ten_time = 180,
            });
            // Waits on the activity data's freeTime, so the hall shows the new free-spin count
            // before the test clicks.
            GameSession.Until(() => ((TurntableActivityData)ActivityManager.instance.GetActivity(Activity_Type.Turntable)).freeTime == free);
        }

        private static object Item(int id, int count)
        {
            // Both wheel messages use this item_data_id and cnt shape for their prize lists.
            return new { item_data_id = id, cnt = count };
        }

        private static void CloseWindow()
        {
            GameSession.Run("click \"" + Window + "/Exit\"");
            GameSession.Until(() => !GameSession.Active(Window));
            // Leaves the bag without tickets after the window closes.
            PushTickets(0);
        }
    }
}
