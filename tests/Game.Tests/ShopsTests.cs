/*
 * Tests each shop screen by driving the running client: enter the game, click main-screen paths,
 * note the server log's length, then check the request the client sent after that point and push
 * scripted JSON server messages to move the screen on. Helpers read the log (Sent, NotSent,
 * LogCount), change gold through money pushes and collect NewMessage texts through Messages. Every
 * test ends at 100 gold, VIP 0 and with its screens closed, so the next test's asserts, which
 * expect "100" gold and a fresh layout, hold whatever order xUnit runs them in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The mall and the NPC shop, the auction house, the discount shop, recharge, VIP, first pay and
    /// the VIP service, each opened from the main screen, its requests checked at the server stand-in and the
    /// replies pushed back through the game's Processers.
    /// </summary>
    public class ShopsTests : IDisposable
    {
        /// <summary>
        /// After a test that stopped half way, closes what it left open and puts the gold and the VIP level back,
        /// so the next test starts from the main screen as the start path left it; a test that ran through has
        /// done so itself.
        /// </summary>
        public void Dispose()
        {
            // Hints and item tips are closed first because they can sit over the screens below
            // them.
            CloseIfOpen<UICommonHint>();
            CloseIfOpen<UIGoodsTips>();
            // The NPC shop closes before the character screen: closing a shop opened from the bag
            // brings the character screen back, so the reverse order could leave it open.
            CloseIfOpen<UIShop>();
            CloseIfOpen<UIMainCharacter>();
            CloseIfOpen<UIMall>();
            CloseIfOpen<UIActionHouse>();
            CloseIfOpen<UIDicsount>();
            CloseIfOpen<UIFirstPay>();
            CloseIfOpen<UIVIPService>();
            CloseIfOpen<UIVipPrepaid>();
            // 100 is the gold the asserts in several tests expect at the start, for example
            // Mall/Money/Gold reading "100".
            if (Player.m_gold != 100)
            {
                // SetGold waits until the client has applied the change, so the next test cannot
                // see an old value.
                SetGold(100);
            }
            if (Player.m_vipLevel != 0)
            {
                // Property type 18 is what drives m_vipLevel, as the wait on the next line shows;
                // the value 0 puts the player back to no VIP.
                GameSession.Run(@"push {""gs2c_player_single_property"": {""type"": 18, ""value"": 0}}");
                GameSession.Until(() => Player.m_vipLevel == 0);
            }
        }

        /// <summary>
        /// Closes panel T only when it is shown; GetUI gives null for a panel that was never built
        /// this session, and that case is skipped.
        /// </summary>
        private static void CloseIfOpen<T>() where T : UnityEngine.MonoBehaviour, IUIPanel
        {
            T panel = SingleInstance.SingleInstance<UIManager>.instance.GetUI<T>();
            // A panel can exist but be hidden after an earlier close, so activeSelf decides rather
            // than the null check alone.
            if (panel != null && panel.gameObject.activeSelf)
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<T>();
                // Two frames let the close run before the next panel is handled or the next test
                // starts.
                GameSession.Run("frames 2");
            }
        }

        /// <summary>
        /// Root names of the instantiated panel prefabs; every element path in these tests starts
        /// with one of them.
        /// </summary>
        private const string Mall = "UIMall(Clone)";
        private const string Auction = "UIAuctionHouse(Clone)";
        private const string Discount = "UIDailyDiscount(Clone)";
        private const string Vip = "UIVipPrepaid(Clone)";
        private const string Hint = "UICommonHint(Clone)";

        /// <summary>
        /// Three mall entries, one per tab: shop 11 in the daily tab (limit 5, shown price 10),
        /// shop 21 in the gold tab at 200, and shop 51 paid with price type 4.
        /// </summary>
        private const string MallItems = @"push {""gs2c_get_shop_items"": {""shop_items"": [
            {""shop_id"": 11, ""item_data_id"": 50000000, ""item_type"": 1, ""price_type"": 2, ""price"": 20, ""order"": 1, ""limit"": 5, ""sell_price"": 10},
            {""shop_id"": 21, ""item_data_id"": 50010001, ""item_type"": 2, ""price_type"": 2, ""price"": 200, ""order"": 1, ""limit"": 0, ""sell_price"": 200},
            {""shop_id"": 51, ""item_data_id"": 50000000, ""item_type"": 5, ""price_type"": 4, ""price"": 10, ""order"": 1, ""limit"": 0, ""sell_price"": 10}]}}";

        /// <summary>
        /// Casts the payload of the logged message of that name found from the given log position,
        /// so a test can read the request's fields.
        /// </summary>
        private static T Sent<T>(string name, int from)
        {
            return (T)GameSession.Sent(name, from).Message;
        }

        /// <summary>
        /// Taken just before an action so that Sent and NotSent only look at messages logged after
        /// it.
        /// </summary>
        private static int LogCount
        {
            get { return GameSession.Server.Log.Count; }
        }

        /// <summary>
        /// Plays a few frames and checks that the client sent no message of that name since the given position.
        /// </summary>
        private static void NotSent(string name, int from)
        {
            // Five frames give the client time to send anything an earlier click queued, so a late
            // request still fails the check.
            GameSession.Run("frames 5");
            // Only entries of kind Received count, that is messages the client sent; pushes logged
            // under the same name are ignored.
            Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Kind == GameServer.LogKind.Received && e.Name == name);
        }

        /// <summary>
        /// Tests compare against the language table rather than literal text, so they keep passing
        /// when the table's wording changes.
        /// </summary>
        private static string Language(int id)
        {
            return SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(id);
        }

        private static PlayerData Player
        {
            get { return SingleInstance.SingleInstance<GameGlobalData>.instance.playerData; }
        }

        /// <summary>
        /// Money type 2 is the gold that m_gold holds; the wait returns only once the client has
        /// taken the new amount.
        /// </summary>
        private static void SetGold(int gold)
        {
            GameSession.Run("push {\"gs2c_money_changed\": {\"money_type\": 2, \"money_value\": " + gold + "}}");
            GameSession.Until(() => Player.m_gold == gold);
        }

        private static void CloseHint()
        {
            // Closing through UIManager ends the hint with neither of its buttons, so no confirm
            // action runs.
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
            GameSession.Run("frames 2");
        }

        /// <summary>
        /// The texts of the NewMessage events raised while it is in use.
        /// </summary>
        private sealed class Messages : IDisposable
        {
            /// <summary>
            /// Texts are kept in the order they were raised, and several tests compare the whole
            /// list, so any extra message fails them.
            /// </summary>
            public readonly List<string> List = new List<string>();

            public Messages()
            {
                // Subscribing here and unsubscribing in Dispose ties the handler to a using block,
                // so it never keeps collecting into later tests.
                UIEventManager.instance.AddEvent<string>(UIEventEnum.NewMessage, Add);
            }

            private void Add(string text)
            {
                List.Add(text);
            }

            public void Dispose()
            {
                UIEventManager.instance.RemoveEvent<string>(UIEventEnum.NewMessage, Add);
            }
        }

        private static void OpenMall()
        {
            // Taken before the click so Sent only finds the shop request this open caused.
            int from = LogCount;
            GameSession.Run("click \"TopRightButtons/Back/Grid/Mall\"");
            // The screen asks for its items on opening; the pushed list below answers that
            // request.
            GameSession.Sent("c2gs_get_shop_items", from);
            GameSession.Run(MallItems);
            // Node1 shows only once the pushed items are laid out, so waiting on it also waits for
            // the reply to be handled.
            GameSession.Until(() => GameSession.Active(Mall + "/Day/Node1"));
            // Two extra frames let the grid finish positioning before tests read texts or click
            // nodes.
            GameSession.Run("frames 2");
        }

        private static void CloseMall()
        {
            GameSession.Run("click \"" + Mall + "/Close\"", "frames 2");
            // The closed screen must also clear b_openMall in MallManager, or a later open may not
            // rebuild the screen.
            Assert.False(GameSession.Active(Mall));
            Assert.False(SingleInstance.SingleInstance<MallManager>.instance.b_openMall);
        }

        [Fact]
        public void MallShowsTheShopItemsAndBuysTheChosenCount()
        {
            GameSession.EnterGame();
            OpenMall();

            // Limit shows the daily item's remaining count, which starts at its limit of 5 while
            // nothing has been bought.
            Assert.Equal("5", GameSession.Text(Mall + "/Day/Node1/DayMode/Limit"));
            Assert.Equal("10", GameSession.Text(Mall + "/Day/Node1/GoldMode/Price"));
            Assert.Equal("100", GameSession.Text(Mall + "/Money/Gold"));
            // Clicking a node opens the buy panel with a count of 1.
            GameSession.Run("click \"" + Mall + "/Day/Node1\"");
            Assert.True(GameSession.Active(Mall + "/BuyPanel"));
            // Two clicks on Add raise the count from 1 to 3.
            GameSession.Run("click \"" + Mall + "/BuyPanel/Add\"", "click \"" + Mall + "/BuyPanel/Add\"");
            Assert.Equal("3", GameSession.Text(Mall + "/BuyPanel/Count/Label"));
            // The total is count times the shown price: 3 × 10 = 30.
            Assert.Equal("30", GameSession.Text(Mall + "/BuyPanel/Total"));

            int from = LogCount;
            GameSession.Run("click \"" + Mall + "/BuyPanel/Buy\"");
            c2gs_shop_buy buy = Sent<c2gs_shop_buy>("c2gs_shop_buy", from);
            Assert.Equal(11, buy.shop_id);
            Assert.Equal(3, buy.num);
            // Buying closes the buy panel at once, before the server has answered.
            Assert.False(GameSession.Active(Mall + "/BuyPanel"));

            // The server takes the gold and counts the bought items (player variant ItemBought_1 for order 1).
            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 31, ""value"": 3}]}}");
            // The gold drop to 70 is pushed by the test; the client does not take the 30 itself.
            SetGold(70);
            // The remaining count follows the variant, not the sent request: limit 5 minus 3
            // bought gives "2".
            GameSession.Until(() => GameSession.Text(Mall + "/Day/Node1/DayMode/Limit") == "2");
            Assert.Equal("70", GameSession.Text(Mall + "/Money/Gold"));

            // The gold tab shows shop 21 at its price of 200.
            GameSession.Run("click \"" + Mall + "/Tabs/Gold\"");
            Assert.True(GameSession.Active(Mall + "/Gold/Node"));
            Assert.Equal("200", GameSession.Text(Mall + "/Gold/Node/GoldMode/Price"));

            // The bought-count variant and the gold are put back so the next test starts with the
            // full limit of 5.
            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 31, ""value"": 0}]}}");
            SetGold(100);
            CloseMall();
        }

        [Fact]
        public void MallCapsTheCountAtWhatIsLeftAndRefusesWhatTheMoneyDoesNotCover()
        {
            GameSession.EnterGame();
            OpenMall();
            // Marks 3 of the 5 bought, leaving 2, before the buy panel opens.
            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 31, ""value"": 3}]}}");
            GameSession.Until(() => GameSession.Text(Mall + "/Day/Node1/DayMode/Limit") == "2");

            // Two of the daily item are left: the count stops there, and Max gives as many as the gold and the
            // limit allow.
            GameSession.Run("click \"" + Mall + "/Day/Node1\"");
            // Four clicks from a count of 1 would reach 5, but Add stops at the 2 that are left.
            for (int i = 0; i < 4; i++)
            {
                GameSession.Run("click \"" + Mall + "/BuyPanel/Add\"");
            }
            Assert.Equal("2", GameSession.Text(Mall + "/BuyPanel/Count/Label"));
            // Two clicks on Sub from 2 stop at 1 instead of reaching 0, so 1 is the lowest count.
            GameSession.Run("click \"" + Mall + "/BuyPanel/Sub\"", "click \"" + Mall + "/BuyPanel/Sub\"");
            Assert.Equal("1", GameSession.Text(Mall + "/BuyPanel/Count/Label"));
            // Max picks the smaller of what the gold buys and what is left: 100 gold / 10 gives
            // 10, the limit gives 2, so 2.
            GameSession.Run("click \"" + Mall + "/BuyPanel/Max\"");
            Assert.Equal("2", GameSession.Text(Mall + "/BuyPanel/Count/Label"));
            // Closing the buy panel here sends nothing, so the log check further down only
            // concerns the two refused buys.
            GameSession.Run("click \"" + Mall + "/BuyPanel/Close\"");

            // 200 gold with 100 held: the no-gold hint, nothing is sent.
            int from = LogCount;
            // Three steps in one Run: switch tab, open the only node of that tab, press Buy; the
            // gold check happens on Buy.
            GameSession.Run("click \"" + Mall + "/Tabs/Gold\"", "click \"" + Mall + "/Gold/Node\"", "click \"" + Mall + "/BuyPanel/Buy\"");
            // The hint is built asynchronously, so the test waits for its text element before
            // reading it.
            GameSession.Until(() => GameSession.Active(Hint + "/Text"));
            Assert.Equal(Language(100016), GameSession.Text(Hint + "/Text"));
            CloseHint();

            // Price type 4 is paid in bound gold, of which there is none: the bound gold hint.
            GameSession.Run("click \"" + Mall + "/Tabs/Gems\"", "click \"" + Mall + "/Gold/Node\"", "click \"" + Mall + "/BuyPanel/Buy\"");
            GameSession.Until(() => GameSession.Active(Hint + "/Text"));
            Assert.Equal(Language(70137), GameSession.Text(Hint + "/Text"));
            CloseHint();
            // One check covers both refused buys, because from was taken before the first of them.
            NotSent("c2gs_shop_buy", from);

            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 31, ""value"": 0}]}}");
            CloseMall();
        }

        [Fact]
        public void NpcShopOfTheBagBuysTheChosenCount()
        {
            GameSession.EnterGame();
            // The bag button opens the character screen on the bag, whose Shop button opens the item shop of NPC 100105.
            GameSession.Run("click \"" + Package + "\"");
            // The Shop button exists only once the character screen is up, so the test waits for
            // it before clicking.
            GameSession.Until(() => GameSession.Active("UIMainCharacter(Clone)/Top/Shop"));
            GameSession.Run("frames 2", "click \"UIMainCharacter(Clone)/Top/Shop\"");
            // The shop's rows (clones of the row template; earlier visits may have left hidden ones): the potion's.
            UnityEngine.GameObject row = null;
            // The wait retries ShopRow until the rows are filled, and keeps the found row for the
            // click below.
            GameSession.Until(() => (row = ShopRow(50000000)) != null);
            GameSession.Run("frames 2");
            // The row is clicked through SendMessage because its path is shared by several clones
            // and cannot pick it out.
            row.SendMessage("OnClick");
            Assert.Equal("Small HP Potion", GameSession.Text("UIShop(Clone)/Right/Sure/Name"));
            // One click on Add raises the count from 1 to 2, which is the num checked below.
            GameSession.Run("click \"UIShop(Clone)/Right/Sure/Bottom/Add\"");

            int from = LogCount;
            GameSession.Run("click \"UIShop(Clone)/Right/Sure/Bottom/Buy\"");
            c2gs_npc_buy buy = Sent<c2gs_npc_buy>("c2gs_npc_buy", from);
            // The NPC id comes from the bag's Shop button; the test never chose it.
            Assert.Equal(100105, buy.npc_data_id);
            Assert.Equal(50000000, buy.item_data_id);
            Assert.Equal(2, buy.num);

            // The server puts the potions into the bag and takes the coin.
            using (Messages messages = new Messages())
            {
                // The bag push and the coin push go in the same Run, and the wait on m_coin
                // returns once both have been handled.
                GameSession.Run(@"push {""gs2c_bag_add_item"": {""type"": 1, ""add_item"": {""id"": 601, ""item_id"": 50000000, ""type"": 5, ""count"": 2, ""index"": 0}}}",
                    @"push {""gs2c_money_changed"": {""money_type"": 1, ""money_value"": 980}}");
                GameSession.Until(() => Player.m_coin == 980);
                // The message joins the gain text, the item name in NGUI colour markup and the
                // count after an asterisk.
                Assert.Contains(Language(950156) + "[E2E2E2]Small HP Potion[-]*2", messages.List);
            }

            // Closing the shop opened from the bag goes back to the character screen.
            GameSession.Run("click \"UIShop(Clone)/Top/Close\"");
            GameSession.Until(() => GameSession.Active("UIMainCharacter(Clone)/Top/Close"));
            Assert.False(GameSession.Active("UIShop(Clone)"));
            // After the character screen closes, the bag is emptied and coin put back to 1000, the
            // amount in place before the test.
            GameSession.Run("frames 2", "click \"UIMainCharacter(Clone)/Top/Close\"", EmptyBag,
                @"push {""gs2c_money_changed"": {""money_type"": 1, ""money_value"": 1000}}");
            GameSession.Until(() => !GameSession.Active("UIMainCharacter(Clone)") && Player.m_coin == 1000);
        }

        /// <summary>
        /// Returns the first shown row whose item has the given id, or null when the grid is not
        /// built yet or no such row shows.
        /// </summary>
        private static UnityEngine.GameObject ShopRow(int itemId)
        {
            UnityEngine.GameObject found = GameSession.Find("UIShop(Clone)/Left/Scroll/Grid");
            if (found == null)
            {
                return null;
            }
            UnityEngine.Transform grid = found.transform;
            for (int i = 0; i < grid.childCount; i++)
            {
                ShopItemPre pre = grid.GetChild(i).GetComponent<ShopItemPre>();
                // Hidden rows are skipped because they keep the item of an earlier visit and would
                // be clicked without effect.
                if (pre != null && grid.GetChild(i).gameObject.activeInHierarchy && pre.m_Item != null && pre.m_Item.ItemID == itemId)
                {
                    return grid.GetChild(i).gameObject;
                }
            }
            return null;
        }

        private static void OpenAuctionHouse()
        {
            // The head opens the bottom bar (and the character screen), whose Auction button opens the house.
            GameSession.Run("click \"HeadInfo/Head\"");
            GameSession.Until(() => GameSession.Active("BottomBtn/Auction"));
            int from = LogCount;
            GameSession.Run("click \"BottomBtn/Auction\"");
            // The house asks the server on opening; AuctionOpen is pushed afterwards by each test
            // as the reply.
            GameSession.Sent("c2gs_auction_open", from);
            GameSession.Until(() => GameSession.Active(Auction + "/Browse"));
            GameSession.Run("frames 2");
        }

        /// <summary>
        /// One own listing (9001, price 50) for the shelf tab, and one listing of another player
        /// (8001, unit 30 and total 60 for 2 items) for the browse tab.
        /// </summary>
        private const string AuctionOpen = @"push {""gs2c_auction_open"": {""num"": 1,
            ""my_auctions"": [{""id"": 9001, ""owner_name"": ""Alpha"", ""price"": 50, ""total_price"": 50, ""item"": {""id"": 700, ""item_id"": 50000000, ""type"": 5, ""count"": 1}, ""expire"": 40000}],
            ""auctions"": [{""id"": 8001, ""owner_name"": ""Beta"", ""price"": 30, ""total_price"": 60, ""item"": {""id"": 701, ""item_id"": 50010001, ""type"": 5, ""count"": 2}, ""expire"": 40000}]}}";

        private const string EmptyBag = @"push {""gs2c_bag_items"": {""type"": 1, ""items"": []}}";

        /// <summary>
        /// Puts a single sword, instance id 501 of item 10100001, into bag slot 0 for the
        /// consignment tab.
        /// </summary>
        private const string BagWithSword = @"push {""gs2c_bag_items"": {""type"": 1, ""items"": [{""id"": 501, ""item_id"": 10100001, ""type"": 3, ""count"": 1, ""index"": 0, ""bind"": 0}]}}";

        /// <summary>
        /// The bag button's full path; CloseAuctionHouse waits on it because it shows again only
        /// after the house has closed.
        /// </summary>
        private const string Package = "UI Root/Camera/Anchor/Panel/Anchor(Right)/RightButtons/Package";

        /// <summary>
        /// Closes the house; the main screen's anchors that the bottom bar hid come back.
        /// </summary>
        private static void CloseAuctionHouse()
        {
            GameSession.Run("click \"" + Auction + "/Close\"", "frames 2");
            Assert.False(GameSession.Active(Auction));
            // Both checks together show that the house's close also put away the bottom bar the
            // head click opened.
            GameSession.Until(() => GameSession.Active(Package) && !GameSession.Active("BottomBtn"));
        }

        [Fact]
        public void AuctionHouseBuysTakesDownAndPutsUpListings()
        {
            GameSession.EnterGame();
            GameSession.Run(BagWithSword);
            OpenAuctionHouse();
            GameSession.Run(AuctionOpen);
            string row = Auction + "/Browse/Goods/Grid/GoodItem(Clone)";
            GameSession.Until(() => GameSession.Active(row));
            Assert.Equal("30", GameSession.Text(row + "/Unit"));
            Assert.Equal("60", GameSession.Text(row + "/Total"));
            // The count reads shown over total, one of one here from num 1 and the single listing.
            Assert.Equal("1/1", GameSession.Text(Auction + "/Browse/GoodNum"));

            int from = LogCount;
            GameSession.Run("click \"" + Auction + "/Browse/Buy\"");
            c2gs_auction_buy buy = Sent<c2gs_auction_buy>("c2gs_auction_buy", from);
            // The request carries the listing id and the unit price 30, not the total of 60.
            Assert.Equal(8001L, buy.id);
            Assert.Equal(30, buy.price);
            GameSession.Run(@"push {""gs2c_auction_buy"": {""type"": 1, ""id"": 8001}}");
            SetGold(70);
            // HaveGold follows the gold that the test pushes, not the price the client sent.
            GameSession.Until(() => GameSession.Text(Auction + "/Browse/HaveGold") == "70");

            // The player's own listing: take it down; the reply removes it from the shelf.
            GameSession.Run("click \"" + Auction + "/Tabs/Shelf\"");
            string shelfRow = Auction + "/Shelf/Goods/Grid/GoodItem(Clone)";
            Assert.True(GameSession.Active(shelfRow));
            Assert.Equal("50", GameSession.Text(shelfRow + "/Unit"));
            from = LogCount;
            // Down applies to the only shelf listing, the one selected.
            GameSession.Run("click \"" + Auction + "/Shelf/Down\"");
            c2gs_auction_down down = Sent<c2gs_auction_down>("c2gs_auction_down", from);
            Assert.Equal(9001L, down.id);
            Assert.Equal(50, down.price);
            GameSession.Run(@"push {""gs2c_auction_down"": {""id"": 9001}}");
            // The row goes only once the reply names id 9001; the click alone removes nothing.
            GameSession.Until(() => !GameSession.Active(shelfRow));
            Assert.Equal("0", GameSession.Text(Auction + "/Shelf/GoodNum"));

            // Put the sword from the bag up for 120 gold for 24 hours.
            GameSession.Run("click \"" + Auction + "/Tabs/Consignment\"");
            string slot = Auction + "/Consignment/Bag/Grid/Box_1/PackageItem_0/Icon";
            // The wait includes the sprite name so that it only passes once slot 0 shows the
            // sword, not an earlier icon.
            GameSession.Until(() => GameSession.Active(slot) && GameSession.Find(slot).GetComponent<UISprite>().spriteName == "icon_weapon_1");
            GameSession.Run("click \"" + slot + "\"", "frames 2");
            // Clicking the slot opens the item tips, which would cover the consignment fields, so
            // they are closed here.
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGoodsTips>();
            // The default unit price and the storage fee shown here are the ones the client
            // computes for this item.
            Assert.Equal("100", GameSession.Find(Auction + "/Consignment/Unit").GetComponent<UIInput>().value);
            Assert.Equal("20", GameSession.Text(Auction + "/Consignment/Storage"));
            GameSession.Run("type \"" + Auction + "/Consignment/Unit\" 120", "click \"" + Auction + "/Consignment/Time24\"");
            from = LogCount;
            GameSession.Run("click \"" + Auction + "/Consignment/Up\"");
            c2gs_auction_up up = Sent<c2gs_auction_up>("c2gs_auction_up", from);
            // item_id is the bag instance id 501, not the item definition id 10100001.
            Assert.Equal(501L, up.item_id);
            Assert.Equal(1, up.num);
            Assert.Equal(120, up.price);
            Assert.Equal(0, up.broadcast);
            // Clicking Time24 selects time type 2; broadcast stays 0 since nothing turned it on.
            Assert.Equal(2, up.time_type);
            GameSession.Run(@"push {""gs2c_auction_up"": {""ret"": 0}}");
            // After ret 0 the form is cleared: no item name and a unit price of 0.
            GameSession.Until(() => GameSession.Text(Auction + "/Consignment/Name") == string.Empty);
            Assert.Equal("0", GameSession.Find(Auction + "/Consignment/Unit").GetComponent<UIInput>().value);

            SetGold(100);
            CloseAuctionHouse();
            // The sword is removed from the bag so later tests that read bag slots start empty.
            GameSession.Run(EmptyBag, "frames 2");
        }

        [Fact]
        public void AuctionHouseChecksThePriceAndTheSearchBeforeSending()
        {
            GameSession.EnterGame();
            GameSession.Run(BagWithSword);
            OpenAuctionHouse();
            GameSession.Run(AuctionOpen);
            using (Messages messages = new Messages())
            {
                // A name that no auctionable item has clears the list without asking the server.
                int from = LogCount;
                // The name is looked up in the client's auction items first, and "Nothing" matches
                // none.
                GameSession.Run("type \"" + Auction + "/Browse/Name\" Nothing", "click \"" + Auction + "/Browse/Seek\"");
                GameSession.Until(() => GameSession.Active(Auction + "/Browse/Empty"));
                // The empty-list state is set locally, and this check shows the server was not
                // asked.
                NotSent("c2gs_auction_search", from);

                // A name that matches searches with its item id, the levels typed and the quality picked.
                GameSession.Run("type \"" + Auction + "/Browse/Name\" Wooden", "type \"" + Auction + "/Browse/LevelMin\" 1",
                    "type \"" + Auction + "/Browse/LevelMax\" 0", "click \"" + Auction + "/Browse/Seek\"");
                c2gs_auction_search search = Sent<c2gs_auction_search>("c2gs_auction_search", from);
                // "Wooden" matches only the sword's item id, so the search carries that one id.
                Assert.Equal(new[] { 10100001 }, search.item_data_ids.ToArray());
                // Quality 0 is sent because none was picked, and sort type 1 because the test
                // never changed the sort.
                Assert.Equal(0, search.quality);
                Assert.Equal(1, search.sort_type);
                // A reply with num 0 is pushed so the screen leaves its waiting state before the
                // tab switch.
                GameSession.Run(@"push {""gs2c_auction_search"": {""num"": 0}}");
                GameSession.Run("frames 2");

                // Below the lowest price of the item's auction row: refused with a message.
                GameSession.Run("click \"" + Auction + "/Tabs/Consignment\"");
                string slot = Auction + "/Consignment/Bag/Grid/Box_1/PackageItem_0/Icon";
                GameSession.Until(() => GameSession.Active(slot) && GameSession.Find(slot).GetComponent<UISprite>().spriteName == "icon_weapon_1");
                GameSession.Run("click \"" + slot + "\"", "frames 2");
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGoodsTips>();
                from = LogCount;
                // 50 is below the lowest allowed price for this item, so Up is refused with a
                // message and sends nothing.
                GameSession.Run("type \"" + Auction + "/Consignment/Unit\" 50", "click \"" + Auction + "/Consignment/Up\"");
                Assert.Contains(Language(80000051), messages.List);
                NotSent("c2gs_auction_up", from);

                // Submitting a price above the highest lowers it to the highest, with a message.
                GameSession.Run("type \"" + Auction + "/Consignment/Unit\" 5000", "call \"" + Auction + "/Consignment/Unit\" Submit");
                Assert.Equal("1000", GameSession.Find(Auction + "/Consignment/Unit").GetComponent<UIInput>().value);
                Assert.Contains(Language(908502), messages.List);
                // With one item the total equals the lowered unit price, 1 × 1000.
                Assert.Equal("1000", GameSession.Text(Auction + "/Consignment/Total"));
            }
            CloseAuctionHouse();
            GameSession.Run(EmptyBag, "frames 2");
        }

        /// <summary>
        /// Defines the discount activity so the shop's end time can be worked out once the opening
        /// time below arrives.
        /// </summary>
        private const string DiscountActivity = @"push {""gs2c_activity_data"": {""data"": [{""id"": 1038, ""type"": 0, ""detail_type"": 38}]}}";
        private const string OpenServer = @"push {""gs2c_variant_data_set"": {""variant_type"": 2, ""variant_list"": [{""index"": 10, ""value"": 1797000000}]}}";

        /// <summary>
        /// Two offers: item 50000000 at 30 instead of 50 in index 1, and item 50010001 at 300
        /// instead of 500 in index 2.
        /// </summary>
        private const string DiscountOffers = @"push {""gs2c_discount_shop_op"": {""refresh_time"": 1900000000, ""items"": [
                {""item_data_id"": 50000000, ""index"": 1, ""num"": 5, ""binded"": 0, ""price"": 50, ""new_price"": 30, ""discount"": 6, ""state"": 0},
                {""item_data_id"": 50010001, ""index"": 2, ""num"": 5, ""binded"": 0, ""price"": 500, ""new_price"": 300, ""discount"": 6, ""state"": 0}]}}";

        private static void OpenDiscountShop()
        {
            // The shop's end time comes from its activity: the definition, then the server's opening time, which
            // builds the activities.
            GameSession.Run(DiscountActivity, OpenServer, "frames 2");
            int from = LogCount;
            GameSession.Run("click \"TopRightButtons/Back/Grid/Discount\"");
            c2gs_discount_shop_op op = Sent<c2gs_discount_shop_op>("c2gs_discount_shop_op", from);
            // Type 1 asks for the current offers; the refresh further down sends type 2 on the
            // same message.
            Assert.Equal(1, op.type);
            GameSession.Run(DiscountOffers);
            // Node2 shows only once both pushed offers are laid out.
            GameSession.Until(() => GameSession.Active(Discount + "/Nodes/Node2"));
            GameSession.Run("frames 2");
        }

        private static void CloseDiscountShop()
        {
            GameSession.Run("click \"" + Discount + "/Close\"", "frames 2");
            Assert.False(GameSession.Active(Discount));
        }

        [Fact]
        public void DiscountShopBuysAnOfferOnceAndRefreshesForGold()
        {
            GameSession.EnterGame();
            OpenDiscountShop();
            // SellPrice shows the new price and Price the old one, 30 and 50 for the first offer.
            Assert.Equal("30", GameSession.Text(Discount + "/Nodes/Node1/SellPrice"));
            Assert.Equal("50", GameSession.Text(Discount + "/Nodes/Node1/Price"));
            Assert.False(GameSession.Active(Discount + "/Nodes/Node1/Bought"));

            GameSession.Run("click \"" + Discount + "/Nodes/Node1\"");
            Assert.Equal("30", GameSession.Text(Discount + "/BuyPanel/SellPrice"));
            int from = LogCount;
            GameSession.Run("click \"" + Discount + "/BuyPanel/Buy\"");
            // The request names the offer by its index field, 1 here, not by its place in the
            // grid.
            Assert.Equal(1, Sent<c2gs_discount_shop_buy>("c2gs_discount_shop_buy", from).index);

            // The server's answer: the gold taken and the first offer bought; the other keeps its offer and mark.
            GameSession.Run(@"push {""gs2c_discount_shop_buy"": {""index"": 1, ""bought_num"": 1}}");
            SetGold(70);
            // The Bought mark follows the reply's index, so only Node1 gets it.
            GameSession.Until(() => GameSession.Active(Discount + "/Nodes/Node1/Bought"));
            Assert.False(GameSession.Active(Discount + "/Nodes/Node2/Bought"));
            Assert.Equal("300", GameSession.Text(Discount + "/Nodes/Node2/SellPrice"));
            Assert.Equal("70", GameSession.Text(Discount + "/Gold"));
            using (Messages messages = new Messages())
            {
                GameSession.Run("click \"" + Discount + "/Nodes/Node1\"");
                // Once bought, the offer only raises the one message and no buy panel opens, so it
                // cannot be bought twice.
                Assert.Equal(new[] { Language(950087) }, messages.List.ToArray());
                Assert.False(GameSession.Active(Discount + "/BuyPanel"));
            }

            // No refresh token: the refresh asks for the gold first, then sends the refresh.
            GameSession.Run("click \"" + Discount + "/Refresh\"");
            GameSession.Until(() => GameSession.Active(Hint + "/Right"));
            // The confirmation names the refresh cost, 20 gold, which 100 held covers.
            Assert.Equal(string.Format(Language(905006), 20), GameSession.Text(Hint + "/Text"));
            from = LogCount;
            GameSession.Run("click \"" + Hint + "/Right\"");
            // The refresh request is sent only after the hint's Right button confirms it.
            Assert.Equal(2, Sent<c2gs_discount_shop_op>("c2gs_discount_shop_op", from).type);

            SetGold(100);
            CloseDiscountShop();
        }

        [Fact]
        public void DiscountShopRefusesBuysAndRefreshesTheGoldDoesNotCover()
        {
            GameSession.EnterGame();
            OpenDiscountShop();
            int from = LogCount;
            // Node2 costs 300 against 100 gold held, so Buy shows the hint instead of sending.
            GameSession.Run("click \"" + Discount + "/Nodes/Node2\"", "click \"" + Discount + "/BuyPanel/Buy\"");
            GameSession.Until(() => GameSession.Active(Hint + "/Text"));
            Assert.Equal(Language(100016), GameSession.Text(Hint + "/Text"));
            CloseHint();
            NotSent("c2gs_discount_shop_buy", from);

            // With 10 gold the 20-gold refresh is refused before any confirmation.
            SetGold(10);
            GameSession.Run("click \"" + Discount + "/Refresh\"");
            GameSession.Until(() => GameSession.Active(Hint + "/Text"));
            Assert.Equal(Language(100016), GameSession.Text(Hint + "/Text"));
            CloseHint();
            // NotSent from the same mark covers the refused refresh; the open request was sent
            // before that mark.
            NotSent("c2gs_discount_shop_op", from);
            SetGold(100);
            CloseDiscountShop();
        }

        /// <summary>
        /// Two packages: 60 gold for 6 and 300 gold for 30; only the second has an extra award, so
        /// only its Extra mark shows.
        /// </summary>
        private const string PayList = @"push {""gs2c_get_pay_list"": {""pay_list"": [
            {""id"": 1, ""type"": 0, ""real_money"": 6, ""game_money"": 60, ""first_pay_award"": 60, ""extra_award"": 0, ""isBind"": 0},
            {""id"": 2, ""type"": 0, ""real_money"": 30, ""game_money"": 300, ""first_pay_award"": 300, ""extra_award"": 30, ""isBind"": 1}]}}";

        private static void CloseVip()
        {
            GameSession.Run("click \"" + Vip + "/Close\"", "frames 2");
            Assert.False(GameSession.Active(Vip));
        }

        /// <summary>
        /// Picks the first package and confirms it; the client asks the server how to pay.
        /// </summary>
        private static void PickFirstPackage()
        {
            int from = LogCount;
            // The first node keeps the template's name, so this path picks the first package; the
            // second shows as Node(Clone).
            GameSession.Run("click \"" + Vip + "/Prepaid/List/View/Grid/Node\"");
            GameSession.Until(() => GameSession.Active(Hint + "/Center"));
            // The confirmation names the gold and the price of that package, "60 gold" and 6 for
            // the first.
            Assert.Equal(string.Format(Language(70340), "60 gold", 6), GameSession.Text(Hint + "/Text"));
            GameSession.Run("click \"" + Hint + "/Center\"");
            // Confirming sends c2gs_pay_type; each pushed gs2c_pay_type below answers it and picks
            // how the pay goes on.
            GameSession.Sent("c2gs_pay_type", from);
        }

        [Fact]
        public void RechargeListsThePackagesAndPaysTheWayTheServerSays()
        {
            GameSession.EnterGame();
            int from = LogCount;
            GameSession.Run("click \"TopRightButtons/Back/Grid/Recharge\"");
            GameSession.Sent("c2gs_get_pay_list", from);
            GameSession.Run(PayList);
            string second = Vip + "/Prepaid/List/View/Grid/Node(Clone)";
            GameSession.Until(() => GameSession.Active(second));
            GameSession.Run("frames 2");
            // Opened from the recharge button, the screen shows the package list and hides the
            // privilege page.
            Assert.False(GameSession.Active(Vip + "/Privilege"));
            Assert.Equal(string.Format(Language(100004), 60), GameSession.Text(Vip + "/Prepaid/List/View/Grid/Node/Gold"));
            Assert.Equal(string.Format(Language(100004), 300), GameSession.Text(second + "/Gold"));
            Assert.True(GameSession.Active(second + "/Extra"));
            // At VIP 0 the progress shows 100; at VIP 1 the VIP test expects 500 in the same
            // place.
            Assert.Equal("100", GameSession.Text(Vip + "/Progress/Money"));

            // Paid with game points: the server is asked to sell the package.
            PickFirstPackage();
            from = LogCount;
            // Pay type 3 makes the client ask the server to sell package id 1 right away.
            GameSession.Run(@"push {""gs2c_pay_type"": {""type"": 3}}");
            Assert.Equal(1, Sent<c2gs_pay_buy>("c2gs_pay_buy", from).id);

            // Through the Google store and the platform SDK the billing stand-ins answer unpaid: nothing is
            // bought, the gold stays, the screen stays as it was.
            PickFirstPackage();
            from = LogCount;
            // Types 1 and 2 go to outside billing, and no pay_buy request follows either of them.
            GameSession.Run(@"push {""gs2c_pay_type"": {""type"": 1}}", "frames 5");
            PickFirstPackage();
            GameSession.Run(@"push {""gs2c_pay_type"": {""type"": 2}}", "frames 5");
            NotSent("c2gs_pay_buy", from);
            // The gold stays 100 because only a server push changes it.
            Assert.Equal(100, Player.m_gold);
            Assert.True(GameSession.Active(Vip + "/Prepaid/List"));

            // The app store is not offered here.
            using (Messages messages = new Messages())
            {
                PickFirstPackage();
                // Type 0 sends nothing and shows only the one message.
                GameSession.Run(@"push {""gs2c_pay_type"": {""type"": 0}}", "frames 3");
                Assert.Equal(new[] { Language(950102) }, messages.List.ToArray());
            }

            // Opened again with a new list, the first node shows another package, and its confirmation names that one.
            CloseVip();
            // The screen asks for the list anew on each open, so the pushed list replaces the one
            // before it.
            GameSession.Run("click \"TopRightButtons/Back/Grid/Recharge\"");
            GameSession.Run(@"push {""gs2c_get_pay_list"": {""pay_list"": [
                {""id"": 2, ""type"": 0, ""real_money"": 30, ""game_money"": 300, ""first_pay_award"": 300, ""extra_award"": 30, ""isBind"": 1}]}}");
            // The wait passes only when the first node shows the new package's 300 gold.
            GameSession.Until(() => GameSession.Text(Vip + "/Prepaid/List/View/Grid/Node/Gold") == string.Format(Language(100004), 300));
            GameSession.Run("click \"" + Vip + "/Prepaid/List/View/Grid/Node\"");
            GameSession.Until(() => GameSession.Active(Hint + "/Center"));
            // The confirmation follows what the node now shows: "300 gold" for 30.
            Assert.Equal(string.Format(Language(70340), "300 gold", 30), GameSession.Text(Hint + "/Text"));
            CloseHint();
            CloseVip();
        }

        [Fact]
        public void VipScreenBuysTheLevelGiftAndClaimsTheDailyReward()
        {
            GameSession.EnterGame();
            // VIP 1, with variant 17 at 0 so the level gift is not yet taken, and variant 42 at 1,
            // the value under which the daily claim button shows.
            GameSession.Run(@"push {""gs2c_player_single_property"": {""type"": 18, ""value"": 1}}",
                @"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 17, ""value"": 0}, {""index"": 42, ""value"": 1}]}}");
            GameSession.Until(() => Player.m_vipLevel == 1);
            // Opened from the VIP head button, the screen shows the privilege page at the player's
            // own level.
            GameSession.Run("click \"HeadInfo/Vip\"");
            // The page of the player's level, once the panel has started (its rewards shown).
            GameSession.Until(() => GameSession.Text(Vip + "/Privilege/Reward/Title") == string.Format(Language(100005), 1)
                && GameSession.Active(Vip + "/Privilege/Reward/Item1"));
            Assert.False(GameSession.Active(Vip + "/Prepaid"));
            Assert.True(GameSession.Active(Vip + "/Privilege/Reward/Get"));
            Assert.Equal("5", GameSession.Text(Vip + "/Privilege/Reward/Item1/Number"));
            Assert.Equal("500", GameSession.Text(Vip + "/Progress/Money"));

            // The gift is bought through a confirmation; the request goes out only on the hint's
            // Right button.
            GameSession.Run("click \"" + Vip + "/Privilege/Reward/Get\"");
            GameSession.Until(() => GameSession.Active(Hint + "/Right"));
            int from = LogCount;
            GameSession.Run("click \"" + Hint + "/Right\"");
            c2gs_get_vip_award award = Sent<c2gs_get_vip_award>("c2gs_get_vip_award", from);
            // Type 1 is the level gift, type 2 the daily reward, and both carry the level of the
            // page shown.
            Assert.Equal(1, award.type);
            Assert.Equal(1, award.vip_level);
            // The server marks the level gift taken (bit 0 of the VIP award variant) and answers.
            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 17, ""value"": 1}]}}",
                @"push {""gs2c_get_vip_award"": {""ret_code"": 0, ""type"": 1, ""vip_level"": 1}}");
            // IsGet follows the pushed variant, not the reply alone: both are pushed before the
            // wait.
            GameSession.Until(() => GameSession.Active(Vip + "/Privilege/Reward/IsGet"));
            Assert.False(GameSession.Active(Vip + "/Privilege/Reward/Get"));

            from = LogCount;
            GameSession.Run("click \"" + Vip + "/Privilege/Daily/Get\"");
            award = Sent<c2gs_get_vip_award>("c2gs_get_vip_award", from);
            Assert.Equal(2, award.type);
            Assert.Equal(1, award.vip_level);
            // Variant 42 going from 1 to 2 marks the daily reward taken, and its claim button is
            // swapped for IsGet.
            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 42, ""value"": 2}]}}",
                @"push {""gs2c_get_vip_award"": {""ret_code"": 0, ""type"": 2, ""vip_level"": 1}}");
            GameSession.Until(() => GameSession.Active(Vip + "/Privilege/Daily/IsGet"));
            Assert.False(GameSession.Active(Vip + "/Privilege/Daily/Get"));

            CloseVip();
            // Puts VIP and both variants back to the values this test started from.
            GameSession.Run(@"push {""gs2c_player_single_property"": {""type"": 18, ""value"": 0}}",
                @"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 17, ""value"": 0}, {""index"": 42, ""value"": 1}]}}");
            GameSession.Until(() => Player.m_vipLevel == 0);
        }

        [Fact]
        public void VipGiftNeedsTheGoldAndTheDailyRewardIsOfferedOnTheOwnLevelOnly()
        {
            GameSession.EnterGame();
            // VIP 2 with the same untaken gift and daily values as the VIP 1 test.
            GameSession.Run(@"push {""gs2c_player_single_property"": {""type"": 18, ""value"": 2}}",
                @"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 17, ""value"": 0}, {""index"": 42, ""value"": 1}]}}");
            GameSession.Until(() => Player.m_vipLevel == 2);
            SetGold(10);
            GameSession.Run("click \"HeadInfo/Vip\"");
            GameSession.Until(() => GameSession.Text(Vip + "/Privilege/Reward/Title") == string.Format(Language(100005), 2)
                && GameSession.Active(Vip + "/Privilege/Reward/Item2"));
            // The cost shows in red NGUI markup because 50 is more than the 10 gold held.
            Assert.Equal("[ff0000]50[-]", GameSession.Text(Vip + "/Privilege/Reward/Cost"));

            // 50 gold for the VIP 2 gift with 10 held: the no-gold hint instead of the request.
            int from = LogCount;
            GameSession.Run("click \"" + Vip + "/Privilege/Reward/Get\"");
            GameSession.Until(() => GameSession.Active(Hint + "/Right"));
            // The confirmation is accepted, and the gold is checked only after it, which turns the
            // hint into the no-gold one with a Center button.
            GameSession.Run("click \"" + Hint + "/Right\"");
            GameSession.Until(() => GameSession.Active(Hint + "/Center"));
            Assert.Equal(Language(100016), GameSession.Text(Hint + "/Text"));
            CloseHint();

            // One page back (VIP 1): its gift can be bought, its daily reward is not the player's own and has no
            // claim button.
            GameSession.Run("click \"" + Vip + "/Privilege/Last\"");
            Assert.Equal(string.Format(Language(100005), 1), GameSession.Text(Vip + "/Privilege/Reward/Title"));
            Assert.True(GameSession.Active(Vip + "/Privilege/Reward/Get"));
            // The daily claim shows only on the player's own level, 2, so the VIP 1 page has none.
            Assert.False(GameSession.Active(Vip + "/Privilege/Daily/Get"));
            GameSession.Run("click \"" + Vip + "/Privilege/Next\"");
            Assert.True(GameSession.Active(Vip + "/Privilege/Daily/Get"));
            // The mark was taken before the refused gift, so this check covers both the gift and
            // the daily reward.
            NotSent("c2gs_get_vip_award", from);

            CloseVip();
            SetGold(100);
            GameSession.Run(@"push {""gs2c_player_single_property"": {""type"": 18, ""value"": 0}}");
            GameSession.Until(() => Player.m_vipLevel == 0);
        }

        [Fact]
        public void FirstPayGiftIsClaimedOnceThePayIsMade()
        {
            GameSession.EnterGame();
            string button = "TopRightButtons/Back/Grid/FirstPay";
            // Variant 5 drives the first-pay states: 0 not paid, 1 paid but not taken, 3 taken;
            // the main-screen button shows at 0.
            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 5, ""value"": 0}]}}");
            GameSession.Until(() => GameSession.Active(button));
            GameSession.Run("click \"" + button + "\"");
            GameSession.Until(() => GameSession.Active("UIFirstPay(Clone)/Button"));
            GameSession.Run("frames 2");
            // The cost text carries the first package's price, 6.
            Assert.Equal(string.Format(Language(902112), 6), GameSession.Text("UIFirstPay(Clone)/Cost"));
            Assert.Equal(Language(70339), GameSession.Text("UIFirstPay(Clone)/Button/Label"));
            Assert.True(GameSession.Active("UIFirstPay(Clone)/Rewards/Grid/Prop"));

            // Paid, not yet taken: the button claims the gift.
            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 5, ""value"": 1}]}}");
            // Once the variant reads 1 the button's label changes to the claim text.
            GameSession.Until(() => GameSession.Text("UIFirstPay(Clone)/Button/Label") == Language(80034));
            int from = LogCount;
            GameSession.Run("click \"UIFirstPay(Clone)/Button\"");
            // The claim names gift id 1, the first recharge's.
            Assert.Equal(1, Sent<c2gs_get_first_pay_award>("c2gs_get_first_pay_award", from).id);

            // Taken: the screen moves on to the second recharge's gift, not yet paid.
            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 5, ""value"": 3}]}}");
            // At 3 the first gift is taken, and Title2 and the second package's price, 30, show.
            GameSession.Until(() => GameSession.Active("UIFirstPay(Clone)/Title2"));
            Assert.Equal(string.Format(Language(902112), 30), GameSession.Text("UIFirstPay(Clone)/Cost"));
            Assert.Equal(Language(70339), GameSession.Text("UIFirstPay(Clone)/Button/Label"));

            // Not paid: the button closes the gift and asks for the recharge list.
            from = LogCount;
            GameSession.Run("click \"UIFirstPay(Clone)/Button\"");
            GameSession.Sent("c2gs_get_pay_list", from);
            // The gift screen closes at once on this click, but its main-screen button stays,
            // since the second gift is still open.
            Assert.False(GameSession.Active("UIFirstPay(Clone)"));
            Assert.True(GameSession.Find(button).activeSelf);
            GameSession.Run(PayList);
            // The recharge screen opens only after the pushed list arrives.
            GameSession.Until(() => GameSession.Active(Vip));
            CloseVip();
        }

        [Fact]
        public void VipServiceChecksTheNumbersBeforeSendingThem()
        {
            GameSession.EnterGame();
            string form = "UIVIPService(Clone)";
            // Variant 75 at 1 shows the VIP service button; at 2, set at the end, the button goes
            // away.
            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 75, ""value"": 1}]}}");
            GameSession.Until(() => GameSession.Active("TopRightButtons/VipGuest/VipService"));
            GameSession.Run("click \"TopRightButtons/VipGuest/VipService\"");
            GameSession.Until(() => GameSession.Active(form + "/Sure"));
            GameSession.Run("frames 2");

            int from = LogCount;
            using (Messages messages = new Messages())
            {
                // Sure with both fields empty gives the first message; a 3-digit phone gives the
                // second; neither sends.
                GameSession.Run("click \"" + form + "/Sure\"");
                GameSession.Run("type \"" + form + "/Chat\" 12345", "type \"" + form + "/Phone\" 123", "click \"" + form + "/Sure\"");
                Assert.Equal(new[] { Language(901664), Language(320801) }, messages.List.ToArray());
            }
            NotSent("c2gs_distinguished_guest", from);

            // An 11-digit phone passes the check, and the request carries type 2 with the chat
            // number typed earlier.
            GameSession.Run("type \"" + form + "/Phone\" 13812345678", "click \"" + form + "/Sure\"");
            c2gs_distinguished_guest guest = Sent<c2gs_distinguished_guest>("c2gs_distinguished_guest", from);
            Assert.Equal(2, guest.type);
            Assert.Equal("12345", guest.qq);

            from = LogCount;
            GameSession.Run("click \"" + form + "/Copy\"");
            // Copy sends type 1 and then disables itself, so it sends once per opening.
            Assert.Equal(1, Sent<c2gs_distinguished_guest>("c2gs_distinguished_guest", from).type);
            Assert.False(GameSession.Find(form + "/Copy").GetComponent<UIButton>().isEnabled);

            GameSession.Run("click \"" + form + "/Exit\"", "frames 2");
            Assert.False(GameSession.Active(form));
            GameSession.Run(@"push {""gs2c_variant_data_set"": {""variant_type"": 1, ""variant_list"": [{""index"": 75, ""value"": 2}]}}");
            GameSession.Until(() => !GameSession.Active("TopRightButtons/VipGuest/VipService"));
        }
    }
}
