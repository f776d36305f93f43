using System.Linq;
using System.Text.Json.Nodes;
using ProtoNetWorkMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The seven-day target: its tables come from the gs2c_config the server sends on entering the game (the
    /// default script: days 1 and 2, each with a task tab and a shop; day 1 opens with the server's opening time);
    /// the activity of type SevenDaysTarget shows its main-screen button.
    /// </summary>
    public class SevenDaysTargetTests
    {
        private const string Panel = "UISevenDaysTarget(Clone)";

        [Fact]
        public void SevenDaysTargetClaimsATaskAndBuysFromTheDaysShop()
        {
            OpenSevenDaysTarget();
            string task = Panel + "/Reward/Grid/Task";
            Assert.Equal("Kill 5 monsters (5/5)", GameSession.Text(task + "/Condition"));
            Assert.Equal("Claim", GameSession.Text(task + "/Receive/Label"));

            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + task + "/Receive\"");
            Assert.Equal(101, ((c2gs_receive_awards)GameSession.Sent("c2gs_receive_awards", from).Message).id);
            ActivitiesTests.Push("gs2c_receive_awards_yes", new { object_flag = 0, objectId = 101 });
            // The claimed task sorts last and shows its mark; one of three tasks done.
            GameSession.Until(() => GameSession.Text(task + "/Condition") == "Clear 3 copies (0/3)");
            Transform claimed = GameSession.Find(task).transform.parent.GetChild(1);
            Assert.True(claimed.Find("Received").gameObject.activeSelf);
            Assert.False(claimed.Find("Receive").gameObject.activeSelf);
            Assert.Equal("Done: 1/3", GameSession.Text(Panel + "/ActiveButton/Label"));
            // Four boxes: the first is ready; a tap on the third shows its rewards, not reached yet.
            GameSession.Run("click \"" + Panel + "/ActiveButton\"");
            GameSession.Until(() => GameSession.Active(Panel + "/Active/Box1/Effect"));
            Assert.Equal("5", GameSession.Text(Panel + "/Active/Box4/Value"));
            GameSession.Run("click \"" + Panel + "/Active/Box3\"");
            Assert.Equal("3", GameSession.Text(Panel + "/Active/Props/Prop/Number"));
            Assert.Equal(Helpers.Language(730010), GameSession.Text(Panel + "/Active/Receive/Label"));
            GameSession.Run("click \"" + Panel + "/Active/Close\"");

            // The day's last tab is its shop: a tap on an item's icon asks how many, the count is bought.
            ClickChild(Panel + "/Tabs", 1);
            string item = Panel + "/Shop/Grid/Item";
            GameSession.Until(() => GameSession.Active(item) && GameSession.Text(item + "/Left") == "Left: 2");
            GameSession.Run("click \"" + item + "/Icon\"");
            GameSession.Until(() => GameSession.Active("UIBuy(Clone)/Buy"));
            from = GameSession.Server.Log.Count;
            GameSession.Run("type \"UIBuy(Clone)/Number\" 1", "click \"UIBuy(Clone)/Buy\"");
            c2gs_buy_limited_item buy = (c2gs_buy_limited_item)GameSession.Sent("c2gs_buy_limited_item", from).Message;
            Assert.Equal(501, buy.good_id);
            Assert.Equal(1, buy.count);
            ActivitiesTests.Push("gs2c_remaind_buy", new { good_id = 501, remain_count = 1 });
            GameSession.Until(() => GameSession.Text(item + "/Left") == "Left: 1");
            CloseSevenDaysTarget();
        }

        [Fact]
        public void LockedDayAndLevelLimitAreRefusedAndTheButtonFollowsTheActivity()
        {
            OpenSevenDaysTarget();
            int from = GameSession.Server.Log.Count;
            // Day 2 opens a day after day 1: its task is done but cannot be claimed yet.
            ClickChild(Panel + "/Days", 1);
            GameSession.Until(() => GameSession.Text(Panel + "/Reward/Grid/Task/Condition") == "Kill 5 monsters (5/5)"
                && GameSession.Find(Panel + "/Reward/Grid/Task").GetComponent<SevenDaysTargetRewardItem>() != null
                && GameSession.Find(Panel + "/Days").transform.GetChild(1).Find("Lock").gameObject.activeSelf);
            GameSession.Run("click \"" + Panel + "/Reward/Grid/Task/Receive\"");
            GameSession.Until(() => ActivitiesTests.MessageShown("This day is not unlocked yet"));

            // Day 1's second offer needs level 50.
            ClickChild(Panel + "/Days", 0);
            ClickChild(Panel + "/Tabs", 1);
            Transform offer = GameSession.Find(Panel + "/Shop/Grid").transform.GetChild(1);
            Assert.Equal("Needs: Lv50", offer.Find("Limit").GetComponent<UILabel>().text);
            offer.Find("Icon").gameObject.SendMessage("OnClick");
            GameSession.Until(() => GameSession.Active("UIBuy(Clone)/Buy"));
            GameSession.Run("type \"UIBuy(Clone)/Number\" 1", "click \"UIBuy(Clone)/Buy\"");
            GameSession.Until(() => ActivitiesTests.MessageShown("Your level is too low to buy this"));
            Assert.DoesNotContain(GameSession.Server.Log.Skip(from), e => e.Name == "c2gs_receive_awards" || e.Name == "c2gs_buy_limited_item");
            CloseSevenDaysTarget();

            // The activity's close hides the main-screen button; its opening shows it again.
            ActivitiesTests.Push("gs2c_active_info", new { type = 2, ids = new[] { new { id = 3648, start_time = 0, end_time = 0 } } });
            GameSession.Until(() => !GameSession.Active("TopRightButtons/Times/SevenDaysTarget"));
            ActivitiesTests.EnterWithActivities();
            GameSession.Until(() => GameSession.Active("TopRightButtons/Times/SevenDaysTarget"));
        }

        [Fact]
        public void ADayWithoutAShopShowsItsTasksAndAVipOnlyOfferShowsItsVipLevel()
        {
            ActivitiesTests.EnterWithActivities();
            // The default tables, but day 2 has no shop and day 1's second offer needs VIP 3 only (sent as on
            // entering the game, which builds the seven-day data anew).
            JsonObject config = GameSession.Server.Script.RepliesTo("c2gs_enter_game").Find(r => r.Name == "gs2c_config").Fields;
            JsonObject changed = (JsonObject)config.DeepClone();
            JsonArray buys = changed["buy_list"].AsArray();
            buys.RemoveAt(2);
            buys[1]["roleLevel"] = 0;
            buys[1]["vipLevel"] = 3;
            PushConfig(changed);
            try
            {
                OpenSevenDaysTarget();
                ClickChild(Panel + "/Tabs", 1);
                Transform offer = GameSession.Find(Panel + "/Shop/Grid").transform.GetChild(1);
                Assert.Equal("Needs: VIP3", offer.Find("Limit").GetComponent<UILabel>().text);

                // Day 2 has its task tab only, and its task (3 potions) shows.
                ClickChild(Panel + "/Days", 1);
                GameSession.Until(() => GameSession.Text(Panel + "/Reward/Grid/Task/Props/Prop/Number") == "3");
                Assert.Single(GameSession.Find(Panel + "/Tabs").transform.Cast<Transform>(), t => t.gameObject.activeSelf);
            }
            finally
            {
                if (GameSession.Active(Panel))
                {
                    CloseSevenDaysTarget();
                }
                PushConfig(config);
            }
        }

        private static void PushConfig(JsonObject config)
        {
            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.Destroy();
            GameSession.Server.Push("gs2c_config", config);
            GameSession.Until(() => SingleInstance.SingleInstance<Sevenactive_shopDefManager>.instance.data.Count == config["buy_list"].AsArray().Count);
            GameSession.Until(() => SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.GetSeverDaysTarget(1).unlock);
        }

        private static void OpenSevenDaysTarget()
        {
            ActivitiesTests.EnterWithActivities();
            GameSession.Until(() => GameSession.Active("TopRightButtons/Times/SevenDaysTarget"));
            // Day 1 opens at the server's opening time, checked every five seconds while the activity is open.
            GameSession.Until(() => SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.GetSeverDaysTarget(1).unlock, 15);
            GameSession.Run("click \"TopRightButtons/Times/SevenDaysTarget\"");
            GameSession.Until(() => GameSession.Active(Panel + "/Reward/Grid/Task"));
        }

        private static void CloseSevenDaysTarget()
        {
            GameSession.Run("click \"" + Panel + "/Close\"");
            GameSession.Until(() => !GameSession.Active(Panel));
        }

        // Clicks the index-th child of a list whose clones share the template's name.
        internal static void ClickChild(string listPath, int index)
        {
            GameSession.Find(listPath).transform.GetChild(index).gameObject.SendMessage("OnClick");
            GameSession.Run("frames 2");
        }
    }
}
