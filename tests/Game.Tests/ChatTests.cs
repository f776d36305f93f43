using System.Collections.Generic;
using System.Linq;
using ProtoNetWorkMessage;
using Xunit;
using static Game.Tests.SocialSteps;

namespace Game.Tests
{
    /// <summary>
    /// Chat and horn (MinChat on the main screen, the side window UISocialSystem, the private chat FriendChat
    /// that Helpers.PrivateChat starts in UISocial's friend tab, the horn
    /// UIHorn) and voice (VoIPButton, with the IM plugin stand-in that never logs in).
    /// </summary>
    public class ChatTests
    {
        private const string Chat = "UISocial(Clone)/Friend/Control3/Chat";
        private const string Voice = "VoiceButtons/TeamVoiceMessage";

        [Fact]
        public void TheMainScreenChatSendsAndShowsTheChannelsAndTheHorn()
        {
            GameSession.EnterGame();
            News();
            Click("MinChat/Send");
            Assert.Contains(Language(760010), News());

            int from = LogCount;
            Type("MinChat/Input", "Hello everyone");
            Click("MinChat/Send");
            c2gs_chat chat = Sent<c2gs_chat>(from);
            Assert.Equal("Hello everyone", chat.msg);
            Assert.Equal((int)CommonEnum.ChatChannel_Type.Current, chat.channel_id);
            Assert.Equal(0, chat.voice);
            Assert.Equal(string.Empty, GameSession.Find("MinChat/Input").GetComponent<UIInput>().value);

            Push("{\"gs2c_chat\": {\"channel_id\": 32, \"sender_name\": \"$role.name\", \"sender_id\": \"$role.player_id\", \"career\": 1, \"level\": 1, \"msg\": \"Hello everyone\"}}");
            GameSession.Until(() => GameSession.Text("MinChat/Text").EndsWith(RoleName + ": Hello everyone"));

            // A world message goes to the horn as well.
            Push("{\"gs2c_chat\": {\"channel_id\": 2, \"sender_name\": \"Bob\", \"sender_id\": 77, \"career\": 2, \"level\": 12, \"msg\": \"Selling potions\"}}");
            WaitText("Horn(Clone)/Text", string.Format(Language(30117), "Bob", "Selling potions"));
            Assert.EndsWith("Bob: Selling potions", GameSession.Text("MinChat/Text"));

            Push("{\"gs2c_chat_system\": {\"display_type\": 4, \"channel_id\": 1, \"code\": 0, \"args\": [{\"common_str\": \"The server restarts soon.\"}]}}");
            GameSession.Until(() => GameSession.Text("MinChat/Text").EndsWith("\nThe server restarts soon."));

            // Display type 2: the middle marquee scrolls it, and the chat keeps it.
            Push("{\"gs2c_chat_system\": {\"display_type\": 2, \"channel_id\": 1, \"code\": 0, \"args\": [{\"common_str\": \"The boss is coming.\"}]}}");
            GameSession.Until(() => GameSession.Active("Marquee(Clone)/Table") && System.Array.Exists(
                GameSession.Find("Marquee(Clone)/Table").GetComponentsInChildren<UILabel>(), label => label.text == "The boss is coming."));
            GameSession.Until(() => GameSession.Text("MinChat/Text").EndsWith("\nThe boss is coming."));
        }

        [Fact]
        public void APrivateMessageIsAnsweredFromTheFriendsTab()
        {
            GameSession.EnterGame();
            Push("{\"gs2c_chat_private_to_recver\": {\"sender_id\": 78, \"sender_name\": \"Cora\", \"career\": 3, \"level\": 9, \"msg\": \"Hi there\"}}");
            GameSession.Until(() => GameSession.Text("MinChat/Text").EndsWith("Cora: Hi there"));

            // The chat lines open the side social window; its friends tab switches the friend lists.
            Click("MinChat/Text");
            WaitActive("UISocialSystem(Clone)/Tabs/Friends");
            Click("UISocialSystem(Clone)/Tabs/Friends");
            WaitActive("UISocialSystem(Clone)/Friends/Tabs");
            Click("UISocialSystem(Clone)/Exit");
            WaitHidden("UISocialSystem(Clone)");

            // The private chat: Cora is among the recent contacts of the social panel.
            Click("Map/Mail");
            WaitActive("UISocial(Clone)/Friend/Options/Recent");
            Click("UISocial(Clone)/Friend/Options/Recent");
            GameSession.Until(() => RowText("UISocial(Clone)/Friend/Control1/List/Grid", "Name", "Cora", "Level") == "9");
            Click(RowPath("UISocial(Clone)/Friend/Control1/List/Grid", "Cora") + "/Operation");
            GameSession.Until(() => RowText(Chat + "/View", "That/Name", string.Format(Language(10017), "Cora"), "That/Label") == "Hi there");

            int from = LogCount;
            Type(Chat + "/Input", "Hello Cora");
            Click(Chat + "/Send");
            c2gs_chat_private_by_name sent = Sent<c2gs_chat_private_by_name>(from);
            Assert.Equal("Cora", sent.recver_name);
            Assert.Equal("Hello Cora", sent.msg);
            Assert.Equal(0, sent.voice);
            Push("{\"gs2c_chat_private_to_sender\": {\"recver_name\": \"Cora\", \"msg\": \"Hello Cora\", \"ret_code\": 0}}");
            GameSession.Until(() => RowText(Chat + "/View", "This/Label", "Hello Cora", "This/Level") == "1");

            // Not delivered (the receiver is offline): a notice, and the conversation keeps its two lines.
            News();
            Push("{\"gs2c_chat_private_to_sender\": {\"recver_name\": \"Cora\", \"msg\": \"Are you there\", \"ret_code\": -1}}");
            GameSession.Until(() => News().Contains(Language(906513)));
            Assert.Equal(2, SMSManager.instance.privateData["Cora"].data.Count);

            // Our own message to a name not among the recent contacts makes no entry of our id and level; Dana's
            // answer makes hers.
            Push("{\"gs2c_chat_private_to_sender\": {\"recver_name\": \"Dana\", \"msg\": \"Hello Dana\", \"ret_code\": 0}}");
            GameSession.Until(() => SMSManager.instance.privateData.ContainsKey("Dana"));
            Push("{\"gs2c_chat_private_to_recver\": {\"sender_id\": 79, \"sender_name\": \"Dana\", \"career\": 2, \"level\": 11, \"msg\": \"Hi\"}}");
            GameSession.Until(() => SMSManager.instance.privateData["Dana"].data.Count == 2);
            Assert.Equal(11, FriendManager.instance.recent["Dana"].level);
            Assert.Equal(79L, FriendManager.instance.recent["Dana"].friendId);

            // Insert opens the bag beside the chat; the item clicked there goes into the input and is sent as a link.
            Push("{\"gs2c_bag_items\": {\"type\": 1, \"items\": [{\"id\": 502, \"item_id\": 50000000, \"type\": 5, \"count\": 5, \"index\": 0}]}}");
            Click(Chat + "/Insert");
            WaitActive("UIPackage(Clone)/PackagePanel/Grid/Box_1/PackageItem_0/Icon");
            Click("UIPackage(Clone)/PackagePanel/Grid/Box_1/PackageItem_0/Icon");
            WaitHidden("UIPackage(Clone)");
            Assert.Equal("[Small HP Potion]", GameSession.Find(Chat + "/Input").GetComponent<UIInput>().value);
            from = LogCount;
            Click(Chat + "/Send");
            Assert.Equal(502L, Sent<c2gs_chat_private_by_name>(from).item_id);
            Push("{\"gs2c_bag_items\": {\"type\": 1, \"items\": []}}");

            // The position button puts the map and place into the input once; a second one is refused with a notice.
            UnityEngine.Vector3 at = Helpers.playerData.m_info.m_pos;
            Click(Chat + "/Position");
            Assert.StartsWith("[", GameSession.Find(Chat + "/Input").GetComponent<UIInput>().value);
            Click(Chat + "/Position");
            Assert.Contains(Language(952401), News());

            // Sent, it is a map link; a tap on the line heads the hero for the link's place.
            from = LogCount;
            Click(Chat + "/Send");
            string link = Sent<c2gs_chat_private_by_name>(from).msg;
            Push("{\"gs2c_chat_private_to_sender\": {\"recver_name\": \"Cora\", \"msg\": \"" + link + "\", \"ret_code\": 0}}");
            int line = 0;
            GameSession.Until(() => (line = 1 + GameSession.Find(Chat + "/View").GetComponentsInChildren<SMS>(true).ToList()
                .FindIndex(sms => sms.gameObject.activeSelf && sms.data != null && sms.data.self && sms.data.text == link)) > 0);
            Click(Chat + "/View/Item1#" + line);
            Assert.Equal(at.x, RoleAutoAction.AutoRealize.instance.Target.targetPos.x, 3);
            Assert.Equal(at.z, RoleAutoAction.AutoRealize.instance.Target.targetPos.z, 3);

            if (GameSession.Active("UISocialSystem(Clone)"))
            {
                Click("UISocialSystem(Clone)/Exit");
                WaitHidden("UISocialSystem(Clone)");
            }
            Click("UISocial(Clone)/Exit");
            WaitHidden("UISocial(Clone)");
        }

        [Fact]
        public void BannedWordsAreMaskedAndVoiceRecordsOnlyInATeam()
        {
            GameSession.EnterGame();
            int from = LogCount;
            Type("MinChat/Input", "call the GM now");
            Click("MinChat/Send");
            Assert.Equal("call the ** now", Sent<c2gs_chat>(from).msg);

            // System lines of display type 1 float over the main screen and stay out of the chat.
            News();
            string before = GameSession.Text("MinChat/Text");
            Push("{\"gs2c_chat_system\": {\"display_type\": 1, \"channel_id\": 1, \"code\": 0, \"args\": [{\"common_str\": \"Welcome back.\"}]}}");
            GameSession.Until(() => News().Contains("Welcome back."));
            Assert.Equal(before, GameSession.Text("MinChat/Text"));

            // Team voice without a team: refused with a notice at the press, before anything is recorded. Any panel
            // opened from the main screen hides the button for good (below), so it is shown as on a fresh main screen.
            GameSession.Find(Voice).SetActive(true);
            GameSession.Run("press \"" + Voice + "\" down");
            Assert.Contains(Language(760015), News());
            GameSession.Run("press \"" + Voice + "\" up");
            Assert.False(GameSession.Active(Voice + "/VoIP"));

            // In a team the hold records; the release, not over the button (the stand-in's raycasts find nothing),
            // cancels it.
            Push(TeamTests.TeamInfo(900, "\"$role.player_id\"", TeamTests.Me));
            GameSession.Until(() => TeamManager.instance.HaveTeam());
            GameSession.Run("press \"" + Voice + "\" down", "seconds 1.2");
            Assert.True(GameSession.Active(Voice + "/VoIP"));
            GameSession.Run("press \"" + Voice + "\" up");
            Assert.False(GameSession.Active(Voice + "/VoIP"));
            TeamTests.LeaveTeam();

            // The bottom bar's event (a panel opened from the main screen) hides the two voice message buttons for
            // good: VoiceQuickButtons.EnableButtons always takes the hiding branch.
            Click("Mission_Party/TaskPanel");
            WaitActive("UITask(Clone)/Exit");
            Assert.False(GameSession.Active("VoiceButtons/TeamVoiceMessage"));
            Assert.False(GameSession.Active("VoiceButtons/GuildVoiceMessage"));
            Click("UITask(Clone)/Exit");
            WaitHidden("UITask(Clone)");
        }
    }
}
