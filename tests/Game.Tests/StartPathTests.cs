/*
 * Drives a session into the game and then checks what the start path left behind. It looks at the
 * requests the test server received, the screens that are active at the end, and the facts the
 * path noted in GameSession.StartPath, such as the role list before and after a deletion.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// On the way in: the start, sign-in, the server, role creation and deletion, entering the game.
    /// </summary>
    public class StartPathTests
    {
        [Fact]
        public void StartPathReachesTheMainScreen()
        {
            GameSession.EnterGame();

            // Only the entries the server received count, reduced to their names, so the
            // assertions below check presence and not order or count.
            string[] sent = GameSession.Server.Log.Where(e => e.Kind == GameServer.LogKind.Received).Select(e => e.Name).ToArray();
            foreach (string name in new[] { "c2ls_login_test", "c2ls_request_sel_gameserver", "c2gs_login", "c2gs_create_player",
                "c2gs_enter_game", "c2gs_enter_map", "c2gs_heart_beat" })
            {
                Assert.Contains(name, sent);
            }
            Assert.True(GameSession.Active("UIMain(Clone)"));
            Assert.True(GameSession.Active("UIMessage(Clone)"));
            Assert.Equal("Alpha", GameSession.Text("UI Root/Camera/Anchor/Panel/Anchor(TopLeft)/HeadInfo/Name"));
        }

        [Fact]
        public void EmptyRoleNameIsRefusedAndADeletedRoleLeavesTheList()
        {
            GameSession.EnterGame();

            // The consent step is recorded as "open" when it shows a single box.
            Assert.Equal("open", GameSession.StartPath["consent with one box"]);
            // The hint for an empty name must be the language string with id 10119, taken from the
            // same lookup the game uses.
            Assert.Equal(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(10119), GameSession.StartPath["empty name hint"]);
            Assert.Equal("Alpha,Beta", GameSession.StartPath["roles"]);
            // Two roles existed, and after the delete only Alpha remains.
            Assert.Equal("Alpha", GameSession.StartPath["roles after delete"]);
            // Exactly one delete request may reach the server; a repeated one fails this check.
            Assert.Equal(1, GameSession.Server.Log.Count(e => e.Name == "c2gs_delete_player"));
        }
    }
}
