/*
 * Drives the running game client through its UI to check the bag, character, warehouse, shop,
 * forge, wing, title and guide panels. Each test enters the game and fakes server replies by
 * pushing JSON messages through GameSession. It clicks and drags by object path, then reads
 * sprites, labels and the server log to see what the client drew and sent. Requests are found by
 * marking the log length before an action and searching only after that mark. Every test ends in a
 * finally block that calls CloseAll, so the next test starts on the main screen with an empty bag
 * and no open functions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoNetWorkMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Items and equipment: the bag, character and warehouse; sell and break down; the forge (strengthen,
    /// baptize, recast and gems, star-up, medal); the wing; titles, set bonuses and the become-stronger guide. Each test
    /// fills the bag by pushing gs2c_bag_items, opens its panel from the main screen and empties the bag again at the end.
    /// </summary>
    public class ItemsTests
    {
        /// <summary>
        /// Path of the main-screen button that opens the character and bag panel; CloseAll waits
        /// for it to show again as its sign that the panels are shut.
        /// </summary>
        private const string Package = "UI Root/Camera/Anchor/Panel/Anchor(Right)/RightButtons/Package";
        /// <summary>
        /// Root of the bag grid's first page, ending in a slash so a slot name such as
        /// PackageItem_0 can be appended directly. The views are reused from page to page, so
        /// PackageItem_n is the nth slot of whichever page is showing.
        /// </summary>
        private const string Bag = "UIMainCharacter(Clone)/Right/Equip/Grid/Box_1/";
        /// <summary>
        /// Root of the shared confirm pop-up, ending in a slash like Bag. Its Right button confirms
        /// or goes to get the missing cost, its Left button dismisses, and its Text label holds the
        /// formatted question.
        /// </summary>
        private const string Hint = "UICommonHint(Clone)/";

        // The level-50 blade of the forge tests: two base attributes, one random, a gem in hole 1 and an empty hole 2.
        private const string Blade = "{\"id\": 601, \"item_id\": 10100050, \"type\": 3, \"count\": 1, \"index\": 0, "
            + "\"base\": [{\"id\": 6, \"value\": 10}, {\"id\": 7, \"value\": 20}], \"rand\": [{\"id\": 2, \"value\": 30}], "
            + "\"stones\": [{\"hole_id\": 1, \"type\": 1, \"stone_data_id\": 41010001}, {\"hole_id\": 2, \"type\": 1, \"stone_data_id\": 0}]}";

        /// <summary>
        /// Equips a bound weapon from the bag and takes it off again. The bag item is at index 0,
        /// so both the equip request and the later sync carry index 0. The tips button label
        /// switches between two language strings depending on whether the item is in the bag or
        /// worn.
        /// </summary>
        [Fact]
        public void BagEquipsAndTakesOffAnItem()
        {
            GameSession.EnterGame();
            try
            {
                PushBag("{\"id\": 501, \"item_id\": 10100001, \"type\": 3, \"count\": 1, \"index\": 0, \"bind\": 1}");
                OpenBag();
                Assert.Equal("icon_weapon_1", Sprite(Bag + "PackageItem_0/Icon"));

                // Marks the log length so GameSession.Sent only matches a c2gs_equip_item sent by
                // the click below, and not one from an earlier step or test.
                int from = GameSession.Server.Log.Count;
                Click(Bag + "PackageItem_0/Icon");
                GameSession.Until(() => GameSession.Active("UIGoodsTips(Clone)/EquipGoodsTips/Buttons/Use"));
                Assert.Equal(Language(800011), GameSession.Text("UIGoodsTips(Clone)/EquipGoodsTips/Buttons/Use/Label"));
                Click("UIGoodsTips(Clone)/EquipGoodsTips/Buttons/Use");
                c2gs_equip_item equip = (c2gs_equip_item)GameSession.Sent("c2gs_equip_item", from).Message;
                Assert.Equal(0, equip.index);
                Assert.Equal((int)CommonEnum.EquipPart.Weapon, equip.part);

                // The client only moves the item after the server's sync event, so the worn slot
                // and the emptied bag view are checked after this push and not after the click.
                // Part 5 is the same part the unequip request is expected to carry further down.
                Push("{\"gs2c_sync_equip_event\": {\"player_id\": " + PlayerId + ", \"part\": 5, \"index\": 0, \"is_equip\": 1}}");
                GameSession.Until(() => Sprite("UIMainCharacter(Clone)/Left/Character/Equips/Weapon/good") == "icon_weapon_1");
                // The item was pushed with bind 1, and the worn slot shows its lock object.
                Assert.True(GameSession.Active("UIMainCharacter(Clone)/Left/Character/Equips/Weapon/lock"));
                Assert.Equal(string.Empty, Sprite(Bag + "PackageItem_0/Icon"));

                // The model turns while ModelLeft is held.
                Transform model = GameSession.Find("UIMainCharacter(Clone)/Left/Character/Model").transform;
                Quaternion facing = model.localRotation;
                // Holds the button down for three frames, then releases it. Any change of the
                // model's local rotation counts as turning, so the test does not depend on the
                // turning speed.
                GameSession.Run("press \"UIMainCharacter(Clone)/Left/Character/ModelLeft\" down", "frames 3", "press \"UIMainCharacter(Clone)/Left/Character/ModelLeft\" up");
                Assert.True(model.localRotation != facing);

                from = GameSession.Server.Log.Count;
                Click("UIMainCharacter(Clone)/Left/Character/Equips/Weapon");
                GameSession.Until(() => GameSession.Active("UIGoodsTips(Clone)/EquipGoodsTips/Buttons/Use"));
                Assert.Equal(Language(800012), GameSession.Text("UIGoodsTips(Clone)/EquipGoodsTips/Buttons/Use/Label"));
                Click("UIGoodsTips(Clone)/EquipGoodsTips/Buttons/Use");
                Assert.Equal(5, ((c2gs_unequip_item)GameSession.Sent("c2gs_unequip_item", from).Message).part);

                // is_equip 0 returns the weapon to bag index 0, so bag view 0 shows its icon again
                // and the worn slot's sprite is cleared.
                Push("{\"gs2c_sync_equip_event\": {\"player_id\": " + PlayerId + ", \"part\": 5, \"index\": 0, \"is_equip\": 0}}");
                GameSession.Until(() => Sprite(Bag + "PackageItem_0/Icon") == "icon_weapon_1");
                Assert.Equal(string.Empty, Sprite("UIMainCharacter(Clone)/Left/Character/Equips/Weapon/good"));
            }
            finally
            {
                CloseAll();
            }
        }

        /// <summary>
        /// Uses items from the bag, shows money and the slot count, and sends a sort. The views
        /// fill in index order: the item at index 3 shows in view 0 and the one at index 4 in view
        /// 1, while every request carries the bag index and not the view number.
        /// </summary>
        [Fact]
        public void BagUsesAnItemSortsAndShowsTheMoney()
        {
            GameSession.EnterGame();
            try
            {
                PushBag("{\"id\": 502, \"item_id\": 50000000, \"type\": 5, \"count\": 5, \"index\": 3}",
                    "{\"id\": 503, \"item_id\": 48000001, \"type\": 1, \"count\": 1, \"index\": 4}");
                OpenBag();
                Assert.Equal("5", GameSession.Text(Bag + "PackageItem_0/Num"));

                int from = GameSession.Server.Log.Count;
                Click(Bag + "PackageItem_0/Icon");
                GameSession.Until(() => GameSession.Active("UIGoodsTips(Clone)/OtherGoodsTips/Buttons/Use"));
                Assert.False(GameSession.Active("UIGoodsTips(Clone)/EquipGoodsTips"));
                Click("UIGoodsTips(Clone)/OtherGoodsTips/Buttons/Use");
                // The plain use button sends the bag index 3 with num 1, one of the five in the
                // stack.
                c2gs_use_item use = (c2gs_use_item)GameSession.Sent("c2gs_use_item", from).Message;
                Assert.Equal(3, use.index);
                Assert.Equal(1, use.num);

                // The reply's change of type 1 sets the stack count to 4 (5 minus the one used).
                // Money type 2 is what the Gold label shows.
                Push("{\"gs2c_item_change\": {\"temp\": 1, \"index\": 3, \"changes\": [{\"type\": 1, \"value\": 4}]}}");
                Push("{\"gs2c_money_changed\": {\"money_type\": 2, \"money_value\": 250}}");
                GameSession.Until(() => GameSession.Text(Bag + "PackageItem_0/Num") == "4" && GameSession.Text("UIMainCharacter(Clone)/Top/Gold") == "250");
                // Two occupied slots out of the 50 the bag holds.
                Assert.Equal("2/50", GameSession.Text("UIMainCharacter(Clone)/Top/BagNum"));

                // An item of type 1, detail type 1 is used once the 2.5 s progress bar has filled.
                from = GameSession.Server.Log.Count;
                Click(Bag + "PackageItem_1/Icon");
                GameSession.Until(() => GameSession.Active("UIGoodsTips(Clone)/OtherGoodsTips/Buttons/Use"));
                Click("UIGoodsTips(Clone)/OtherGoodsTips/Buttons/Use");
                // The progress pop-up's title is language string 800014 formatted with the item's
                // name. While it shows, the log after the mark must still hold no use request.
                GameSession.Until(() => GameSession.Text("UICommonProgress(Clone)/Title") == string.Format(Language(800014), "Old Treasure Map"));
                Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_use_item");
                // The request sent once the bar has filled carries bag index 4, the second item.
                // The test then waits for the progress pop-up to close so it does not stay open
                // into the sort step.
                Assert.Equal(4, ((c2gs_use_item)GameSession.Sent("c2gs_use_item", from).Message).index);
                GameSession.Until(() => !GameSession.Active("UICommonProgress(Clone)"));

                from = GameSession.Server.Log.Count;
                Click("UIMainCharacter(Clone)/Top/Sort");
                // Sort sends type 1, and the button label reads "10" straight after the click.
                Assert.Equal(1, ((c2gs_bag_sort)GameSession.Sent("c2gs_bag_sort", from).Message).type);
                Assert.Equal("10", GameSession.Text("UIMainCharacter(Clone)/Top/Sort/Label"));
                // Puts gold back to 100, the same value LockedBagSlotsOnALaterPageOpenForGold
                // restores in its finally block.
                Push("{\"gs2c_money_changed\": {\"money_type\": 2, \"money_value\": 100}}");
            }
            finally
            {
                CloseAll();
            }
        }

        /// <summary>
        /// Moves items between bag and warehouse, then checks the full-warehouse refusal and the
        /// warehouse page of locked slots. Message pushes use type 1 for the bag and type 2 for the
        /// warehouse. The slot count and the NewMessage listener are restored in finally even if an
        /// assertion fails.
        /// </summary>
        [Fact]
        public void WarehouseTakesAndGivesBackItemsAndRefusesWhenFull()
        {
            GameSession.EnterGame();
            ItemManager items = GameGlobalData.instance.playerData.m_items;
            // The starting slot count, used at the end to push a negative add_grids that takes
            // back exactly the slots this test opened.
            int boxes = items.CurBoxNum;
            List<string> messages = new List<string>();
            Action<string> onMessage = messages.Add;
            // Collects every string raised through UIEventEnum.NewMessage. The refusal is checked
            // by its language string in this list, because the refusal shows no pop-up to read.
            UIEventManager.instance.AddEvent<string>(UIEventEnum.NewMessage, onMessage);
            try
            {
                PushBag("{\"id\": 502, \"item_id\": 50000000, \"type\": 5, \"count\": 5, \"index\": 1}");
                Push("{\"gs2c_bag_items\": {\"type\": 2, \"items\": [{\"id\": 503, \"item_id\": 50010001, \"type\": 5, \"count\": 2, \"index\": 0}]}}");
                OpenBag();
                Click("UIMainCharacter(Clone)/Top/WHouse");
                GameSession.Until(() => GameSession.Active("UIMainCharacter(Clone)/Left/WHouse/Grid/Box_1/PackageItem_0"));
                Assert.False(GameSession.Active("UIMainCharacter(Clone)/Left/Character"));
                Assert.Equal("icon_mp_potion", Sprite("UIMainCharacter(Clone)/Left/WHouse/Grid/Box_1/PackageItem_0/Icon"));
                // One warehouse item out of 30 warehouse slots.
                Assert.Equal("1/30", GameSession.Text("UIMainCharacter(Clone)/Left/WHouse/Num"));

                int from = GameSession.Server.Log.Count;
                // With the warehouse open, clicking a bag item sends it straight across with no
                // tips pop-up. The request carries the item's bag index 1, although the item shows
                // in view 0.
                Click(Bag + "PackageItem_0/Icon");
                Assert.Equal(1, ((c2gs_bag_to_warehouse)GameSession.Sent("c2gs_bag_to_warehouse", from).Message).index);
                // The server moves the item in two messages: a delete from the bag (type 1) and an
                // add to the warehouse (type 2). The warehouse count then goes from 1/30 to 2/30.
                Push("{\"gs2c_bag_delete_items\": {\"type\": 1, \"indexs\": [1]}}");
                Push("{\"gs2c_bag_add_item\": {\"type\": 2, \"add_item\": {\"id\": 502, \"item_id\": 50000000, \"type\": 5, \"count\": 5, \"index\": 1}}}");
                GameSession.Until(() => GameSession.Text("UIMainCharacter(Clone)/Left/WHouse/Num") == "2/30");
                Assert.Equal("icon_hp_potion", Sprite("UIMainCharacter(Clone)/Left/WHouse/Grid/Box_1/PackageItem_1/Icon"));
                Assert.Equal(string.Empty, Sprite(Bag + "PackageItem_0/Icon"));

                from = GameSession.Server.Log.Count;
                Click("UIMainCharacter(Clone)/Left/WHouse/Grid/Box_1/PackageItem_0/Icon");
                Assert.Equal(0, ((c2gs_warehouse_to_bag)GameSession.Sent("c2gs_warehouse_to_bag", from).Message).index);

                // A full warehouse (30 of 30) refuses a bag item with a message and sends nothing.
                List<string> full = new List<string>();
                // Builds 30 warehouse items at indexes 0 to 29 with ids 800 to 829, which fills
                // every warehouse slot.
                for (int i = 0; i < 30; i++)
                {
                    full.Add("{\"id\": " + (800 + i) + ", \"item_id\": 50010001, \"type\": 5, \"count\": 1, \"index\": " + i + "}");
                }
                Push("{\"gs2c_bag_items\": {\"type\": 2, \"items\": [" + string.Join(", ", full) + "]}}");
                // Refills the bag after the warehouse push. The wait below makes sure the potion
                // is drawn before its click.
                PushBag("{\"id\": 502, \"item_id\": 50000000, \"type\": 5, \"count\": 5, \"index\": 1}");
                GameSession.Until(() => Sprite(Bag + "PackageItem_0/Icon") == "icon_hp_potion");
                // Clears the list so only a message raised by this click can satisfy the check.
                messages.Clear();
                from = GameSession.Server.Log.Count;
                Click(Bag + "PackageItem_0/Icon");
                GameSession.Run("frames 5");
                Assert.Contains(Language(70382), messages);
                Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_bag_to_warehouse");

                // Five more slots show in the count at once, and a swipe reaches page 2 (slots 20-39: 30-34 open).
                Push("{\"gs2c_open_bag\": {\"add_grids\": 5}}");
                // Waits on the manager's own count instead of a label. That count is also the
                // value the finally block restores.
                GameSession.Until(() => items.CurBoxNum == boxes + 5);
                Assert.Equal("30/35", GameSession.Text("UIMainCharacter(Clone)/Left/WHouse/Num"));
                string page = "\"UIMainCharacter(Clone)/Left/WHouse/Grid/Box_1\"";
                // One leftward drag of 80 turns the warehouse grid to page 2, where view n is slot
                // 20 + n. View 14 is slot 34, the last of the 35 open slots, so it shows empty.
                // View 15 is slot 35, which shows the locked sprite.
                GameSession.Run("press " + page + " down", "drag " + page + " -80 0", "press " + page + " up", "frames 2");
                Assert.Equal(string.Empty, Sprite("UIMainCharacter(Clone)/Left/WHouse/Grid/Box_1/PackageItem_14/Icon"));
                Assert.Equal("fra_gezisuo", Sprite("UIMainCharacter(Clone)/Left/WHouse/Grid/Box_1/PackageItem_15/Icon"));
            }
            finally
            {
                // add_grids of boxes minus the current count is negative after the test opened
                // slots. For example, after the +5 above it pushes -5 and waits until the count is
                // back to where it started.
                Push("{\"gs2c_open_bag\": {\"add_grids\": " + (boxes - items.CurBoxNum) + "}}");
                GameSession.Until(() => items.CurBoxNum == boxes);
                UIEventManager.instance.RemoveEvent<string>(UIEventEnum.NewMessage, onMessage);
                // Empties the warehouse, since CloseAll only empties the bag.
                Push("{\"gs2c_bag_items\": {\"type\": 2, \"items\": []}}");
                CloseAll();
            }
        }

        /// <summary>
        /// Opens locked bag slots for gold and checks that a later opening asks a higher price. The
        /// starting slot count is saved, and the finally block pushes the difference back, here -25
        /// after the +5 and +20 openings.
        /// </summary>
        [Fact]
        public void LockedBagSlotsOnALaterPageOpenForGold()
        {
            GameSession.EnterGame();
            ItemManager items = GameGlobalData.instance.playerData.m_items;
            int boxes = items.CurBoxNum;
            try
            {
                PushBag();
                OpenBag();
                // The swipes are fired straight on the grid's UIEventListener: press down, drag 80
                // to the left, release. Each pass turns one page.
                GameObject box = GameSession.Find("UIMainCharacter(Clone)/Right/Equip/Grid/Box_1");
                // Two leftward swipes turn to page 3 (slots 40-59); slot 50, the first one past the 50 open slots, is view 10.
                for (int i = 0; i < 2; i++)
                {
                    UIEventListener listener = box.GetComponent<UIEventListener>();
                    listener.onPress(box, true);
                    listener.onDrag(box, new Vector2(-80f, 0f));
                    listener.onPress(box, false);
                }
                // Page 3 maps view n to slot 40 + n. View 10 is slot 50, past the 50 open slots,
                // so it shows locked. View 9 is slot 49, which is open and empty.
                Assert.Equal("fra_gezisuo", Sprite(Bag + "PackageItem_10/Icon"));
                Assert.Equal(string.Empty, Sprite(Bag + "PackageItem_9/Icon"));

                int from = GameSession.Server.Log.Count;
                // Clicking a locked slot asks through the hint pop-up, whose text is language
                // string 902301 formatted with two values, here 10 and 10.
                Click(Bag + "PackageItem_10");
                GameSession.Until(() => GameSession.Active(Hint + "Right"));
                Assert.Equal(string.Format(Language(902301), 10, 10), GameSession.Text(Hint + "Text"));
                // Below level 10, 30 gold is enough for the 10-gold opening.
                Push("{\"gs2c_money_changed\": {\"money_type\": 2, \"money_value\": 30}}");
                Click(Hint + "Right");
                // Only checks that a c2gs_open_bag went out after the mark. The slots do not open
                // until the reply below.
                GameSession.Sent("c2gs_open_bag", from);

                // The reply opens slots 50-54 of the bag (and five of the warehouse); slot 55 stays locked.
                Push("{\"gs2c_open_bag\": {\"add_grids\": 5}}");
                // After +5, slots 50 to 54 are open, so view 14 (slot 54) is empty and view 15
                // (slot 55) is still locked. The label reads 0/55 because the bag holds no items.
                GameSession.Until(() => Sprite(Bag + "PackageItem_14/Icon") == string.Empty && GameSession.Text("UIMainCharacter(Clone)/Top/BagNum") == "0/55");
                Assert.Equal("fra_gezisuo", Sprite(Bag + "PackageItem_15/Icon"));
                Assert.Equal(boxes + 5, items.CurBoxNum);

                // After five openings (75 slots) the sixth has its price and level too: slot 75 is view 15 of page 4.
                Push("{\"gs2c_open_bag\": {\"add_grids\": 20}}");
                GameSession.Until(() => items.CurBoxNum == boxes + 25);
                string page = "\"UIMainCharacter(Clone)/Right/Equip/Grid/Box_1\"";
                // A third page turn shows page 4, slots 60 to 79. There view 15 is slot 75, the
                // first slot past the 75 opened so far, and its hint is formatted with 60 and 60.
                GameSession.Run("press " + page + " down", "drag " + page + " -80 0", "press " + page + " up", "frames 2");
                Click(Bag + "PackageItem_15");
                GameSession.Until(() => GameSession.Active(Hint + "Right"));
                Assert.Equal(string.Format(Language(902301), 60, 60), GameSession.Text(Hint + "Text"));
            }
            finally
            {
                // The bag and warehouse panels hear the slots taken back, as they heard them opened.
                Push("{\"gs2c_open_bag\": {\"add_grids\": " + (boxes - items.CurBoxNum) + "}}");
                GameSession.Until(() => items.CurBoxNum == boxes);
                // Restores gold to 100 after the 30 pushed above.
                Push("{\"gs2c_money_changed\": {\"money_type\": 2, \"money_value\": 100}}");
                CloseAll();
            }
        }

        /// <summary>
        /// Breaks down and sells bag items from the shop panel, which opens from the character
        /// panel's AHouse button. Rows counts only the active list rows that carry a ShopItemPre,
        /// so each wait on Rows sees the list after it refreshes.
        /// </summary>
        [Fact]
        public void ShopBreaksDownAndSellsBagItems()
        {
            GameSession.EnterGame();
            try
            {
                PushBag("{\"id\": 501, \"item_id\": 10100001, \"type\": 3, \"count\": 1, \"index\": 0}",
                    "{\"id\": 502, \"item_id\": 50000000, \"type\": 5, \"count\": 5, \"index\": 1}");
                OpenBag();
                Click("UIMainCharacter(Clone)/Top/AHouse");
                GameSession.Until(() => GameSession.Active("UIShop(Clone)/Left/Scroll/Grid/Item(Clone)"));
                // The break-down tab lists the equipment only.
                Assert.Single(Rows());
                Assert.Equal(Language(900355), GameSession.Text("UIShop(Clone)/Right/OneKey/Label"));

                int from = GameSession.Server.Log.Count;
                Click("UIShop(Clone)/Left/Scroll/Grid/Item(Clone)");
                Assert.Equal("Wooden Sword", GameSession.Text("UIShop(Clone)/Right/Sure/Name"));
                Click("UIShop(Clone)/Right/Sure/Bottom/Normal");
                GameSession.Until(() => GameSession.Active(Hint + "Right"));
                Click(Hint + "Right");
                // Break-down sends a list of bag indexes. With one row chosen it is just the
                // sword's index 0.
                Assert.Equal(new List<int> { 0 }, ((c2gs_equip_decompose)GameSession.Sent("c2gs_equip_decompose", from).Message).index);
                Push("{\"gs2c_bag_delete_items\": {\"type\": 1, \"indexs\": [0]}}");
                // The delete message removes index 0 from the bag, and the decompose reply
                // follows. The list must then be empty.
                Push("{\"gs2c_equip_decompose\": {}}");
                GameSession.Until(() => Rows().Count == 0);

                // The sell tab lists what has a price; the count picker sends the number chosen.
                Click("UIShop(Clone)/Right/Tabs/Sell");
                GameSession.Until(() => Rows().Count == 1);
                Click("UIShop(Clone)/Left/Scroll/Grid/Item(Clone)");
                // Two clicks of Add on a count that starts at 1 give 3, which the Total value
                // shows.
                Click("UIShop(Clone)/Right/Sure/Bottom/Add");
                Click("UIShop(Clone)/Right/Sure/Bottom/Add");
                Assert.Equal("3", GameSession.Text("UIShop(Clone)/Right/Sure/Bottom/Total/Value"));
                // A count that is not a number keeps the count chosen.
                GameSession.Run("type \"UIShop(Clone)/Right/Sure/Bottom/Number\" x");
                from = GameSession.Server.Log.Count;
                Click("UIShop(Clone)/Right/Sure/Bottom/Normal");
                GameSession.Until(() => GameSession.Active(Hint + "Right"));
                Click(Hint + "Right");
                sell_item_info sold = ((c2gs_bag_sell_items)GameSession.Sent("c2gs_bag_sell_items", from).Message).sell_infos.Single();
                Assert.Equal(1, sold.index);
                Assert.Equal(3, sold.num);
                // The sale of 3 from 5 leaves 2. The row of the remaining stack shows that count
                // in its Number label.
                Push("{\"gs2c_item_change\": {\"temp\": 1, \"index\": 1, \"changes\": [{\"type\": 1, \"value\": 2}]}}");
                Push("{\"gs2c_bag_sell_items\": {\"result\": 0}}");
                GameSession.Until(() => Rows().Count == 1 && Rows()[0].transform.Find("Number").GetComponent<UILabel>().text == "2");

                // Batch selling sends the ticked rows the list shows, not a ticked row it hid after the last sale.
                PushBag("{\"id\": 501, \"item_id\": 10100001, \"type\": 3, \"count\": 1, \"index\": 0}",
                    "{\"id\": 502, \"item_id\": 50000000, \"type\": 5, \"count\": 2, \"index\": 1}");
                Click("UIShop(Clone)/Right/Tabs/Sell");
                GameSession.Until(() => Rows().Count == 2);
                // The second row holds the potions, and its tick makes the batch sale send only
                // bag index 1.
                Click("UIShop(Clone)/Left/Scroll/Grid/Item(Clone)#2/Tick");
                from = GameSession.Server.Log.Count;
                Click("UIShop(Clone)/Left/Batch");
                Click(Hint + "Right");
                Assert.Equal(1, ((c2gs_bag_sell_items)GameSession.Sent("c2gs_bag_sell_items", from).Message).sell_infos.Single().index);
                Push("{\"gs2c_bag_delete_items\": {\"type\": 1, \"indexs\": [1]}}");
                Push("{\"gs2c_bag_sell_items\": {\"result\": 0}}");
                GameSession.Until(() => Rows().Count == 1);
                // With the potion row gone, the one remaining row is the sword, and the batch sale
                // must send index 0 only.
                Click("UIShop(Clone)/Left/Scroll/Grid/Item(Clone)#1/Tick");
                from = GameSession.Server.Log.Count;
                Click("UIShop(Clone)/Left/Batch");
                Click(Hint + "Right");
                Assert.Equal(0, ((c2gs_bag_sell_items)GameSession.Sent("c2gs_bag_sell_items", from).Message).sell_infos.Single().index);
            }
            finally
            {
                // The shop is closed by its own button before CloseAll, which also closes it
                // through UIManager.
                Click("UIShop(Clone)/Top/Close");
                CloseAll();
            }
        }

        /// <summary>
        /// Strengthens the Blade with unbound stones and checks the refusal at the strengthen
        /// limit. Each strengthen reply sets the level shown (result) and the cost row
        /// (last_strong_id). The NewMessage listener catches the refusal, which shows no hint
        /// pop-up.
        /// </summary>
        [Fact]
        public void ForgeStrengthensAndRefusesAtTheLimit()
        {
            GameSession.EnterGame();
            List<string> messages = new List<string>();
            Action<string> onMessage = messages.Add;
            UIEventManager.instance.AddEvent<string>(UIEventEnum.NewMessage, onMessage);
            try
            {
                // The stones sit at bag index 1, and the strengthen request is expected to carry
                // that index.
                PushBag(Blade, "{\"id\": 602, \"item_id\": 40000001, \"type\": 10, \"count\": 5, \"index\": 1}");
                OpenForge();
                GameSession.Until(() => GameSession.Text("UIForge(Clone)/Intensify/Left/Equip/Name") == "Iron Blade");
                // The odds and the next-level range are read from the blade's current cost row
                // before any strengthen is done.
                Assert.Equal("80%", GameSession.Text("UIForge(Clone)/Intensify/Left/Use/Odds"));
                Assert.Equal("10-20 +(1-2)", GameSession.Text("UIForge(Clone)/Intensify/Left/Use/Next1/value"));

                // The stones are unbound, so using bound ones first asks before it binds the blade.
                int from = GameSession.Server.Log.Count;
                Click("UIForge(Clone)/Intensify/Left/Use/Strengthen");
                GameSession.Until(() => GameSession.Active(Hint + "Right"));
                Click(Hint + "Right");
                // The request is sent only after the binding question is confirmed with Right. It
                // carries the blade's id 601, the stones' bag index 1 and binded 1.
                c2gs_equip_streng streng = (c2gs_equip_streng)GameSession.Sent("c2gs_equip_streng", from).Message;
                Assert.Equal(601, streng.equip_id);
                Assert.Equal(1, streng.index);
                Assert.Equal(1, streng.binded);

                // result 1 puts the blade at +1. The odds drop from 80% to 70%, and the shown
                // current value is the range that was shown as the next one before.
                Push("{\"gs2c_equip_streng\": {\"result\": 1, \"binded\": 0, \"base_strong\": [{\"id\": 6, \"value\": 1}, {\"id\": 7, \"value\": 2}], \"last_strong_id\": 3050001}}");
                GameSession.Until(() => GameSession.Text("UIForge(Clone)/Intensify/Left/Equip/Strength") == "+1");
                Assert.Equal("10-20 +(1-2)", GameSession.Text("UIForge(Clone)/Intensify/Left/Use/Now1/value"));
                Assert.Equal("70%", GameSession.Text("UIForge(Clone)/Intensify/Left/Use/Odds"));

                // No cost row for +3: at +2 the button says the limit is reached, not the costs of +2.
                Push("{\"gs2c_equip_streng\": {\"result\": 2, \"binded\": 0, \"base_strong\": [], \"last_strong_id\": 3050002}}");
                // Waits for the +2 label so the click below sees the new level.
                GameSession.Until(() => GameSession.Text("UIForge(Clone)/Intensify/Left/Equip/Strength") == "+2");
                messages.Clear();
                from = GameSession.Server.Log.Count;
                Click("UIForge(Clone)/Intensify/Left/Use/Strengthen");
                GameSession.Run("frames 5");
                Assert.Contains(Language(70044), messages);
                // The refusal raises language message 70044 and opens no binding question.
                Assert.False(GameSession.Active(Hint + "Right"));

                // At the limit of its cost row (m_strong_limit 10) the button only says so.
                Push("{\"gs2c_equip_streng\": {\"result\": 10, \"binded\": 0, \"base_strong\": [], \"last_strong_id\": 3050001}}");
                GameSession.Until(() => GameSession.Text("UIForge(Clone)/Intensify/Left/Equip/Strength") == "+10");
                // Switching tabs away and back makes the panel read the blade at +10 before the
                // click.
                Click("UIForge(Clone)/Tabs/Baptize");
                Click("UIForge(Clone)/Tabs/Intensify");
                messages.Clear();
                from = GameSession.Server.Log.Count;
                Click("UIForge(Clone)/Intensify/Left/Use/Strengthen");
                GameSession.Run("frames 5");
                Assert.Contains(Language(70044), messages);
                // The refusal must also send no c2gs_equip_streng after the mark.
                Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_equip_streng");
            }
            finally
            {
                UIEventManager.instance.RemoveEvent<string>(UIEventEnum.NewMessage, onMessage);
                CloseAll();
            }
        }

        /// <summary>
        /// Baptizes the Blade with its one random attribute locked, then keeps the new value. Money
        /// type 3 is the bound coin field, as the wait on m_bindCoin shows. The finally block sets
        /// it back to 0.
        /// </summary>
        [Fact]
        public void ForgeBaptizesAndKeepsTheNewAttributes()
        {
            GameSession.EnterGame();
            try
            {
                PushBag(Blade);
                OpenForge();
                Click("UIForge(Clone)/Tabs/Baptize");
                GameSession.Until(() => GameSession.Text("UIForge(Clone)/Baptize/Left/Equip/Name") == "Iron Blade");
                // The baptism cost before any lock.
                Assert.Equal("100", GameSession.Text("UIForge(Clone)/Baptize/Left/Cost/Value"));

                // Locking the one attribute costs 20 and keeps it out of the baptism. Paying in coin needs 100 bound
                // coin; without it the panel asks to get some and sends nothing.
                Click("UIForge(Clone)/Baptize/Left/Now/Row1/Lock");
                Assert.Equal("20", GameSession.Text("UIForge(Clone)/Baptize/Left/LockCost"));
                int from = GameSession.Server.Log.Count;
                Click("UIForge(Clone)/Baptize/Left/Baptize");
                GameSession.Until(() => GameSession.Active(Hint + "Right"));
                Assert.Equal(Language(90046), GameSession.Text(Hint + "Text"));
                // Get it lists where bound coin is got; a row goes there.
                Click(Hint + "Right");
                // The get-path list has at least two rows, and the second names where the coin is
                // got. The first row opens a copy panel and closes the get-path list.
                GameSession.Until(() => GameSession.Active("UIGetPath(Clone)/Grid/Item#2"));
                Assert.Equal("Bound Coin", GameSession.Text("UIGetPath(Clone)/Title"));
                Assert.Equal("Green Fields", GameSession.Text("UIGetPath(Clone)/Grid/Item#2/Name"));
                Click("UIGetPath(Clone)/Grid/Item#1");
                GameSession.Until(() => GameSession.Active("UICopy(Clone)/Close"));
                Assert.False(GameSession.Active("UIGetPath(Clone)"));
                Click("UICopy(Clone)/Close");
                // None of the get-path steps may send a baptism request.
                Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_equip_xilian");
                Push("{\"gs2c_money_changed\": {\"money_type\": 3, \"money_value\": 2000}}");
                GameSession.Until(() => GameGlobalData.instance.playerData.m_bindCoin == 2000);
                Click("UIForge(Clone)/Baptize/Left/Baptize");
                c2gs_equip_xilian xilian = (c2gs_equip_xilian)GameSession.Sent("c2gs_equip_xilian", from).Message;
                Assert.Equal(601, xilian.equip_id);
                // Type 1 is the payment the request carries once bound coin is there.
                Assert.Equal(1, xilian.type);
                Assert.Equal(new List<int> { 2 }, xilian.fix_props);

                // The reply shows the new value 45 in a New row. The blade keeps its old value
                // until Replace.
                Push("{\"gs2c_equip_xilian\": {\"show_rand\": [{\"id\": 2, \"value\": 45}], \"binded\": 0, \"type\": 1}}");
                GameSession.Until(() => GameSession.Active("UIForge(Clone)/Baptize/Left/New/Row1"));
                Assert.Contains("45", GameSession.Text("UIForge(Clone)/Baptize/Left/New/Row1/Value"));

                from = GameSession.Server.Log.Count;
                Click("UIForge(Clone)/Baptize/Left/Replace");
                Assert.Equal(601, ((c2gs_equip_replace_prop)GameSession.Sent("c2gs_equip_replace_prop", from).Message).equip_id);
                // The replace reply writes the rand list into the blade, and the Now row then
                // shows 45.
                Push("{\"gs2c_equip_replace_prop\": {\"rand\": [{\"id\": 2, \"value\": 45}], \"binded\": 0}}");
                GameSession.Until(() => GameSession.Text("UIForge(Clone)/Baptize/Left/Now/Row1/Value").Contains("45"));
            }
            finally
            {
                Push("{\"gs2c_money_changed\": {\"money_type\": 3, \"money_value\": 0}}");
                CloseAll();
            }
        }

        /// <summary>
        /// Recasts the Blade's gem holes and compounds gems. The recast is refused while hole 1
        /// holds a gem, so the gem is first taken out through the inlay request with op_type 2. The
        /// bag item at index 2 is three of the gem that sits in the blade's hole 1.
        /// </summary>
        [Fact]
        public void ForgeRecastsUnloadsAndCompoundsGems()
        {
            GameSession.EnterGame();
            try
            {
                PushBag(Blade, "{\"id\": 603, \"item_id\": 41010001, \"type\": 2, \"count\": 3, \"index\": 2}",
                    "{\"id\": 605, \"item_id\": 40000030, \"type\": 10, \"count\": 1, \"index\": 4}");
                OpenForge();
                Click("UIForge(Clone)/Tabs/Recast");
                GameSession.Until(() => GameSession.Text("UIForge(Clone)/Recast/Left/Now/Hole1/Desc") == "HP +50");

                // A hole with a gem must be locked or emptied before a recast.
                List<string> messages = new List<string>();
                Action<string> onMessage = messages.Add;
                UIEventManager.instance.AddEvent<string>(UIEventEnum.NewMessage, onMessage);
                int from = GameSession.Server.Log.Count;
                Click("UIForge(Clone)/Recast/Left/Recast");
                GameSession.Run("frames 5");
                UIEventManager.instance.RemoveEvent<string>(UIEventEnum.NewMessage, onMessage);
                Assert.Contains(Language(70402), messages);
                Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_equip_recast");

                Click("UIForge(Clone)/Recast/Left/Now/Hole1");
                GameSession.Until(() => GameSession.Active(Hint + "Right"));
                // Clicking a filled hole asks to take the gem out, with language string 404011
                // formatted with 20 and the gem's name.
                Assert.Equal(string.Format(Language(404011), 20, "HP Gem Lv.1"), GameSession.Text(Hint + "Text"));
                Click(Hint + "Right");
                // The log mark set before the refused recast still works here, because that click
                // sent nothing.
                c2gs_stone_inlay unload = (c2gs_stone_inlay)GameSession.Sent("c2gs_stone_inlay", from).Message;
                Assert.Equal(2, unload.op_type);
                Assert.Equal(1, unload.hole_id);
                Assert.Equal(41010001, unload.stone_data_id);
                // The reply empties hole 1 (stone_data_id 0), and the hole's gem sprite clears.
                Push("{\"gs2c_stone_inlay\": {\"equip_id\": 601, \"hole\": {\"hole_id\": 1, \"type\": 1, \"stone_data_id\": 0}, \"op_type\": 2, \"bind\": 0}}");
                GameSession.Until(() => Sprite("UIForge(Clone)/Recast/Left/Now/Hole1/Gem") == string.Empty);

                from = GameSession.Server.Log.Count;
                Click("UIForge(Clone)/Recast/Left/Recast");
                c2gs_equip_recast recast = (c2gs_equip_recast)GameSession.Sent("c2gs_equip_recast", from).Message;
                Assert.Equal(601, recast.equip_id);
                // The recast carries cost_type 4 and pos 1.
                Assert.Equal(4, recast.cost_type);
                Assert.Equal(1, recast.pos);
                Push("{\"gs2c_equip_recast\": {\"equip_id\": 601, \"pos\": 1, \"recasts\": [{\"id\": 1, \"value\": 7}, {\"id\": 2, \"value\": 5}]}}");
                GameSession.Until(() => GameSession.Active("UIForge(Clone)/Recast/Left/New/Hole2"));
                // Both sides are sorted before comparing, so the check accepts the two hole
                // backgrounds for stone types 5 and 7 in either order.
                Assert.Equal(new[] { Helpers.instance.GetStoneBackNameByType((Item_Stone_Type)5), Helpers.instance.GetStoneBackNameByType((Item_Stone_Type)7) }.OrderBy(x => x),
                    new[] { Sprite("UIForge(Clone)/Recast/Left/New/Hole1"), Sprite("UIForge(Clone)/Recast/Left/New/Hole2") }.OrderBy(x => x));

                // The inlay tab has a title of its own, not the baptize tab's.
                Click("UIForge(Clone)/Tabs/Inlay");
                Assert.Equal("Gem inlay", GameSession.Text("UIForge(Clone)/Title"));
                Click("UIForge(Clone)/Tabs/Compound");
                // FirstRow reads the grid's first child by name at that moment, so it follows
                // whatever row the list holds first.
                Click(FirstRow("UIForge(Clone)/Compound/Right/Scroll/Grid"));
                Assert.Equal("HP Gem Lv.2", GameSession.Text("UIForge(Clone)/Compound/Left/Result/Name"));
                from = GameSession.Server.Log.Count;
                Click("UIForge(Clone)/Compound/Left/Compound");
                // Compound sends the gem's item id with compose_type 0. The server's answer is a
                // bag delete and add at index 2 that replace the stack with one gem of the next
                // id.
                c2gs_stone_compose compose = (c2gs_stone_compose)GameSession.Sent("c2gs_stone_compose", from).Message;
                Assert.Equal(41010001, compose.item_data_id);
                Assert.Equal(0, compose.compose_type);
                Push("{\"gs2c_bag_delete_items\": {\"type\": 1, \"indexs\": [2]}}");
                Push("{\"gs2c_bag_add_item\": {\"type\": 1, \"add_item\": {\"id\": 606, \"item_id\": 41010002, \"type\": 2, \"count\": 1, \"index\": 2}}}");
                Push("{\"gs2c_stone_compose\": {}}");
                GameSession.Until(() => Sprite(FirstRow("UIForge(Clone)/Compound/Right/Scroll/Grid") + "/Icon") == "icon_gem_hp2");
                // After the compose reply, the result name is cleared.
                Assert.Equal(string.Empty, GameSession.Text("UIForge(Clone)/Compound/Left/Result/Name"));
            }
            finally
            {
                CloseAll();
            }
        }

        /// <summary>
        /// Raises the Blade one star, then upgrades a medal that lacks first its material and then
        /// its honour. Player property type 25 is honour, as the wait on m_honor shows. The last
        /// two steps check the medal tab with an empty bag and a star-up reply while the star-up
        /// panel holds no item.
        /// </summary>
        [Fact]
        public void ForgeRaisesStarsAndTheMedal()
        {
            GameSession.EnterGame();
            try
            {
                PushBag(Blade, "{\"id\": 604, \"item_id\": 40000019, \"type\": 10, \"count\": 2, \"index\": 3}",
                    "{\"id\": 701, \"item_id\": 46000001, \"type\": 9, \"count\": 1, \"index\": 5}",
                    "{\"id\": 702, \"item_id\": 47000000, \"type\": 10, \"count\": 1, \"index\": 6}");
                OpenForge();
                // The star-up list keeps the scroll layout it has when it first shows.
                Transform scroll = GameSession.Find("UIForge(Clone)/StarUp/Right/Scroll").transform;
                // The scroll view is moved and its clip offset set before the tab first shows. The
                // asserts after opening check that both values are unchanged.
                scroll.localPosition = new Vector3(0f, -40f, 0f);
                scroll.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 40f);
                Click("UIForge(Clone)/Tabs/StarUp");
                GameSession.Until(() => Sprite("UIForge(Clone)/StarUp/Left/Equip/Icon") == "icon_weapon_50");
                Assert.Equal(-40f, scroll.localPosition.y);
                Assert.Equal(40f, scroll.GetComponent<UIPanel>().clipOffset.y);
                Assert.Equal("200", GameSession.Text("UIForge(Clone)/StarUp/Left/Coin"));
                // The star-up cost: 200 coin and a material count shown as 1/2.
                Assert.Equal("1/2", GameSession.Text("UIForge(Clone)/StarUp/Left/Material_1/Number"));

                int from = GameSession.Server.Log.Count;
                Click("UIForge(Clone)/StarUp/Left/StarUp");
                c2gs_equip_star star = (c2gs_equip_star)GameSession.Sent("c2gs_equip_star", from).Message;
                Assert.Equal(601, star.equip_id);
                Assert.Equal(1, star.pos);
                // The reply's rise_star lights the first star and leaves the second dark, and the
                // Max object shows.
                Push("{\"gs2c_equip_star\": {\"equip_id\": 601, \"rise_star\": 101000501, \"bind\": 0}}");
                GameSession.Until(() => Sprite("UIForge(Clone)/StarUp/Left/Stars/Star1") == "1icon_dengjixing");
                Assert.Equal("1icon_dengjixinghei", Sprite("UIForge(Clone)/StarUp/Left/Stars/Star2"));
                Assert.True(GameSession.Active("UIForge(Clone)/StarUp/Left/Max"));

                // The medal needs 2 of its material; with 1 the upgrade asks to get more and sends nothing.
                Click("UIForge(Clone)/Tabs/Medal");
                // The medal's material need shows 2, while the bag holds 1 at index 6.
                GameSession.Until(() => GameSession.Text("UIForge(Clone)/Medal/Need/Blood") == "2");
                from = GameSession.Server.Log.Count;
                Click("UIForge(Clone)/Medal/Upgrade");
                GameSession.Until(() => GameSession.Active(Hint + "Right"));
                Assert.Equal(string.Format(Language(90045), "Medal Blood"), GameSession.Text(Hint + "Text"));
                // Left dismisses the hint, and no level-up request may follow.
                Click(Hint + "Left");
                Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_medal_level_up");

                // Raises the material stack at index 6 to 3. The next click then passes the
                // material check and stops at the honour check.
                Push("{\"gs2c_item_change\": {\"temp\": 1, \"index\": 6, \"changes\": [{\"type\": 1, \"value\": 3}]}}");
                GameSession.Run("frames 2");
                // It also costs 100 honour; with none the upgrade asks to get some (the arena) and sends nothing.
                Click("UIForge(Clone)/Medal/Upgrade");
                GameSession.Until(() => GameSession.Active(Hint + "Right"));
                Assert.Equal(string.Format(Language(90045), Language(80000012)), GameSession.Text(Hint + "Text"));
                Click(Hint + "Right");
                // The get-path list for honour shows an Arena row.
                GameSession.Until(() => GameSession.Text("UIGetPath(Clone)/Grid/Item/Name") == "Arena");
                Assert.Equal("Honor", GameSession.Text("UIGetPath(Clone)/Title"));
                Click("UIGetPath(Clone)/Close");
                Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_medal_level_up");
                Push("{\"gs2c_player_single_property\": {\"type\": 25, \"value\": 100}}");
                GameSession.Until(() => GameGlobalData.instance.playerData.m_info.m_honor == 100);
                Click("UIForge(Clone)/Medal/Upgrade");
                // The log mark is still the one before the first upgrade click, and the two
                // refused clicks sent nothing. The request carries the medal's id 701 and pos 1.
                c2gs_medal_level_up up = (c2gs_medal_level_up)GameSession.Sent("c2gs_medal_level_up", from).Message;
                Assert.Equal(701, up.item_id);
                Assert.Equal(1, up.pos);
                // The new item data id renames the medal shown.
                Push("{\"gs2c_medal_level_up\": {\"new_item_data_id\": 46000002}}");
                GameSession.Until(() => GameSession.Text("UIForge(Clone)/Medal/Name").Contains("Silver Medal"));

                // With no medal the panel still shows the honour the server last sent.
                PushBag();
                Push("{\"gs2c_player_single_property\": {\"type\": 25, \"value\": 350}}");
                Click("UIForge(Clone)/Tabs/Medal");
                // The honour label reads the last pushed value, 350, although the emptied bag
                // leaves no medal.
                Assert.Equal("350", GameSession.Text("UIForge(Clone)/Medal/Own/Honor"));

                // The tab change left the star-up panel with no item; a star-up reply then still refreshes its list.
                PushBag(Blade);
                Push("{\"gs2c_equip_star\": {\"equip_id\": 601, \"rise_star\": 101000501, \"bind\": 0}}");
                // The star list's first row shows the blade's icon again after the star-up reply.
                GameSession.Until(() => Sprite(FirstRow("UIForge(Clone)/StarUp/Right/Scroll/Grid") + "/Icon") == "icon_weapon_50");
            }
            finally
            {
                CloseAll();
            }
        }

        /// <summary>
        /// Trains the wing once with bound coin and checks the next wing. Player property type 28
        /// is set to 1 here, and the finally block sets it and bound coin back to 0.
        /// </summary>
        [Fact]
        public void WingTrainsAndAsksForBoundCoin()
        {
            GameSession.EnterGame();
            try
            {
                PushBag("{\"id\": 703, \"item_id\": 40000012, \"type\": 10, \"count\": 3, \"index\": 0}");
                Push("{\"gs2c_player_single_property\": {\"type\": 28, \"value\": 1}}");
                OpenBag();
                Click("BottomBtn/Wing");
                GameSession.Until(() => GameSession.Text("UIWing(Clone)/Left/Name") == "Wing of Dawn");
                Assert.Equal("Wing of Dusk", GameSession.Text("UIWing(Clone)/Right/Name"));
                // The first wing asks for an item, shown in the Item1 slot.
                Assert.True(GameSession.Active("UIWing(Clone)/Left/Need/Item1"));
                Assert.Equal("5-10", GameSession.Text("UIWing(Clone)/Left/States/State2/Value"));

                // Training costs 100 bound coin; with none the panel asks to get some.
                int from = GameSession.Server.Log.Count;
                Click("UIWing(Clone)/Left/Train");
                GameSession.Until(() => GameSession.Active(Hint + "Right"));
                // Left dismisses the bound-coin question, and no c2gs_wing_train may be sent.
                Click(Hint + "Left");
                Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_wing_train");

                Push("{\"gs2c_money_changed\": {\"money_type\": 3, \"money_value\": 2000}}");
                // Waits either for the coin label to show 2000 or for the log to grow, then two
                // more frames before the click.
                GameSession.Until(() => GameSession.Text("UIWing(Clone)/Left/Coin") == "2000" || GameSession.Server.Log.Count > from);
                GameSession.Run("frames 2");
                Click("UIWing(Clone)/Left/Train");
                GameSession.Sent("c2gs_wing_train", from);
                // The reply sets the wing to 2, which the panel names Wing of Dusk. Its bar reads
                // MAX, and the Item1 need is hidden.
                Push("{\"gs2c_wing_train\": {\"type\": 1, \"wing\": 2, \"value\": 0}}");
                GameSession.Until(() => GameSession.Text("UIWing(Clone)/Left/Name") == "Wing of Dusk");
                Assert.Equal("MAX", GameSession.Text("UIWing(Clone)/Left/Bar/Value"));
                // The top wing costs no item, so the first wing's feather is no longer asked for.
                Assert.False(GameSession.Active("UIWing(Clone)/Left/Need/Item1"));
            }
            finally
            {
                // The wing panel is closed by its own button before the resets and CloseAll.
                Click("UIWing(Clone)/Close");
                Push("{\"gs2c_money_changed\": {\"money_type\": 3, \"money_value\": 0}}");
                Push("{\"gs2c_player_single_property\": {\"type\": 28, \"value\": 0}}");
                CloseAll();
            }
        }

        /// <summary>
        /// Opens the title panel, wears and takes off a title, and checks the pop-ups for changed
        /// fight properties. Player property type 21 holds the worn title id: 1 shows Novice as
        /// worn, and 0 shows None. The last steps check how the title panel closes through
        /// UIManager's state stack.
        /// </summary>
        [Fact]
        public void TitlesOpenAndAreWorn()
        {
            GameSession.EnterGame();
            try
            {
                OpenBag();
                int from = GameSession.Server.Log.Count;
                Click("UIMainCharacter(Clone)/Left/Character/Title");
                // Opening the panel sends c2gs_open_title. The reply pushed below lists only title
                // id 1, with state 1.
                GameSession.Sent("c2gs_open_title", from);
                // The title kind's node is named by language string 950022, so the path is built
                // from the same string.
                GameSession.Until(() => GameSession.Active("UITitle(Clone)/CurrentTitle/Kinds/Grid/" + Language(950022)));
                Assert.True(GameSession.Active("UITitle(Clone)/CurrentTitle/Mine/None"));
                Push("{\"gs2c_open_title\": {\"title_list\": [{\"id\": 1, \"value\": -1, \"state\": 1}]}}");
                GameSession.Run("frames 2");

                // Opening the kind shows its first title; a title the player does not have cannot be worn.
                Click("UITitle(Clone)/CurrentTitle/Kinds/Grid/" + Language(950022));
                GameSession.Until(() => GameSession.Text("UITitle(Clone)/CurrentTitle/Select/Icon/Label") == "Novice");
                Assert.Equal("HP: +100", GameSession.Text("UITitle(Clone)/CurrentTitle/Select/Attributes/Row1"));
                Assert.True(GameSession.Active("UITitle(Clone)/CurrentTitle/Select/Wear"));
                // Drop-down entry 1 selects the second title of the kind, which is not in the
                // pushed list. Its Wear button is hidden and NotOwned shows.
                Click("UITitle(Clone)/CurrentTitle/Kinds/Grid/" + Language(950022) + "/Drop-down List/1");
                GameSession.Until(() => GameSession.Text("UITitle(Clone)/CurrentTitle/Select/Icon/Label") == "Veteran");
                Assert.False(GameSession.Active("UITitle(Clone)/CurrentTitle/Select/Wear"));
                Assert.True(GameSession.Active("UITitle(Clone)/CurrentTitle/Select/NotOwned"));
                Click("UITitle(Clone)/CurrentTitle/Kinds/Grid/" + Language(950022) + "/Drop-down List/0");

                from = GameSession.Server.Log.Count;
                Click("UITitle(Clone)/CurrentTitle/Select/Wear");
                // Wearing sends the selected title's id, 1. Taking it off later sends 0.
                Assert.Equal(1, ((c2gs_change_title)GameSession.Sent("c2gs_change_title", from).Message).title_id);
                Push("{\"gs2c_player_single_property\": {\"type\": 21, \"value\": 1}}");
                GameSession.Until(() => GameSession.Text("UITitle(Clone)/CurrentTitle/Mine/Icon/Label") == "Novice");
                Assert.True(GameSession.Active("UITitle(Clone)/CurrentTitle/Mine/TakeOff"));

                // The new fighting properties: the power pop-up counts up to the new power, the changed defence floats up.
                Push("{\"gs2c_player_fight_property\": {\"fight\": 150, \"phy_defence\": 20}}");
                // The power pop-up counts up to 150 and shows the gain as +150.
                GameSession.Until(() => GameSession.Text("FightingChange(Clone)/Fight") == "150");
                Assert.Equal("+150", GameSession.Text("FightingChange(Clone)/Add"));
                // The defence change floats up as a NewsTipsItem whose text is language string
                // 30003 and the value 20, wrapped in a colour tag.
                GameSession.Until(() => GameSession.Active("UIPropertiesChange(Clone)/News") && Array.Exists(GameSession.Find("UIPropertiesChange(Clone)/News")
                    .GetComponentsInChildren<NewsTipsItem>(), tip => tip.text == "[32CD32]" + Language(30003) + "  20[-]"));

                from = GameSession.Server.Log.Count;
                Click("UITitle(Clone)/CurrentTitle/Mine/TakeOff");
                Assert.Equal(0, ((c2gs_change_title)GameSession.Sent("c2gs_change_title", from).Message).title_id);
                Push("{\"gs2c_player_single_property\": {\"type\": 21, \"value\": 0}}");
                // Both fight values go back to 0 so the next test does not start with this title's
                // fight properties.
                Push("{\"gs2c_player_fight_property\": {\"fight\": 0, \"phy_defence\": 0}}");
                GameSession.Until(() => GameSession.Active("UITitle(Clone)/CurrentTitle/Mine/None"));

                // Closed by a state revert, the title keeps its link back to the character; linking it again replaces the link.
                Click("UITitle(Clone)/CurrentTitle/Close");
                GameSession.Until(() => GameSession.Active("UIMainCharacter(Clone)"));
                UIManager ui = SingleInstance.SingleInstance<UIManager>.instance;
                // PushState is done with the character panel showing. Opening the title panel then
                // hides the character panel, and RevertState closes the title panel.
                ui.PushState();
                Click("UIMainCharacter(Clone)/Left/Character/Title");
                GameSession.Until(() => GameSession.Active("UITitle(Clone)") && !GameSession.Active("UIMainCharacter(Clone)"));
                ui.RevertState();
                Assert.False(GameSession.Active("UITitle(Clone)"));
                // PushRelevan links UITitle to UIMainCharacter again. The title panel then opens
                // from the character panel as before, with the character panel hidden.
                ui.PushRelevan<UITitle, UIMainCharacter>();
                Click("UIMainCharacter(Clone)/Left/Character/Title");
                GameSession.Until(() => GameSession.Active("UITitle(Clone)") && !GameSession.Active("UIMainCharacter(Clone)"));
            }
            finally
            {
                Click("UITitle(Clone)/CurrentTitle/Close");
                CloseAll();
            }
        }

        /// <summary>
        /// Reads the set bonus pop-ups from the character panel with an empty bag, then follows the
        /// become-stronger guide from the top-right button into the forge. CloseAll is called in
        /// the middle so the guide opens from the main screen.
        /// </summary>
        [Fact]
        public void SetBonusesAndTheBecomeStrongerGuide()
        {
            GameSession.EnterGame();
            try
            {
                PushBag();
                OpenBag();
                // Without all items worn the strengthen set shows its first bonus, not reached.
                Click("UIMainCharacter(Clone)/Left/Character/Streng");
                GameSession.Until(() => GameSession.Active("UIProperties(Clone)/Attribute1"));
                // The strengthen set's first bonus condition is language string 906601 formatted
                // with 5, its state is string 950179, and no second bonus row shows.
                Assert.Equal(string.Format(Language(906601), "5"), GameSession.Text("UIProperties(Clone)/Attribute1/Condition"));
                Assert.Equal(Language(950179), GameSession.Text("UIProperties(Clone)/Attribute1/Condition/State"));
                Assert.False(GameSession.Active("UIProperties(Clone)/Attribute2"));
                Click("UIProperties(Clone)/Close");
                Click("UIMainCharacter(Clone)/Left/Character/Star");
                // The star set's condition is language string 906603 formatted with 1.
                GameSession.Until(() => GameSession.Text("UIProperties(Clone)/Attribute1/Condition") == string.Format(Language(906603), "1"));
                Click("UIProperties(Clone)/Close");
                CloseAll();

                Click("UI Root/Camera/Anchor/Panel/Anchor(TopRight)/TopRightButtons/Back/Grid/Strong");
                GameSession.Until(() => GameSession.Text("UIStrong(Clone)/Strong/Infos/Node/Name") == "Strengthen equipment");
                Assert.Equal("Equipment", GameSession.Text("UIStrong(Clone)/Strong/Types/Node/Name"));
                Assert.Equal("Train your wing", GameSession.Text("UIStrong(Clone)/Strong/Infos/Node(Clone)/Name"));
                // The guide's Go button opens the forge on its strengthen tab and closes the
                // guide.
                Click("UIStrong(Clone)/Strong/Infos/Node/Go");
                GameSession.Until(() => GameSession.Active("UIForge(Clone)/Intensify"));
                Assert.False(GameSession.Active("UIStrong(Clone)"));
            }
            finally
            {
                CloseAll();
            }
        }

        /// <summary>
        /// Checks that locked functions do not open. This test does not call PushBag, so only the
        /// task lists pushed here decide which functions are open. Ten frames pass before the
        /// checks so a late-opening panel would be seen.
        /// </summary>
        [Fact]
        public void LockedForgeFunctionsDoNotOpen()
        {
            GameSession.EnterGame();
            try
            {
                Push("{\"gs2c_init_task_list\": {\"completed_list\": []}}");
                OpenBag();
                Click("BottomBtn/Forge");
                Click("BottomBtn/Wing");
                Click("UIMainCharacter(Clone)/Left/Character/Streng");
                GameSession.Run("frames 10");
                Assert.False(GameSession.Active("UIForge(Clone)"));
                Assert.False(GameSession.Active("UIWing(Clone)"));
                Assert.False(GameSession.Active("UIProperties(Clone)"));

                // With strengthening open but not baptism, the forge opens and keeps to its strengthen tab.
                Push("{\"gs2c_init_task_list\": {\"completed_list\": [90002]}}");
                GameSession.Run("frames 2");
                Click("BottomBtn/Forge");
                GameSession.Until(() => GameSession.Active("UIForge(Clone)/Intensify"));
                Click("UIForge(Clone)/Tabs/Baptize");
                Assert.True(GameSession.Active("UIForge(Clone)/Intensify"));
                Assert.False(GameSession.Active("UIForge(Clone)/Baptize"));
            }
            finally
            {
                CloseAll();
            }
        }

        /// <summary>
        /// The logged-in player's id, put into the equip sync pushes so they apply to this player.
        /// </summary>
        private static long PlayerId
        {
            get { return GameGlobalData.instance.playerData.m_info.m_ID; }
        }

        /// <summary>
        /// Reads a string from the client's language table by id, so the tests compare with what
        /// the client itself shows.
        /// </summary>
        private static string Language(int id)
        {
            return Helpers.instance.GetLanguageString(id);
        }

        /// <summary>
        /// Every push is followed by two frames so the client has handled the message before the
        /// caller reads the UI or pushes the next one.
        /// </summary>
        private static void Push(string json)
        {
            GameSession.Run("push " + json);
            GameSession.Run("frames 2");
        }

        /// <summary>
        /// The path is quoted for the GameSession command. The two frames let the click's handlers
        /// run before the next step.
        /// </summary>
        private static void Click(string path)
        {
            GameSession.Run("click \"" + path + "\"", "frames 2");
        }

        /// <summary>
        /// The bag holds just these items (item_info JSON objects); the functions of the forge, wing and medal are open.
        /// </summary>
        private static void PushBag(params string[] items)
        {
            // Type 1 replaces the whole bag with just these items. With no arguments the list is
            // empty, which is how tests and CloseAll empty the bag.
            Push("{\"gs2c_bag_items\": {\"type\": 1, \"items\": [" + string.Join(", ", items) + "]}}");
            // CloseAll pushes an empty task list, and LockedForgeFunctionsDoNotOpen pushes a
            // shorter one. So every test that needs these functions calls PushBag after entering
            // the game.
            Push("{\"gs2c_init_task_list\": {\"completed_list\": [90002, 90004, 90006, 90008, 90016, 90020]}}");
        }

        private static void OpenBag()
        {
            Click(Package);
            // Waits for the bag's 20th view and for the Forge bottom button, both of which come
            // with the opened character panel.
            GameSession.Until(() => GameSession.Active(Bag + "PackageItem_19") && GameSession.Active("BottomBtn/Forge"));
            // On the first opening the slots are built a frame before the list fills them (and turns to page 1).
            GameSession.Run("frames 1");
        }

        private static void OpenForge()
        {
            // The forge is reached from the bag panel's bottom button. The wait is on its
            // strengthen list, and two more frames pass before the caller reads it.
            OpenBag();
            Click("BottomBtn/Forge");
            GameSession.Until(() => GameSession.Active("UIForge(Clone)/Intensify/Right/Scroll/Grid"));
            GameSession.Run("frames 2");
        }

        private static string Sprite(string path)
        {
            // Returns the sprite name of the UISprite at the path. An empty string is what the
            // tests read as an empty slot or a removed gem.
            return GameSession.Find(path).GetComponent<UISprite>().spriteName;
        }

        private static List<GameObject> Rows()
        {
            Transform grid = GameSession.Find("UIShop(Clone)/Left/Scroll/Grid").transform;
            List<GameObject> rows = new List<GameObject>();
            for (int i = 0; i < grid.childCount; i++)
            {
                // Only active children with a ShopItemPre count as rows. Hidden or other children
                // of the grid are skipped, so a refresh that hides rows lowers the count.
                if (grid.GetChild(i).gameObject.activeSelf && grid.GetChild(i).GetComponent<ShopItemPre>() != null)
                {
                    rows.Add(grid.GetChild(i).gameObject);
                }
            }
            return rows;
        }

        private static string FirstRow(string grid)
        {
            Transform t = GameSession.Find(grid).transform;
            // Builds the path from the first child's name. It fails if the grid has no children.
            return grid + "/" + t.GetChild(0).name;
        }

        /// <summary>
        /// Closes what the tests open, the way their close buttons do, empties the bag and closes the functions again.
        /// </summary>
        private static void CloseAll()
        {
            // The pop-ups and panels with no close button the tests use are closed through
            // UIManager first, so they do not cover the buttons clicked below.
            UIManager.instance.CloseUI<UIGoodsTips>();
            UIManager.instance.CloseUI<UICommonHint>();
            UIManager.instance.CloseUI<UIProperties>();
            UIManager.instance.CloseUI<UIStrong>();
            UIManager.instance.CloseUI<UIShop>();
            // Each close button is clicked only if it is showing, so CloseAll works whichever
            // panels the test left open.
            if (GameSession.Active("UIForge(Clone)/Close"))
            {
                Click("UIForge(Clone)/Close");
            }
            if (GameSession.Active("UIWing(Clone)/Close"))
            {
                Click("UIWing(Clone)/Close");
            }
            if (GameSession.Active("UITitle(Clone)/CurrentTitle/Close"))
            {
                Click("UITitle(Clone)/CurrentTitle/Close");
            }
            if (GameSession.Active("UIMainCharacter(Clone)/Top/Close"))
            {
                Click("UIMainCharacter(Clone)/Top/Close");
            }
            // Empties the bag and closes the functions again. Each test then starts from this
            // state and fills it with PushBag.
            Push("{\"gs2c_bag_items\": {\"type\": 1, \"items\": []}}");
            Push("{\"gs2c_init_task_list\": {\"completed_list\": []}}");
            // Waits for the main screen's Package button, the one OpenBag clicks next.
            GameSession.Until(() => GameSession.Active(Package));
        }
    }
}
