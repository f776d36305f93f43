/*
 * Drives the social panel's friend, request and enemy lists through clicks and pushed server
 * messages, checking what the client sends and how the lists react. OpenFriends loads one fixed
 * list (friends Bob and Cora, request Eve, enemies Mallory and Trent) and opens the Friends tab.
 * Each test then takes the log count in from, clicks, asserts the request sent after that point,
 * pushes the server's answer and waits for the panel or FriendManager to change. Close ends each
 * test with the panel hidden.
 */
using ProtoNetWorkMessage;
using Xunit;
using static Game.Tests.SocialSteps;

namespace Game.Tests
{
    /// <summary>
    /// Friends and enemies (UISocial's Friend tab: Friend, FriendItem, AddFriend, the operation Menu, the
    /// request list FriendMinList). The lists come with gs2c_friend_list, which each test sends again.
    /// </summary>
    public class FriendsTests
    {
        private const string Friend = "UISocial(Clone)/Friend";
        /// <summary>
        /// Rows of whichever tab is open; the same grid shows friends and enemies.
        /// </summary>
        private const string Grid = Friend + "/Control1/List/Grid";

        private static void OpenFriends()
        {
            GameSession.EnterGame();
            // Online is 1 for Bob, Eve and Mallory and 0 for Cora and Trent; the tests read this
            // back as status text and in the revenge refusal.
            Push("{\"gs2c_friend_list\": {\"friend_list\": [{\"player_id\": 77, \"name\": \"Bob\", \"level\": 12, \"career\": 2, \"fight\": 300, \"online\": 1}, "
                + "{\"player_id\": 78, \"name\": \"Cora\", \"level\": 9, \"career\": 3, \"fight\": 120, \"online\": 0}], "
                + "\"apply_list\": [{\"player_id\": 90, \"name\": \"Eve\", \"level\": 5, \"career\": 1, \"fight\": 50, \"online\": 1}], "
                + "\"army_list\": [{\"player_id\": 66, \"name\": \"Mallory\", \"level\": 15, \"career\": 1, \"fight\": 800, \"online\": 1}, "
                + "{\"player_id\": 67, \"name\": \"Trent\", \"level\": 14, \"career\": 2, \"fight\": 700, \"online\": 0}]}}");
            // Waits for the manager to hold one request and two friends before anything is
            // clicked, so the panel opens on loaded data.
            GameSession.Until(() => FriendManager.instance.validate.Count == 1 && FriendManager.instance.friend.Count == 2);
            Click("Map/Mail");
            WaitActive(Friend + "/Options/Friends");
            Click(Friend + "/Options/Friends");
            // Cora is offline, so her Online column showing Language(10055) marks the list as
            // drawn.
            GameSession.Until(() => RowText(Grid, "Name", "Cora", "Online") == Language(10055));
        }

        private static void Close()
        {
            Click("UISocial(Clone)/Exit");
            WaitHidden("UISocial(Clone)");
        }

        [Fact]
        public void FriendsAreAddedByNameAndRemoved()
        {
            OpenFriends();
            // Bob is online, so his row shows the other status text, Language(10054).
            Assert.Equal(Language(10054), RowText(Grid, "Name", "Bob", "Online"));
            // Friend count over capacity: two friends of 20.
            Assert.Equal(string.Format(Language(80008), 2, 20), GameSession.Text(Friend + "/Control2/Number/Value"));

            // A name nobody has: the server's refusal shows in a hint.
            Click(Friend + "/Control2/AddFriend");
            // Log position taken before the request, so Sent only looks at messages after it.
            int from = LogCount;
            Type(Friend + "/AddFriendBox/Input", "Nobody");
            Click(Friend + "/AddFriendBox/Sure");
            Assert.Equal("Nobody", Sent<c2gs_add_friend_by_name>(from).name);
            // The input box closes as soon as the request is sent, before any answer.
            Assert.False(GameSession.Active(Friend + "/AddFriendBox"));
            // ret_code 3 is the refusal; the hint then shows Language(760003).
            Push("{\"gs2c_add_friend_by_name\": {\"ret_code\": 3}}");
            WaitText("UICommonHint(Clone)/Text", Language(760003));
            Click("UICommonHint(Clone)/Center");

            // A friend pushed by the server appears as a new row without any request.
            Push("{\"gs2c_friend_add\": {\"friend\": {\"player_id\": 55, \"name\": \"Nina\", \"level\": 7, \"career\": 1, \"fight\": 90, \"online\": 1}}}");
            GameSession.Until(() => RowText(Grid, "Name", "Nina", "Level") == "7");

            // Cora's menu: private chat, invite to team, remove friend (she is a friend, so no "add friend").
            Click(RowPath(Grid, "Cora") + "/Operation");
            WaitText(Friend + "/Menu/Grid/Item#3/Label", Language(80020));
            Assert.Equal(Language(80018), GameSession.Text(Friend + "/Menu/Grid/Item#2/Label"));
            Click(Friend + "/Menu/Grid/Item#3");
            WaitText("UICommonHint(Clone)/Text", string.Format(Language(80025), "Cora"));
            from = LogCount;
            Click("UICommonHint(Clone)/Right");
            // Confirming sends Cora's player id, 78.
            Assert.Equal(78L, Sent<c2gs_del_friend>(from).player_id);
            Push("{\"gs2c_del_friend\": {\"ret_code\": 0, \"player_id\": 78}}");
            // Both the row and the manager's record of 78 go only after the server confirms with
            // ret_code 0.
            GameSession.Until(() => RowPath(Grid, "Cora") == null && !FriendManager.instance.HaveFriend(78));
            Close();
        }

        [Fact]
        public void RequestsAreAnsweredEnemiesComeAndGoAndRevengeNeedsATokenAndAnOnlineEnemy()
        {
            OpenFriends();
            Click(Friend + "/Options/Recent");
            // The Recent tab's first row carries Language(906515); its Operation button opens the
            // request list.
            WaitText(Grid + "/Item1/Name", Language(906515));
            Click(Grid + "/Item1/Operation");
            GameSession.Until(() => RowText(Friend + "/Control3/Contacts/Requests/Grid", "Name", "Eve", "Level") == "5");
            int from = LogCount;
            Click(RowPath(Friend + "/Control3/Contacts/Requests/Grid", "Eve") + "/Agree");
            c2gs_respond_add_friend respond = Sent<c2gs_respond_add_friend>(from);
            Assert.Equal(90L, respond.player_id);
            // respond 1 accepts the request.
            Assert.Equal(1, respond.respond);
            Push("{\"gs2c_respond_add_friend\": {\"ret_code\": 0, \"player_id\": 90}}");
            // The accepted request leaves the manager's request list, emptying it.
            GameSession.Until(() => FriendManager.instance.validate.Count == 0);

            Click(Friend + "/Options/Enemies");
            GameSession.Until(() => RowText(Grid, "Name", "Mallory", "Level") == "15");
            // The count shows the two enemies of 20.
            Assert.Equal(string.Format(Language(80008), 2, 20), GameSession.Text(Friend + "/Control2/Number/Value"));

            // An enemy comes with gs2c_army_add; its removal from the menu goes with gs2c_del_army.
            Push("{\"gs2c_army_add\": {\"army\": {\"player_id\": 68, \"name\": \"Oscar\", \"level\": 11, \"career\": 3, \"fight\": 400, \"online\": 1}}}");
            GameSession.Until(() => RowText(Grid, "Name", "Oscar", "Level") == "11");
            // The pushed enemy raises it to three.
            Assert.Equal(string.Format(Language(80008), 3, 20), GameSession.Text(Friend + "/Control2/Number/Value"));
            Click(RowPath(Grid, "Oscar") + "/Operation");
            Click(Friend + "/Menu/Grid/Item#3");
            WaitActive("UICommonHint(Clone)/Right");
            from = LogCount;
            Click("UICommonHint(Clone)/Right");
            Assert.Equal(68L, Sent<c2gs_del_army>(from).player_id);
            Push("{\"gs2c_del_army\": {\"player_id\": 68}}");
            // Removal waits for gs2c_del_army, after which two enemies are left.
            GameSession.Until(() => RowPath(Grid, "Oscar") == null && FriendManager.instance.enemydata.Count == 2);

            // No revenge token in the bag: the hint offers the mall instead, and nothing is sent.
            int tokens = GameGlobalData.instance.playerData.m_items.GetPackageIDItemNum(40000013);
            // Only a bag without item 40000013 goes through the refusal; the item is then pushed,
            // so what follows runs with one either way.
            if (tokens == 0)
            {
                Click(RowPath(Grid, "Mallory") + "/Operation");
                Click(Friend + "/Menu/Grid/Item#2");
                WaitActive("UICommonHint(Clone)/Right");
                from = LogCount;
                Click("UICommonHint(Clone)/Right");
                WaitText("UICommonHint(Clone)/Text", Language(900248));
                Click("UICommonHint(Clone)/Left");
                Assert.True(NotSent("c2gs_revenge_army", from));
                Push("{\"gs2c_bag_add_item\": {\"type\": 1, \"add_item\": {\"id\": 9013, \"item_id\": 40000013, \"type\": 5, \"count\": 1, \"index\": 20, \"bind\": 1}}}");
                GameSession.Until(() => GameGlobalData.instance.playerData.m_items.GetPackageIDItemNum(40000013) > 0);
            }

            // With a token: an offline enemy is refused on the spot, an online one is sent.
            News();
            // Trent is offline.
            Click(RowPath(Grid, "Trent") + "/Operation");
            Click(Friend + "/Menu/Grid/Item#2");
            WaitActive("UICommonHint(Clone)/Right");
            from = LogCount;
            Click("UICommonHint(Clone)/Right");
            Assert.Contains(Language(10062), News());
            Assert.True(NotSent("c2gs_revenge_army", from));

            Click(RowPath(Grid, "Mallory") + "/Operation");
            Click(Friend + "/Menu/Grid/Item#2");
            WaitActive("UICommonHint(Clone)/Right");
            from = LogCount;
            Click("UICommonHint(Clone)/Right");
            // Mallory is online, so confirming sends her id, 66.
            Assert.Equal(66L, Sent<c2gs_revenge_army>(from).player_id);
            Close();
        }
    }
}
