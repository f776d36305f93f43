/*
 * Drives the running client through walking and map changes, with the test playing the game
 * server. Most tests call Ready and then PutHero. Each records the length of
 * GameSession.Server.Log before acting, so Sent and SentAll only look at the requests sent after
 * that point. Push plays the server's replies, and GameSession.Until waits for the UI or game
 * state to catch up. Every test that leaves the start map comes back to map 1001 at (100,100), so
 * the tests that follow start from the same place.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    using static WorldSession;

    /// <summary>
    /// Moving (the joystick, the pushed moves of others) and changing map (portals, lines).
    /// </summary>
    public class MoveAndMapTests
    {
        /// <summary>
        /// Path of the top-right map widget, which holds the Pos and MapName labels, the MinMap
        /// with its flags, and the Line picker.
        /// </summary>
        private const string Map = "Anchor(TopRight)/Map";

        [Fact]
        public void JoystickMovesTheHeroAndTheServerHearsTheMoves()
        {
            Ready();
            PutHero(100, 100);
            // Log position before the drag: the requests checked below are the ones caused by this
            // test only.
            int from = GameSession.Server.Log.Count;

            // Pushed up and right on the stick: the camera's turn makes that north (world +z).
            GameSession.Run("press \"" + Stick + "\" down", "drag \"" + Stick + "\" 50 50");
            c2gs_player_move move = Sent<c2gs_player_move>("c2gs_player_move", from);
            // The first move request names the current map, 1001, and the hero's start point. Its
            // pos_infos target lies 5 units north of that point (100 to 105 on the server's y).
            Assert.Equal(1001, move.map_data_id);
            Assert.Equal(Server(100), move.pos_x);
            Assert.Equal(Server(100), move.pos_y);
            Assert.Equal(Server(100), move.pos_infos.x);
            Assert.Equal(Server(105), move.pos_infos.y);

            GameSession.Run("seconds 0.5", "press \"" + Stick + "\" up");
            c2gs_player_stop_move stop = Sent<c2gs_player_stop_move>("c2gs_player_stop_move", from);
            Assert.Equal(Server(100), stop.pos_x);
            // After about half a second of walking north from 100, the stop point must fall
            // between 102.5 and 104.5.
            Assert.InRange(stop.pos_y, Server(102.5f), Server(104.5f));
            // More than one move request is expected while the stick is held.
            Assert.True(SentAll<c2gs_player_move>("c2gs_player_move", from).Count >= 2);
            // The server's pos_y divided by 100000 must match the second coordinate shown in the
            // Pos label.
            GameSession.Until(() => GameSession.Text(Map + "/Pos") == "(100," + (stop.pos_y / 100000) + ")");

            // Puts the hero back on the start point for the tests that follow.
            PutHero(100, 100);
        }

        [Fact]
        public void OtherPlayersAppearAndMoveAsTheServerTells()
        {
            Ready();
            PutHero(100, 100);
            // The server's x and y become the world's x and z. The checks below compare the unit's
            // transform against Vector3(x, current height, y).
            Push("gs2c_look_info_player", "{\"id\": 907701, \"name\": \"Wanderer\", \"level\": 3, \"hp\": 100, \"hpmax\": 100, \"x\": " + Server(102)
                + ", \"y\": " + Server(100) + ", \"z\": 0, \"move_speed\": 500}");
            GameSession.Until(() => SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(907701) != null);
            CharacterBase other = SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(907701);
            Assert.Equal("Wanderer", other.m_info.m_name);
            // A seen player also gets a flag on the mini map.
            GameSession.Until(() => GameSession.Active(Map + "/MinMap/Flags/Player1"));

            // The move is stamped with the client's server clock, and its target point with that
            // time plus 400.
            long now = WinMain.instance.ServerTime;
            Push("gs2c_player_move", "{\"player_id\": 907701, \"pos_x\": " + Server(102) + ", \"pos_y\": " + Server(100) + ", \"pos_z\": 0, \"time\": " + now
                + ", \"pos_infos\": {\"x\": " + Server(104) + ", \"y\": " + Server(100) + ", \"z\": 0, \"time\": " + (now + 400) + "}}");
            GameSession.Until(() => Vector3.Distance(other.transform.position, new Vector3(104, other.transform.position.y, 100)) < 0.05f);
            // The stop queues idle, which the unit takes at once where it stands.
            Push("gs2c_player_stop_move", "{\"player_id\": 907701, \"pos_x\": " + Server(104) + ", \"pos_y\": " + Server(100) + ", \"pos_z\": 0, \"time\": "
                + (now + 400) + "}");
            // Reaching idle shows the stop was handled. The position check after it shows the unit
            // stayed at (104,100).
            GameSession.Until(() => ((MessageCharacterController)other).m_machine.GetState().GetType() == CharacterStateType.IDLE_STATE);
            Assert.True(Vector3.Distance(other.transform.position, new Vector3(104, other.transform.position.y, 100)) < 0.05f);

            // The disappear list removes both the character and its mini map flag.
            Push("gs2c_actor_disapearlist", "{\"id_list\": [907701]}");
            GameSession.Until(() => SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(907701) == null
                && !GameSession.Active(Map + "/MinMap/Flags/Player1"));
        }

        [Fact]
        public void PortalsChangeTheMapAndRefuseTooLowALevel()
        {
            Ready();
            PutHero(100, 100);

            // West: the portal to Dragon Peaks (level 50) only tells the level it needs.
            int from = GameSession.Server.Log.Count;
            // Holding the stick west for 1.6 seconds walks into the level-50 portal. The messages
            // the client shows meanwhile are gathered into said.
            List<string> said = Messages(1.6f, "press \"" + Stick + "\" down", "drag \"" + Stick + "\" -50 50");
            GameSession.Run("press \"" + Stick + "\" up", "seconds 0.3");
            // The refusal is text 940601 filled in with the level the portal needs.
            Assert.Contains(string.Format(Helpers.Language(940601), 50), said);
            // A refused portal never asks the server to change map.
            Assert.Empty(SentAll<c2gs_pre_changemap_at_transport>("c2gs_pre_changemap_at_transport", from));
            PutHero(100, 100);

            // North: the portal to Green Fields asks the server, which says where the hero comes out.
            TakePortal("50 50", 1001, 1002, "Green Fields", 50, 43);
            // The mini map opens the map screen, which names the map and shields the UI until closed.
            GameSession.Run("click \"" + Map + "/MinMap\"");
            // While the map screen is open, the top-right map widget is hidden.
            GameSession.Until(() => GameSession.Text("UIMap(Clone)/Name") == "Green Fields" && !GameSession.Active(Map));
            GameSession.Run("click \"UIMap(Clone)/Close\"");
            GameSession.Until(() => !GameSession.Active("UIMap(Clone)") && GameSession.Active(Map));
            // South of the fields: back to the start map.
            TakePortal("-50 -50", 1002, 1001, "Start Town", 100, 100);
        }

        /// <summary>
        /// The stick walks the hero from map `from` into a portal; the server answers it with map `to` and where the
        /// hero comes out.
        /// </summary>
        private static void TakePortal(string drag, int from, int to, string mapName, int x, int z)
        {
            // Log position before the walk; both transport requests below are looked up from here.
            int logFrom = GameSession.Server.Log.Count;
            GameSession.Run("press \"" + Stick + "\" down", "drag \"" + Stick + "\" " + drag);
            // Walking into the portal sends the pre-change request with the map being left.
            Assert.Equal(from, Sent<c2gs_pre_changemap_at_transport>("c2gs_pre_changemap_at_transport", logFrom).map_data_id);
            GameSession.Run("press \"" + Stick + "\" up");
            // ret 0 accepts the trip and gives the map and point the hero comes out at, in server
            // units.
            Push("gs2c_pre_changemap_at_transport", "{\"ret\": 0, \"map_data_id\": " + to + ", \"x\": " + Server(x) + ", \"y\": " + Server(z) + ", \"z\": 0}");
            // On that answer the client confirms with the target map.
            Assert.Equal(to, Sent<c2gs_changemap_at_transport>("c2gs_changemap_at_transport", logFrom).map_data_id);
            Push("gs2c_change_map", "{\"map_id\": " + to + ", \"line_id\": 1}");
            // The scene load can take a while, so this wait has a longer limit (20) than the
            // default.
            GameSession.Until(() => GameSession.Text(Map + "/MapName") == mapName && GameSession.Active("UIMain(Clone)")
                && !SceneHelper.bIsChangeScene, 20);
            // The client's global map data must also hold the new map id, not just the label.
            Assert.Equal(to, SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
            // The Pos label reads the exit point as (x,z) in world units.
            GameSession.Until(() => GameSession.Text(Map + "/Pos") == "(" + x + "," + z + ")");
        }

        [Fact]
        public void AMapMissingFromTheMapTableStillLoads()
        {
            Ready();
            // The server sends the hero to a map the client's map table has no row for.
            FlyByTheServer(1099, 100, 100);
            GameSession.Until(() => !SceneHelper.bIsChangeScene, 20);
            // Back to the start map, so the next tests are not left on a map without a row.
            FlyByTheServer(1001, 100, 100);
            GameSession.Until(() => GameSession.Text(Map + "/MapName") == "Start Town" && !SceneHelper.bIsChangeScene, 20);
        }

        [Fact]
        public void ATaskWalksTheWayToItsMapAndFlyShoesTakeTheHeroThere()
        {
            Ready();
            // Starts 20 units south of the usual point, so the walk north toward the portal can be
            // seen in the move request.
            PutHero(100, 80);
            const string Tasks = "Anchor(Left)/Mission_Party/Task";
            const string Fly = "UIMain(Clone)/FindWay/Fly";
            // No fly shoes in the bag to begin with (other runs may have left some).
            foreach (Item shoes in SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItem(40000004))
            {
                Push("gs2c_bag_delete_items", "{\"type\": 1, \"indexs\": [" + shoes.PackagePos + "]}");
            }
            GameSession.Until(() => SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(40000004) == 0);

            // A side task whose target is in the Green Fields: clicked, the hero walks to the start map's portal there.
            Push("gs2c_accept_task", "{\"task_data_id\": 900002, \"ret_code\": 0}");
            GameSession.Until(() => GameSession.Active(Tasks + "/Tabs/Branch"));
            GameSession.Run("click \"" + Tasks + "/Tabs/Branch\"");
            GameSession.Until(() => GameSession.Text(Tasks + "/List/Item1/Name") == "Clear the fields");
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Tasks + "/List/Item1\"");
            c2gs_player_move move = Sent<c2gs_player_move>("c2gs_player_move", from);
            // The auto-walk heads north, toward the start map's portal to the fields.
            Assert.True(move.pos_infos.y > move.pos_y);
            Assert.True(RoleAutoAction.AutoRealize.instance.AutoMoveState);
            // Auto movement is on and aimed at map 1002.
            Assert.Equal(1002, RoleAutoAction.AutoRealize.instance.Target.targetUUID);
            // The fly button shows up during the auto-walk, with the number of shoes held.
            GameSession.Until(() => GameSession.Active(Fly) && GameSession.Text(Fly + "/Number") == "x0");

            // No fly shoes: the button offers the mall instead.
            GameSession.Run("click \"" + Fly + "\"");
            // Without shoes, the click opens a hint whose right button offers the mall (text
            // 950064).
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Right"));
            Assert.Equal(Helpers.Language(950064), GameSession.Text("UICommonHint(Clone)/Right/Label"));
            // The left button closes the hint. No transfer request is sent.
            GameSession.Run("click \"UICommonHint(Clone)/Left\"");
            GameSession.Until(() => !GameSession.Active("UICommonHint(Clone)"));
            Assert.Empty(SentAll<c2gs_pre_transfer_shoes>("c2gs_pre_transfer_shoes", from));

            // With shoes in the bag the hero flies to the task's target, on the server's word.
            Push("gs2c_bag_add_item", "{\"type\": 1, \"add_item\": {\"id\": 94001, \"item_id\": 40000004, \"type\": 4, \"count\": 2, \"index\": 24}}");
            GameSession.Until(() => GameSession.Text(Fly + "/Number") == "x2");
            GameSession.Run("click \"" + Fly + "\"");
            // The fly request carries the task's target point (60,60) on map 1002, the Task use
            // type and the task id.
            c2gs_pre_transfer_shoes fly = Sent<c2gs_pre_transfer_shoes>("c2gs_pre_transfer_shoes", from);
            Assert.Equal(1002, fly.map_data_id);
            Assert.Equal(Server(60), fly.x);
            Assert.Equal(Server(60), fly.y);
            Assert.Equal((int)ShoesUse_Type.Task, fly.use_type);
            Assert.Equal(900002, fly.use_id);
            // Flying ends the auto-walk, and no portal request is sent.
            Assert.False(RoleAutoAction.AutoRealize.instance.AutoMoveState);
            Assert.Empty(SentAll<c2gs_pre_changemap_at_transport>("c2gs_pre_changemap_at_transport", from));

            // The server's answer to the fly request triggers the real transfer request with the
            // same map, point and task id.
            Push("gs2c_pre_transfer_shoes", "{\"map_data_id\": 1002, \"x\": " + Server(60) + ", \"y\": " + Server(60) + ", \"z\": 0}");
            c2gs_transfer_shoes transfer = Sent<c2gs_transfer_shoes>("c2gs_transfer_shoes", from);
            Assert.Equal(1002, transfer.map_data_id);
            Assert.Equal(Server(60), transfer.x);
            Assert.Equal(900002, transfer.use_id);
            Push("gs2c_change_map", "{\"map_id\": 1002, \"line_id\": 1}");
            GameSession.Until(() => GameSession.Text(Map + "/MapName") == "Green Fields" && !SceneHelper.bIsChangeScene, 20);
            GameSession.Until(() => GameSession.Text(Map + "/Pos") == "(60,60)");

            // Back as it was: the task done, no auto fight, the hero flown home, no shoes.
            Push("gs2c_complete_task", "{\"task_data_id\": 900002, \"ret_code\": 0}");
            GameSession.Until(() => !GameSession.Active(Tasks + "/List/Item1") || GameSession.Text(Tasks + "/List/Item1/Name") != "Clear the fields");
            // Completing the task may leave auto fight on. The GJ button turns it off so later
            // tests do not fight.
            if (RoleAutoAction.AutoRealize.instance.AutoFightState)
            {
                GameSession.Run("click \"Anchor(Right)/RightButtons/GJ\"");
            }
            FlyByTheServer(1001, 100, 100);
            GameSession.Until(() => GameSession.Text(Map + "/MapName") == "Start Town" && !SceneHelper.bIsChangeScene, 20);
            GameSession.Until(() => GameSession.Text(Map + "/Pos") == "(100,100)");
            // Deletes the two shoes added above.
            Push("gs2c_bag_delete_items", "{\"type\": 1, \"indexs\": [24]}");
            GameSession.Until(() => !InBag(40000004, 24));
            // Puts the task panel back on the main tab.
            GameSession.Run("click \"" + Tasks + "/Tabs/Main\"");
        }

        [Fact]
        public void TheFerrymanTakesTheHeroToTheFields()
        {
            Ready();
            PutHero(100, 100);
            const string Talk = "UINPCTalk(Clone)";
            // NPC 907801 of kind 900501 (the Ferryman), one unit east of the hero.
            Push("gs2c_look_info_npc", "{\"id\": 907801, \"npc_data_id\": 900501, \"x\": " + Server(101) + ", \"y\": " + Server(100) + ", \"z\": 0}");
            GameSession.Until(() => GameSession.Find("NTYPE_NPC_907801") != null);
            // Two frames pass before the click, once the NPC's object exists.
            GameSession.Run("frames 2", "click \"NTYPE_NPC_907801\"");
            GameSession.Until(() => GameSession.Active(Talk + "/Func/List/Npc_Transfer"));
            Assert.Equal("Ferryman", GameSession.Text(Talk + "/Title"));

            GameSession.Run("click \"" + Talk + "/Func/List/Npc_Transfer\"");
            GameSession.Until(() => GameSession.Active(Talk + "/Transfer/900502"));
            // Destination 900502 is listed under its data id, and its label reads Green Fields.
            Assert.Equal("[u]Green Fields", GameSession.Text(Talk + "/Transfer/900502/Label"));
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Talk + "/Transfer/900502\"");
            // The request names the ferryman's kind and id and the chosen destination.
            c2gs_pre_transport_by_npc ask = Sent<c2gs_pre_transport_by_npc>("c2gs_pre_transport_by_npc", from);
            Assert.Equal(900501, ask.npc_data_id);
            Assert.Equal(907801, ask.npc_id);
            Assert.Equal(900502, ask.to_npc_data_id);
            // The talk window closes as soon as the destination is picked.
            GameSession.Until(() => !GameSession.Active(Talk));

            // As with portals, the server's yes (ret 0) makes the client confirm with the
            // destination id.
            Push("gs2c_pre_transport_by_npc", "{\"ret\": 0, \"map_data_id\": 1002, \"x\": " + Server(50) + ", \"y\": " + Server(50) + ", \"z\": 0}");
            Assert.Equal(900502, Sent<c2gs_transport_by_npc>("c2gs_transport_by_npc", from).to_npc_data_id);
            Push("gs2c_change_map", "{\"map_id\": 1002, \"line_id\": 1}");
            GameSession.Until(() => GameSession.Text(Map + "/MapName") == "Green Fields" && !SceneHelper.bIsChangeScene, 20);
            GameSession.Until(() => GameSession.Text(Map + "/Pos") == "(50,50)");

            // Home again, by the server's word.
            FlyByTheServer(1001, 100, 100);
            GameSession.Until(() => GameSession.Text(Map + "/MapName") == "Start Town" && !SceneHelper.bIsChangeScene, 20);
            GameSession.Until(() => GameSession.Text(Map + "/Pos") == "(100,100)");
        }

        [Fact]
        public void LinesAreListedAndTheHeroChangesLine()
        {
            Ready();
            int from = GameSession.Server.Log.Count;
            // LinesMax of 0 means the client has no line list yet. The first click then asks the
            // server, and the test answers with three lines in states 0, 1 and 2. Later runs
            // already have the list, so the click only opens it.
            if (Helpers.instance.LinesMax == 0)
            {
                GameSession.Run("click \"" + Map + "/Line\"");
                GameSession.Sent("c2gs_get_lines", from);
                Push("gs2c_get_lines", "{\"lines\": 3, \"line_infos\": [{\"line_id\": 1, \"state\": 0}, {\"line_id\": 2, \"state\": 1}, {\"line_id\": 3, \"state\": 2}]}");
            }
            else
            {
                GameSession.Run("click \"" + Map + "/Line\"");
            }
            GameSession.Until(() => GameSession.Active(Map + "/Line/List/3"));
            // Row 2's label is the line name (text 950178 with 2) wrapped in text 1020.
            Assert.Equal(string.Format(Helpers.Language(1020), string.Format(Helpers.Language(950178), 2)), GameSession.Text(Map + "/Line/List/2"));

            // The line the hero is on is refused.
            List<string> said = Messages(0.2f, "click \"" + Map + "/Line/List/1\"");
            Assert.Contains(Helpers.Language(950077), said);

            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Map + "/Line/List/2\"");
            Assert.Equal(2, Sent<c2gs_change_line>("c2gs_change_line", from).line_id);
            Push("gs2c_change_map", "{\"map_id\": 1001, \"line_id\": 2}");
            GameSession.Until(() => GameSession.Text(Map + "/Line/Value") == string.Format(Helpers.Language(950178), 2) && !SceneHelper.bIsChangeScene, 20);
            // The list closes once the line changes.
            Assert.False(GameSession.Active(Map + "/Line/List"));

            // Back to line 1.
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Map + "/Line\"", "click \"" + Map + "/Line/List/1\"");
            Assert.Equal(1, Sent<c2gs_change_line>("c2gs_change_line", from).line_id);
            Push("gs2c_change_map", "{\"map_id\": 1001, \"line_id\": 1}");
            GameSession.Until(() => GameSession.Text(Map + "/Line/Value") == string.Format(Helpers.Language(950178), 1) && !SceneHelper.bIsChangeScene, 20);
        }

        [Fact]
        public void AMapsSafeAreaIsTheRectangleOfItsCorners()
        {
            // A safe area given by four corners: (10,20), (14,20), (14,26) and (10,26).
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml("<safeareadef class=\"SafeAreaDef\"><safearea><!-- the market square -->"
                + "<position><x value=\"10\"/><y value=\"20\"/><z value=\"0\"/></position><position><x value=\"14\"/><y value=\"20\"/><z value=\"0\"/></position>"
                + "<position><x value=\"14\"/><y value=\"26\"/><z value=\"0\"/></position><position><x value=\"10\"/><y value=\"26\"/><z value=\"0\"/></position>"
                + "</safearea></safeareadef>");
            SafeAreaXmlConfig config = new SafeAreaXmlConfig();
            config.Load(doc.DocumentElement);
            Rect rect = config.data[0].m_rect;
            // The rect starts at the smaller corner (10,20) and spans 14-10=4 by 26-20=6. The
            // corners' y values give rect.y and the height.
            Assert.Equal(new[] { 10f, 20f, 4f, 6f }, new[] { rect.x, rect.y, rect.width, rect.height });
        }
    }
}
