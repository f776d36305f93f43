/*
 * Drives the game end to end through a scripted session to check combat on the client: skill casts
 * and their targets, the server's damage, HP and buff messages, auto fight with its sell, potion
 * and pickup settings, death and revival, PK modes and loot. Each test starts with Ready, places
 * the hero and monsters through WorldSession helpers, and acts through clicks, slides and timed
 * waits run by GameSession.Run. It then checks what the client sent by reading the server log from
 * a count taken just before the action, and pushes the server's answers as named JSON messages.
 * Most tests end by undoing what they changed (monsters removed, hero put back, settings and bag
 * restored), since state one run leaves behind is seen by later runs.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using Xunit;

namespace Game.Tests
{
    using static WorldSession;

    /// <summary>
    /// Skills and targets, auto fight and its settings, death and revival, PK mode, loot.
    /// </summary>
    public class CombatTests
    {
        /// <summary>
        /// The auto fight toggle; its On child is active exactly while auto fight runs, which is
        /// what the tests check after each click.
        /// </summary>
        private const string AutoFightButton = "Anchor(Right)/RightButtons/GJ";
        /// <summary>
        /// The change-target button; it picks from a target list that is rebuilt every three
        /// seconds, so a click can need several tries before a new target shows.
        /// </summary>
        private const string ChangeTarget = "Anchor(Right)/RightButtons/Change";
        private const string Buff = "Anchor(TopLeft)/HeadInfo/Buffs/Buff";
        private const string HeadInfo = "Anchor(TopLeft)/HeadInfo";
        /// <summary>
        /// Root of the settings window opened from the map's Set button; its Top tabs (HangUp,
        /// AutoDrink, Base) switch the pages used below.
        /// </summary>
        private const string Settings = "UISystem(Clone)";

        [Fact]
        public void SkillHitsTheNearestEnemyAndTheServersEffectsShow()
        {
            // The hero stands at x 100 and the dummy at x 104, 4 units apart, inside the skill's
            // range of 6, so the click alone must pick and hit it.
            Ready();
            PutHero(100, 100);
            LearnHeavyStrike();
            WaitHeroReady();
            AddMonster(5101, 104, 100);

            // The log count taken before the click limits the check to messages this click sent;
            // later counts in the file do the same.
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Skill1 + "\"");
            c2gs_use_skill use = Sent<c2gs_use_skill>("c2gs_use_skill", from);
            Assert.Equal(100021, use.skill_id);
            Assert.Equal(5101, use.targetid);
            // The first cast also selects the monster, so the target frame appears with its name
            // and full HP of 100/100.
            GameSession.Until(() => GameSession.Active(Target) && GameSession.Text(Target + "/Name") == "Training Dummy");
            Assert.Equal("100/100", GameSession.Text(Target + "/HpLabel"));
            // A second cast before the server answers the first.
            WaitHeroReady();
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Skill1 + "\"");
            c2gs_use_skill second = Sent<c2gs_use_skill>("c2gs_use_skill", from);

            // The server's answers to the casts: the monster's HP and the damage of each cast.
            Push("gs2c_player_single_property_sync", "{\"player_id\": 5101, \"type\": 6, \"value\": 70}");
            // Each effect is tied to its cast by the caster id and the time the cast carried; the
            // property sync of type 6 sets the HP the frame shows, 100 minus 30 giving 70.
            Push("gs2c_skill_effect", "{\"casterid\": " + HeroId + ", \"time\": " + use.time + ", \"skillid\": 100021, \"effectList\": [{\"targetid\": 5101, "
                + "\"effects\": [{\"effect_type\": 2, \"data\": 30}]}]}");
            // The first answer brings the frame to 70/100; the second, matched to the second
            // cast's time, brings it to 40/100.
            GameSession.Until(() => GameSession.Text(Target + "/HpLabel") == "70/100");
            Push("gs2c_player_single_property_sync", "{\"player_id\": 5101, \"type\": 6, \"value\": 40}");
            Push("gs2c_skill_effect", "{\"casterid\": " + HeroId + ", \"time\": " + second.time + ", \"skillid\": 100021, \"effectList\": [{\"targetid\": 5101, "
                + "\"effects\": [{\"effect_type\": 2, \"data\": 30}]}]}");
            GameSession.Until(() => GameSession.Text(Target + "/HpLabel") == "40/100");

            // A buff on the hero shows in its buff list until the server takes it off.
            Push("gs2c_buffer_attach", "{\"buff_id\": 900301, \"duration\": 30000, \"total_time\": 30000, \"power_percent\": 10}");
            // The buff slot shows only once the attach arrives and then carries the sprite named
            // for buff 900301.
            GameSession.Until(() => GameSession.Active(Buff) && Sprite(Buff + "/Icon") == "buff_fury");
            Push("gs2c_buffer_remove", "{\"buff_id\": 900301}");
            GameSession.Until(() => !GameSession.Active(Buff));

            // Killed: the target frame goes.
            RemoveMonster(5101);
            // With the monster removed from the world the target frame closes at once, so no wait
            // is needed here.
            Assert.False(GameSession.Active(Target));
            WaitHeroReady();
        }

        /// <summary>
        /// Covers range checks, target picking, walking into range, the cooldown and a target that
        /// dies between two builds of the target list.
        /// </summary>
        [Fact]
        public void NoEnemyInRangeMeansNoCastAndAChosenFarEnemyIsWalkedTo()
        {
            Ready();
            PutHero(100, 100);
            LearnHeavyStrike();
            WaitHeroReady();
            // The monster is 10 units away, beyond the range of 6, so nothing can be cast at it
            // until it is chosen.
            AddMonster(5102, 110, 100);

            // Nothing near enough (range 6) and nothing chosen: the skill is not cast.
            int from = GameSession.Server.Log.Count;
            // Half a second gives the client time to send a cast if it were going to; the empty
            // result shows it did not.
            GameSession.Run("click \"" + Skill1 + "\"", "seconds 0.5");
            Assert.Empty(SentAll<c2gs_use_skill>("c2gs_use_skill", from));

            // The target button picks it (its list is refreshed every three seconds).
            GameSession.Until(() =>
            {
                GameSession.Run("click \"" + ChangeTarget + "\"", "seconds 0.3");
                return GameSession.Active(Target);
            });
            // The chosen character must be the very object the character manager holds for id
            // 5102, not a copy.
            Assert.Same(SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(5102), SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter);

            // Too far for the skill: the hero walks up to it and casts.
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Skill1 + "\"");
            c2gs_use_skill use = Sent<c2gs_use_skill>("c2gs_use_skill", from);
            Assert.Equal(5102, use.targetid);
            // Moves sent after the click show the hero walked toward the target before casting.
            Assert.NotEmpty(SentAll<c2gs_player_move>("c2gs_player_move", from));
            // Any x of 104 or more is within 6 of the monster at 110; the check allows the hero to
            // stop 4 to 5.5 units short of it.
            Assert.InRange(Hero.transform.position.x, 104.5f, 106f);

            // Cooling down: a click at once casts nothing.
            int after = GameSession.Server.Log.Count;
            // Clicking right after the cast falls inside the cooldown, so no second c2gs_use_skill
            // is logged.
            GameSession.Run("click \"" + Skill1 + "\"", "seconds 0.5");
            Assert.Empty(SentAll<c2gs_use_skill>("c2gs_use_skill", after));

            // Killed just after the target list was built: a target change before it is built again skips the dead
            // monster, says no target is near, and leaves nothing selected for the next cast.
            WaitHeroReady();
            // Waiting for a fresh build first means the kill lands after the list was built and
            // before the next build, so the dead monster is still in the list.
            WaitTargetListBuilt();
            Kill(5102);
            MessageCharacterController dead = (MessageCharacterController)SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(5102);
            // The check goes through the character's state machine rather than the frame, since
            // the frame can close before the death state is entered.
            GameSession.Until(() => dead.m_machine.GetState().KindOf(CharacterStateType.DEAD_STATE));
            Assert.False(GameSession.Active(Target));
            // The target change must skip the dead entry and, finding nothing else, show the
            // no-target notice instead of selecting anything.
            Assert.Contains(Helpers.Language(950082), Messages(0.3f, "click \"" + ChangeTarget + "\""));
            after = GameSession.Server.Log.Count;
            // With nothing selected, the next skill click sends no cast.
            GameSession.Run("click \"" + Skill1 + "\"", "seconds 0.5");
            Assert.Empty(SentAll<c2gs_use_skill>("c2gs_use_skill", after));

            RemoveMonster(5102);
            WaitHeroReady();
            PutHero(100, 100);
        }

        [Fact]
        public void AnEffectToldToGoAfterOneLoopOnceLoadedIsRemoved()
        {
            Ready();
            // The effect is played by name; its children load later, and the wait makes the
            // loop-once removal apply to a loaded effect.
            ParticleSystemBase effect = EffectManager.instance.Play<ParticleSystemBase>("hurt_blood");
            GameSession.Until(() => effect.transform.childCount > 0);
            effect.AutoRemoveByLoopOnce();
            // After three and a half seconds the effect must have deactivated itself.
            GameSession.Run("seconds 3.5");
            Assert.False(effect.gameObject.activeSelf);
        }

        [Fact]
        public void AutoFightAttacksNearbyEnemiesUntilTurnedOff()
        {
            Ready();
            PutHero(100, 100);
            LearnHeavyStrike();
            WaitHeroReady();
            // A monster 3 units away is in range, so turning auto fight on casts at it without any
            // other input.
            AddMonster(5103, 103, 100);

            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + AutoFightButton + "\"");
            Assert.True(GameSession.Active(AutoFightButton + "/On"));
            Assert.True(RoleAutoAction.AutoRealize.instance.AutoFightState);
            Assert.Equal(5103, Sent<c2gs_use_skill>("c2gs_use_skill", from).targetid);

            GameSession.Run("click \"" + AutoFightButton + "\"");
            Assert.False(GameSession.Active(AutoFightButton + "/On"));
            Assert.False(RoleAutoAction.AutoRealize.instance.AutoFightState);
            WaitHeroReady();
            int after = GameSession.Server.Log.Count;
            // After auto fight is off and the hero is ready, 2.5 seconds with the monster still
            // beside it must pass without a cast.
            GameSession.Run("seconds 2.5");
            Assert.Empty(SentAll<c2gs_use_skill>("c2gs_use_skill", after));

            RemoveMonster(5103);
            PutHero(100, 100);
        }

        [Fact]
        public void HangUpSettingsDecideWhatAutoFightSells()
        {
            Ready();
            PutHero(100, 100);
            // A white (quality 1) and a green-quality piece of equipment in the bag.
            Push("gs2c_bag_add_item", "{\"type\": 1, \"add_item\": {\"id\": 91001, \"item_id\": 10100001, \"type\": 3, \"count\": 1, \"index\": 21}}");
            GameSession.Until(() => InBag(10100001, 21));
            CloseUI<UIEquipmentTips>();

            // Sell white equipment while fighting automatically.
            GameSession.Run("click \"Anchor(TopRight)/Map/Set\"");
            GameSession.Until(() => GameSession.Active(Settings + "/Top/HangUp"));
            GameSession.Run("click \"" + Settings + "/Top/HangUp\"", "frames 2");
            // The first sell toggle starts off; one click turns it on, and closing the window
            // saves the choice.
            Assert.False(Toggle(Settings + "/HangUp/Sell/0"));
            GameSession.Run("click \"" + Settings + "/HangUp/Sell/0\"");
            Assert.True(Toggle(Settings + "/HangUp/Sell/0"));
            GameSession.Run("click \"" + Settings + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Settings));
            // The saved sell list holds option 0, while bWhiteSell is checked to stay false, so
            // the sale below depends on m_SellList.
            Assert.Equal(new List<int> { 0 }, LocallySaveFile.instance.m_SellList);
            Assert.False(LocallySaveFile.instance.bWhiteSell);

            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + AutoFightButton + "\"");
            // Starting auto fight sends a sale at once; the item at index 21 must be in it with a
            // count of 1.
            c2gs_bag_sell_items sell = Sent<c2gs_bag_sell_items>("c2gs_bag_sell_items", from);
            Assert.Contains(sell.sell_infos, info => info.index == 21 && info.num == 1);
            // Only white equipment is sold (other runs may have left more of it in the bag).
            foreach (sell_item_info info in sell.sell_infos)
            {
                // Each sold index is looked up among the bag's equipment, and every one must be
                // present and of quality 1, since earlier runs may have left other white pieces.
                Item sold = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM)
                    .Find(x => x.PackagePos == info.index);
                Assert.NotNull(sold);
                Assert.Equal(1, sold.Quality);
            }
            GameSession.Run("click \"" + AutoFightButton + "\"");

            // Back as it was: nothing sold, the item gone.
            GameSession.Run("click \"Anchor(TopRight)/Map/Set\"");
            GameSession.Until(() => GameSession.Active(Settings + "/Top/HangUp"));
            // The second click on the sell toggle turns it off again; several commands run in
            // order within one call.
            GameSession.Run("click \"" + Settings + "/Top/HangUp\"", "frames 2", "click \"" + Settings + "/HangUp/Sell/0\"", "click \"" + Settings + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Settings));
            Assert.Empty(LocallySaveFile.instance.m_SellList);
            // Deleting index 21 leaves the bag as the test found it.
            Push("gs2c_bag_delete_items", "{\"type\": 1, \"indexs\": [21]}");
            GameSession.Until(() => !InBag(10100001, 21));
        }

        [Fact]
        public void ThePotionLineDecidesWhenAPotionIsDrunk()
        {
            Ready();
            // Three HP potions at bag index 22 give auto drink something to use.
            Push("gs2c_bag_add_item", "{\"type\": 1, \"add_item\": {\"id\": 91002, \"item_id\": 50000000, \"type\": 5, \"count\": 3, \"index\": 22}}");
            GameSession.Until(() => InBag(50000000, 22));

            // The HP line moved to 50% on the potions tab goes to the server when the tab is left; its answer sets it.
            GameSession.Run("click \"Anchor(TopRight)/Map/Set\"");
            GameSession.Until(() => GameSession.Active(Settings + "/Top/AutoDrink"));
            // Sliding the HP line to 0.5 shows 50% in the label, and the potion count comes from
            // the bag's total for item 50000000.
            GameSession.Run("click \"" + Settings + "/Top/AutoDrink\"", "frames 2", "slide \"" + Settings + "/AutoDrink/HpLine\" 0.5");
            Assert.StartsWith(string.Format(Helpers.Language(80054), "50%"), GameSession.Text(Settings + "/AutoDrink/HpLabel"));
            Assert.Equal(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(50000000).ToString(),
                GameSession.Text(Settings + "/AutoDrink/Hp/Number"));
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Settings + "/Top/Base\"");
            // Leaving the potions tab for Base sends the line as quick item index 2 with value 50.
            c2gs_quick_item_change change = Sent<c2gs_quick_item_change>("c2gs_quick_item_change", from);
            Assert.Equal(2, change.index);
            Assert.Equal(50, change.value);
            GameSession.Run("click \"" + Settings + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Settings));
            // The line only takes effect once the server's variant data sets entry 19; the wait
            // confirms HpLine became 50.
            Push("gs2c_variant_data_set", "{\"variant_type\": 1, \"variant_list\": [{\"index\": 19, \"value\": 50}]}");
            GameSession.Until(() => SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.HpLine == 50);

            // 60 HP of 100 is above the line: nothing; 40 is below: a potion from the bag.
            from = GameSession.Server.Log.Count;
            // 60 of 100 HP is above the 50% line, so 1.5 seconds pass without a potion; 40 is
            // below it and must trigger one.
            Push("gs2c_player_single_property", "{\"type\": 6, \"value\": 60}");
            GameSession.Run("seconds 1.5");
            Assert.Empty(SentAll<c2gs_use_item>("c2gs_use_item", from));
            Push("gs2c_player_single_property", "{\"type\": 6, \"value\": 40}");
            c2gs_use_item use = Sent<c2gs_use_item>("c2gs_use_item", from);
            // The potion used must be taken from a bag index that really holds item 50000000, one
            // at a time.
            Assert.True(InBag(50000000, use.index));
            Assert.Equal(1, use.num);

            // Full HP, the line back at 80 and the potion removed restore the state from before
            // the test.
            Push("gs2c_player_single_property", "{\"type\": 6, \"value\": 100}");
            Push("gs2c_variant_data_set", "{\"variant_type\": 1, \"variant_list\": [{\"index\": 19, \"value\": 80}]}");
            Push("gs2c_bag_delete_items", "{\"type\": 1, \"indexs\": [22]}");
            GameSession.Until(() => SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.HpLine == 80 && Hero.m_info.m_HP == 100
                && !InBag(50000000, 22));

            // With none of slot 1's potion, Quick1 opens the picker, whose row binds the slot; the next picker marks
            // no row the slot does not hold. Slot 2 is emptied so that its potion is listed.
            const string Row = "UIQuickItem(Clone)/View/Grid/Item";
            // Setting variant 2 to 0 empties quick slot 2, so the MP potion is not already bound
            // and appears in the picker.
            Push("gs2c_variant_data_set", "{\"variant_type\": 1, \"variant_list\": [{\"index\": 2, \"value\": 0}]}");
            GameSession.Until(() => SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyTwo == 0);
            // The potions tab shows slot 2 empty.
            GameSession.Run("click \"Anchor(TopRight)/Map/Set\"");
            GameSession.Until(() => GameSession.Active(Settings + "/Top/AutoDrink"));
            GameSession.Run("click \"" + Settings + "/Top/AutoDrink\"", "frames 2");
            // An empty slot shows neither an icon sprite nor a count on the potions tab.
            Assert.Equal(string.Empty, Sprite(Settings + "/AutoDrink/Quick2/Icon"));
            Assert.Equal(string.Empty, GameSession.Text(Settings + "/AutoDrink/Quick2/Number"));
            GameSession.Run("click \"" + Settings + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Settings));
            Push("gs2c_bag_add_item", "{\"type\": 1, \"add_item\": {\"id\": 91003, \"item_id\": 50010001, \"type\": 5, \"count\": 2, \"index\": 22}}");
            GameSession.Until(() => InBag(50010001, 22));
            // Slot 1's HP potion is gone from the bag, so Quick1 opens the picker instead of
            // drinking; the MP potion is its row.
            GameSession.Run("click \"Anchor(Right)/RightButtons/Quick1\"");
            GameSession.Until(() => GameSession.Active(Row) && GameSession.Text(Row + "/Name") == "Small MP Potion");
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Row + "\"");
            // Clicking the row binds slot 1 to the MP potion, sent as the new value.
            Assert.Equal(50010001, Sent<c2gs_quick_item_change>("c2gs_quick_item_change", from).value);
            Push("gs2c_bag_delete_items", "{\"type\": 1, \"indexs\": [22]}");
            Push("gs2c_bag_add_item", "{\"type\": 1, \"add_item\": {\"id\": 91004, \"item_id\": 50000000, \"type\": 5, \"count\": 3, \"index\": 22}}");
            GameSession.Until(() => InBag(50000000, 22));
            GameSession.Run("click \"Anchor(Right)/RightButtons/Quick1\"");
            GameSession.Until(() => GameSession.Active(Row) && GameSession.Text(Row + "/Name") == "Small HP Potion");
            // Slot 1 now holds the MP potion, so the HP potion's row shows the unselected sprite.
            Assert.Equal("quickitem_unselect", Sprite(Row));
            GameSession.Run("click \"" + Row + "\"");
            // Clicking that row binds slot 1 to the HP potion again; the final wait checks slot 1
            // holds the HP potion, slot 2 the MP potion, and bag index 22 is empty.
            Push("gs2c_variant_data_set", "{\"variant_type\": 1, \"variant_list\": [{\"index\": 2, \"value\": 50010001}]}");
            Push("gs2c_bag_delete_items", "{\"type\": 1, \"indexs\": [22]}");
            GameSession.Until(() => SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyOne == 50000000
                && SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyTwo == 50010001 && !InBag(50000000, 22));
        }

        [Fact]
        public void PickupSettingDecidesWhatAutoFightPicksUp()
        {
            Ready();
            PutHero(100, 100);
            // Potion pickup starts turned off so the first case sees a drop auto fight must leave
            // alone.
            SetDrugPickup(false);

            // A potion three steps away: with potions not picked up, auto fight leaves it.
            Push("gs2c_look_info_item", "{\"id\": 92001, \"item_data_id\": 50000000, \"owner_id\": 0, \"x\": " + Server(103) + ", \"y\": " + Server(100) + ", \"number\": 1}");
            GameSession.Until(() => SingleInstance.SingleInstance<DropItemManager>.instance.Get(92001) != null);
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + AutoFightButton + "\"", "seconds 2");
            Assert.Empty(SentAll<c2gs_pick_up_item>("c2gs_pick_up_item", from));
            // The hero has not moved off x 100, so auto fight did not walk toward the drop either.
            Assert.InRange(Hero.transform.position.x, 99.9f, 100.1f);
            GameSession.Run("click \"" + AutoFightButton + "\"");

            // Picked up: auto fight walks there and picks it.
            SetDrugPickup(true);
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + AutoFightButton + "\"");
            // With pickup on, auto fight walks to the drop and asks for it by its drop id.
            Assert.Equal(92001, Sent<c2gs_pick_up_item>("c2gs_pick_up_item", from).item_id);
            GameSession.Run("click \"" + AutoFightButton + "\"");
            // The server's answer removes the drop; the hero is put back for the next case.
            Push("gs2c_pick_up_item", "{\"ret_code\": 0, \"item_id\": 92001}");
            GameSession.Until(() => SingleInstance.SingleInstance<DropItemManager>.instance.Get(92001) == null);
            PutHero(100, 100);

            // Dropped while potions are picked up, then the setting turned off: auto fight leaves it even beside it.
            Push("gs2c_look_info_item", "{\"id\": 92002, \"item_data_id\": 50000000, \"owner_id\": 0, \"x\": " + Server(103) + ", \"y\": " + Server(100) + ", \"number\": 1}");
            GameSession.Until(() => SingleInstance.SingleInstance<DropItemManager>.instance.Get(92002) != null);
            // The drop is now known to the client while pickup was on; switching it off must still
            // stop the pickup.
            SetDrugPickup(false);
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + AutoFightButton + "\"", "seconds 1");
            // Standing right on the drop for a second still sends no pickup request.
            PutHero(103, 100);
            GameSession.Run("seconds 1");
            Assert.Empty(SentAll<c2gs_pick_up_item>("c2gs_pick_up_item", from));
            PutHero(100, 100);
            GameSession.Run("click \"" + AutoFightButton + "\"");
            // The pushed answer clears the drop, and the setting is switched back on as it was at
            // the start.
            Push("gs2c_pick_up_item", "{\"ret_code\": 0, \"item_id\": 92002}");
            GameSession.Until(() => SingleInstance.SingleInstance<DropItemManager>.instance.Get(92002) == null);
            SetDrugPickup(true);
        }

        /// <summary>
        /// Waits until the target list (refreshed every three seconds) is built again.
        /// </summary>
        private static void WaitTargetListBuilt()
        {
            // The current list object is kept and the wait ends when FocusManager holds a
            // different list, so it relies on each build replacing the list.
            List<MessageCharacterController> built = FocusManager.instance.focusList;
            GameSession.Until(() => FocusManager.instance.focusList != built);
        }

        private static void SetDrugPickup(bool on)
        {
            GameSession.Run("click \"Anchor(TopRight)/Map/Set\"");
            GameSession.Until(() => GameSession.Active(Settings + "/Top/HangUp"));
            GameSession.Run("click \"" + Settings + "/Top/HangUp\"", "frames 2");
            // Clicks the toggle only when it differs from the wanted state, so calling with the
            // current state changes nothing.
            if (Toggle(Settings + "/HangUp/Pickup/Drug") != on)
            {
                GameSession.Run("click \"" + Settings + "/HangUp/Pickup/Drug\"");
            }
            // The saved setting must match the toggle before the window closes.
            Assert.Equal(on, LocallySaveFile.instance.DrugPickup);
            GameSession.Run("click \"" + Settings + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Settings));
        }

        [Fact]
        public void DeathOffersRevivalAndTheServerRevives()
        {
            Ready();
            Kill(HeroId);
            // Killing the hero opens the revival hint; its three buttons are checked by their
            // labels.
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Left"));
            Assert.True(Hero.m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE));
            Assert.Equal(Helpers.Language(70103), GameSession.Text("UICommonHint(Clone)/Left/Label"));
            Assert.Equal(Helpers.Language(70104), GameSession.Text("UICommonHint(Clone)/Center/Label"));
            Assert.Equal(Helpers.Language(730022), GameSession.Text("UICommonHint(Clone)/Right/Label"));

            int from = GameSession.Server.Log.Count;
            // The left button asks for revival paid with the hero's own cash.
            GameSession.Run("click \"UICommonHint(Clone)/Left\"");
            Assert.Equal((int)CommonEnum.RecoverLife.OwnCash, Sent<c2gs_recover_life>("c2gs_recover_life", from).recover_type);

            // Refused: the hint says why and the hero stays dead.
            Push("gs2c_recover_life", "{\"ret_code\": 1}");
            // A refused revival, ret_code 1, shows its reason in the hint's text, and the hero
            // stays dead once the hint is closed.
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Text") && GameSession.Text("UICommonHint(Clone)/Text") == Helpers.Language(950028));
            GameSession.Run("click \"UICommonHint(Clone)/Center\"");
            GameSession.Until(() => !GameSession.Active("UICommonHint(Clone)"));
            Assert.True(Hero.m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE));

            Push("gs2c_recover_life", "{\"ret_code\": 0}");
            // Only a successful answer revives: the death state is left and m_dead is cleared.
            GameSession.Until(() => !Hero.m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE) && !Hero.m_dead);

            // Waiting asks for the delayed revival, which costs no gold.
            Kill(HeroId);
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            from = GameSession.Server.Log.Count;
            // The right button asks for the delayed revival.
            GameSession.Run("click \"UICommonHint(Clone)/Right\"");
            Assert.Equal((int)CommonEnum.RecoverLife.Delay, Sent<c2gs_recover_life>("c2gs_recover_life", from).recover_type);
            Push("gs2c_recover_life", "{\"ret_code\": 0}");
            GameSession.Until(() => !Hero.m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE) && !Hero.m_dead);

            // The next map change opens the become-stronger guide on its third kind, the tasks.
            FlyByTheServer(1001, 100, 100);
            GameSession.Until(() => GameSession.Text("UIStrong(Clone)/Strong/Infos/Node/Name") == "Do tasks", 20);
            CloseUI<UIStrong>();
        }

        [Fact]
        public void PkModeChangesByTheServerAndGuildModeNeedsAGuild()
        {
            Ready();
            GameSession.Run("click \"" + HeadInfo + "/State\"");
            // Opening the state picker shows the mode buttons, Model2 among them.
            Assert.True(GameSession.Active(HeadInfo + "/StateChose/Model2"));

            // Not in a guild (other runs may have left the hero in one): guild mode is refused.
            bool inGuild = SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild;
            // The guild flag is forced off and restored in the finally block, so an exception
            // inside Messages cannot leave the hero out of a guild for later runs.
            SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild = false;
            int from = GameSession.Server.Log.Count;
            List<string> said;
            try
            {
                said = Messages(0.3f, "click \"" + HeadInfo + "/StateChose/Model3\"");
            }
            finally
            {
                SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild = inGuild;
            }
            Assert.Contains(Helpers.Language(930131), said);
            // The refused guild mode sends no pk change at all.
            Assert.Empty(SentAll<c2gs_change_pk_state>("c2gs_change_pk_state", from));

            GameSession.Run("click \"" + HeadInfo + "/StateChose/Model2\"");
            // Team mode is sent as pk_state 2 and closes the picker, but the shown mode changes
            // only when the server's property 15 arrives.
            Assert.Equal(2, Sent<c2gs_change_pk_state>("c2gs_change_pk_state", from).pk_state);
            Assert.False(GameSession.Active(HeadInfo + "/StateChose"));
            Push("gs2c_player_single_property", "{\"type\": 15, \"value\": 2}");
            GameSession.Until(() => Sprite(HeadInfo + "/State/Value") == "button_duiwuzi");
            Assert.Equal(MainCharacterPkPattern.PkPattern_Team, Helpers.instance.MainPkModel);

            // Another player is then a target: the target frame shows the HP the server sends.
            PutHero(100, 100);
            // A player 2 units away with 40 of 100 HP, placed through the server's look message.
            Push("gs2c_look_info_player", "{\"id\": 907901, \"name\": \"Rival\", \"level\": 3, \"hp\": 40, \"hpmax\": 100, \"x\": " + Server(102) + ", \"y\": "
                + Server(100) + ", \"z\": 0, \"move_speed\": 500, \"posinfos\": [{\"x\": " + Server(102) + ", \"y\": " + Server(100) + ", \"z\": 0}]}");
            GameSession.Until(() =>
            {
                // The change-target click is repeated until the list, rebuilt every three seconds,
                // includes the new player.
                GameSession.Run("click \"" + ChangeTarget + "\"", "seconds 0.3");
                return GameSession.Active(Target) && GameSession.Text(Target + "/Name") == "Rival";
            });
            Assert.Equal("40/100", GameSession.Text(Target + "/HpLabel"));
            // Property type 6 synced for that player id updates the target frame, here to 90/100.
            Push("gs2c_player_single_property_sync", "{\"player_id\": 907901, \"type\": 6, \"value\": 90}");
            GameSession.Until(() => GameSession.Text(Target + "/HpLabel") == "90/100");
            // Gone from sight just after the target list (refreshed every three seconds) was built: a target change
            // before it is built again skips it and, with no target left, says so.
            WaitTargetListBuilt();
            // The player vanishes after the list was built, so the stale list is used by the next
            // target change.
            Push("gs2c_actor_disapearlist", "{\"id_list\": [907901]}");
            GameSession.Until(() => !GameSession.Active(Target));
            // The stale list still holds an entry for the vanished player that now compares equal
            // to null; the target change must skip it.
            Assert.True(FocusManager.instance.focusList.Exists(c => c == null));
            Assert.Contains(Helpers.Language(950082), Messages(0.3f, "click \"" + ChangeTarget + "\""));
            Assert.False(GameSession.Active(Target));

            from = GameSession.Server.Log.Count;
            // Both clicks run in one call, choosing Model1, which is sent as pk_state 1 and shown
            // once property 15 comes back as 1.
            GameSession.Run("click \"" + HeadInfo + "/State\"", "click \"" + HeadInfo + "/StateChose/Model1\"");
            Assert.Equal(1, Sent<c2gs_change_pk_state>("c2gs_change_pk_state", from).pk_state);
            Push("gs2c_player_single_property", "{\"type\": 15, \"value\": 1}");
            GameSession.Until(() => Sprite(HeadInfo + "/State/Value") == "button_hepingzi");
        }

        [Fact]
        public void AnItemDroppedUnderfootIsPickedUp()
        {
            Ready();
            PutHero(100, 100);
            int from = GameSession.Server.Log.Count;
            // The drop lies 0.3 units from the hero, close enough that the client asks to pick it
            // up with no auto fight running.
            Push("gs2c_look_info_item", "{\"id\": 92002, \"item_data_id\": 50010001, \"owner_id\": 0, \"x\": " + Server(100.3f) + ", \"y\": " + Server(100)
                + ", \"number\": 1}");
            Assert.Equal(92002, Sent<c2gs_pick_up_item>("c2gs_pick_up_item", from).item_id);
            // The drop's name label carries the colour prefix shown before the item name.
            GameSession.Until(() => SingleInstance.SingleInstance<DropItemManager>.instance.Get(92002).GetComponentInChildren<DropItems.DropItemMeshController>().m_name.text
                == "[E2E2E2]Small MP Potion");
            // The server's answer removes the drop from the manager, ending the test with nothing
            // on the ground.
            Push("gs2c_pick_up_item", "{\"ret_code\": 0, \"item_id\": 92002}");
            GameSession.Until(() => SingleInstance.SingleInstance<DropItemManager>.instance.Get(92002) == null);
        }
    }
}
