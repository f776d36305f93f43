/*
 * Drives the guild screen end to end against a scripted server: each test pushes gs2c messages
 * through GameSession, clicks or types on UI objects named by hierarchy paths, and checks both the
 * c2gs requests the server logged and the texts shown. The helpers share one pattern: take
 * GameSession.Server.Log.Count before an action, then look only at log entries from that index on,
 * so requests from earlier steps cannot match. Prepare must run first to enter the game and set
 * camp and guild id; OpenAsMember builds on it and feeds guild info made from the LeagueInfo
 * template. Localized texts are compared through Language ids, and Messages collects message-bar
 * texts by subscribing to NewMessage only while an action runs. Most tests end with Close, which
 * waits until both the guild screen and the bottom bar are gone.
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
    /// The guild screen opened from the bottom bar's guild button, its list, join and create,
    /// the info tab with donations, level-up and buildings, the members, the guild shop, warehouse, auction and
    /// boss copy. Each test sets the player's camp and guild by the server's messages, opens the screen and
    /// closes it again with its close button.
    /// </summary>
    public class GuildTests
    {
        /// <summary>
        /// Hierarchy path prefix of the guild screen's root; every guild path is built by appending
        /// to it, and Close checks the bare prefix for activity.
        /// </summary>
        internal const string Guild = "UIGuild(Clone)/";

        /// <summary>
        /// Guild info JSON for every member test; league_id 900 matches the guild id OpenAsMember
        /// sets through Prepare. ROLE, FUND and DEVOTE are placeholders that Info swaps for
        /// numbers. Tests that change the guild level replace the text "level": 1, with its comma,
        /// which only the guild's own level has; the building's "level": 1} is followed by a brace,
        /// so the building stays at level 1.
        /// </summary>
        private const string LeagueInfo = "{\"league_id\": 900, \"name\": \"Stormguard\", \"level\": 1, \"leader_id\": 1, " +
            "\"leader_name\": \"Alpha\", \"camp\": 1, \"count\": 2, \"max_count\": 20, \"fight\": 2100, \"rank\": 0, " +
            "\"announcement\": \"Welcome\", \"fund\": FUND, \"wuzi\": 5, \"role_devote\": 50, \"role_total_devote\": 80, " +
            "\"role\": ROLE, \"devote\": DEVOTE, \"league_buildings\": [{\"type\": 1, \"level\": 1}], \"league_props\": []}";

        /// <summary>
        /// The player as the server would have it: the camp and guild functions unlocked (their tasks done), VIP
        /// level 0's data, the server's level cap, the camp and the guild id.
        /// </summary>
        internal static void Prepare(int camp, long leagueId)
        {
            // The camp and guild id arrive as pushed server messages, so the game must be entered
            // before they are sent.
            GameSession.EnterGame();
            // The last two pushes carry the camp and the guild id; tests pass 0 for a player with
            // no camp or no guild, as Prepare(0, 0) and Prepare(1, 0) below show.
            GameSession.Run("push {\"gs2c_init_task_list\": {\"completed_list\": [2814, 41915]}}",
                "push {\"gs2c_variant_data_set\": {\"variant_type\": 1, \"variant_list\": [{\"index\": 17, \"value\": 0}]}}",
                "push {\"gs2c_variant_data_set\": {\"variant_type\": 2, \"variant_list\": [{\"index\": 31, \"value\": 50}]}}",
                "push {\"gs2c_player_single_property\": {\"type\": 24, \"value\": " + camp + "}}",
                "push {\"gs2c_player_single_property\": {\"type\": 22, \"value\": " + leagueId + "}}");
            // Waiting on all three values makes Prepare return only once the managers have applied
            // the pushes, not merely once they were queued.
            GameSession.Until(() => CampManager.instance.m_campID == camp && GuildInfo.instance.m_leagueId == leagueId
                && Helpers.instance.curServerLvLimit == 50);
            // the camp message closes the camp choice, which plays its closing
            GameSession.Run("seconds 0.5");
        }

        /// <summary>
        /// Shows the bottom bar (the event the head portrait raises) and presses its guild button.
        /// </summary>
        internal static void OpenFromBottomBar(string button, string panel)
        {
            // Raises the BottomBtns event directly with true and no callback, so the bar appears
            // without the head portrait being clicked.
            UIEventManager.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, null);
            GameSession.Run("click BottomBtn/" + button);
            // The panel gets half a second after it turns active before anything inside it is
            // clicked, as Prepare does after the camp choice closes.
            GameSession.Until(() => GameSession.Active(panel));
            GameSession.Run("seconds 0.5");
        }

        /// <summary>
        /// Opens the guild screen of a guild member with the given role, fund and donations made today: the
        /// screen asks for the guild's info, which the server sends.
        /// </summary>
        internal static void OpenAsMember(int role, int fund = 32000, int devote = 0)
        {
            // Camp 1 and guild 900 match camp and league_id in LeagueInfo, so the info the server
            // sends is the player's own guild.
            Prepare(1, 900);
            // Log position taken before the click, so the Sent check below sees only the info
            // request that opening the screen makes.
            int from = GameSession.Server.Log.Count;
            // With a non-zero guild id the guild button opens Join/Info; with guild id 0 it opens
            // FindOrCreate instead.
            OpenFromBottomBar("Guild", Guild + "Join/Info");
            GameSession.Sent("c2gs_get_league_info", from);
            GameSession.Run("push {\"gs2c_get_league_info\": {\"league\": " + Info(role, fund, devote) + "}}");
            // All four values are checked, so the method returns only once the info reached both
            // the label and GuildInfo; OpenAsMember(1, 50000, 3) waits until GuildInfo holds role
            // 1, fund 50000 and devote 3.
            GameSession.Until(() => GameSession.Text(Guild + "Join/Info/BaseInfo/Name") == "Stormguard" && GuildInfo.instance.m_role == role
                && GuildInfo.instance.m_fund == fund && GuildInfo.instance.m_devote == devote);
        }

        /// <summary>
        /// Fills the template: Info(2, 12000, 0) yields "role": 2, "fund": 12000 and "devote": 0,
        /// every other field as in LeagueInfo.
        /// </summary>
        internal static string Info(int role, int fund, int devote)
        {
            // string.Replace is ordinal and case-sensitive, so the lower-case keys fund, devote
            // and role_devote stay as they are and only the upper-case placeholders change.
            return LeagueInfo.Replace("ROLE", role.ToString()).Replace("FUND", fund.ToString()).Replace("DEVOTE", devote.ToString());
        }

        internal static void Close()
        {
            GameSession.Run("click \"" + Guild + "Close\"");
            // Closing the guild screen also hides the bottom bar opened with it; Close returns
            // only once both are inactive.
            GameSession.Until(() => !GameSession.Active(Guild) && !GameSession.Active("BottomBtn"));
        }

        internal static T Request<T>(string name, int from)
        {
            // Finds the named client request through GameSession.Sent, looking from log index from
            // on, and casts its message to the protocol type; a mismatched T throws
            // InvalidCastException.
            return (T)GameSession.Sent(name, from).Message;
        }

        internal static bool NotSent(string name, int from)
        {
            // Ten frames give a request the previous click might trigger time to reach the log, so
            // an absent message is not merely a late one.
            GameSession.Run("frames 10");
            // Only Received entries count, the messages the server got from the client; Skip(from)
            // ignores everything logged before the step being checked.
            return !GameSession.Server.Log.Skip(from).Any(e => e.Kind == GameServer.LogKind.Received && e.Name == name);
        }

        /// <summary>
        /// The texts the game puts on its message bar (NewMessage) while the action runs.
        /// </summary>
        internal static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            Action<string> listener = text => texts.Add(text);
            // Subscribed only while the action runs, so texts raised by earlier or later steps are
            // not collected.
            UIEventManager.instance.AddEvent<string>(UIEventEnum.NewMessage, listener);
            try
            {
                action();
            }
            finally
            {
                // Removed in finally, so a failed assertion or timeout inside the action does not
                // leave the listener on NewMessage.
                UIEventManager.instance.RemoveEvent<string>(UIEventEnum.NewMessage, listener);
            }
            // Texts come back in the order raised, repeats included; the auction test expects the
            // same warning twice.
            return texts;
        }

        internal static string Language(int id)
        {
            // Localized texts are compared through their ids, so the assertions hold whatever the
            // loaded language table contains.
            return LanguageManager.instance.GetValueById(id);
        }

        internal static void ClickHint(string button)
        {
            // The hint opens after an earlier click and may show up frames later, so its button is
            // waited for before the click.
            GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/" + button));
            GameSession.Run("click \"UICommonHint(Clone)/" + button + "\"");
        }

        [Fact]
        public void ListJoinAndCreateAGuild()
        {
            // Camp 1 but guild id 0, so the guild button opens the FindOrCreate list.
            Prepare(1, 0);
            int from = GameSession.Server.Log.Count;
            OpenFromBottomBar("Guild", Guild + "FindOrCreate");
            c2gs_get_league_list list = Request<c2gs_get_league_list>("c2gs_get_league_list", from);
            // The first list request asks for page 1, filtered to the player's camp, which is 1
            // here.
            Assert.Equal(1, list.page);
            Assert.Equal(1, list.camp);

            // The first guild fills the template row Node and the second a cloned row Node(Clone);
            // waiting on the clone means both rows are filled.
            GameSession.Run("push {\"gs2c_get_league_list\": {\"league_list\": [" +
                "{\"id\": 501, \"name\": \"Iron Wolves\", \"level\": 2, \"leader\": \"Borin\", \"camp\": 1, \"limit\": 10, \"count\": 12, \"max_count\": 30}, " +
                "{\"id\": 502, \"name\": \"Night Owls\", \"level\": 1, \"leader\": \"Sela\", \"camp\": 1, \"limit\": 5, \"count\": 3, \"max_count\": 20}]}}");
            GameSession.Until(() => GameSession.Text(Guild + "FindOrCreate/List/Node(Clone)/Name") == "Night Owls");
            Assert.Equal("Iron Wolves", GameSession.Text(Guild + "FindOrCreate/List/Node/Name"));
            // The number column is count/max_count, 3 and 20 here; limit plays no part in it.
            Assert.Equal("3/20", GameSession.Text(Guild + "FindOrCreate/List/Node(Clone)/Number"));

            // The search refuses an empty name; a typed one goes out in the list request, whose answer replaces the list.
            // The camp button has it search all camps' guilds.
            Assert.Contains(Language(70138), Messages(() => GameSession.Run("click \"" + Guild + "FindOrCreate/Find\"")));
            // New log position so the search request is not confused with the opening one.
            from = GameSession.Server.Log.Count;
            GameSession.Run("type \"" + Guild + "FindOrCreate/Key\" Owls", "click \"" + Guild + "FindOrCreate/Camp\"", "click \"" + Guild + "FindOrCreate/Find\"");
            Assert.Equal("Owls", Request<c2gs_get_league_list>("c2gs_get_league_list", from).name);
            // Both Request calls read the same logged request; camp 0 comes from the camp button,
            // where the first request had 1.
            Assert.Equal(0, Request<c2gs_get_league_list>("c2gs_get_league_list", from).camp);
            GameSession.Run("push {\"gs2c_get_league_list\": {\"league_list\": [" +
                "{\"id\": 502, \"name\": \"Night Owls\", \"level\": 1, \"leader\": \"Sela\", \"camp\": 1, \"limit\": 5, \"count\": 3, \"max_count\": 20}]}}");
            // The single guild of the reply now sits in the template row Node, so the list was
            // replaced rather than appended to.
            GameSession.Until(() => GameSession.Text(Guild + "FindOrCreate/List/Node/Name") == "Night Owls");

            from = GameSession.Server.Log.Count;
            // The row is selected first; Join then sends the selected guild's id, 502.
            GameSession.Run("click \"" + Guild + "FindOrCreate/List/Node\"", "click \"" + Guild + "FindOrCreate/Join\"");
            Assert.Equal(502, Request<c2gs_apply_league>("c2gs_apply_league", from).league_id);
            GameSession.Run("push {\"gs2c_apply_league\": {\"league_id\": 502}}");
            // The apply reply shows on the chosen row itself, whose Limit label turns to text
            // 600055.
            GameSession.Until(() => GameSession.Text(Guild + "FindOrCreate/List/Node/Limit") == Language(600055));

            from = GameSession.Server.Log.Count;
            // Create opens the CreateFace form; its name field and Confirm button send the create
            // request.
            GameSession.Run("click \"" + Guild + "FindOrCreate/Create\"", "type \"" + Guild + "FindOrCreate/CreateFace/Name\" Stormguard",
                "click \"" + Guild + "FindOrCreate/CreateFace/Confirm\"");
            Assert.Equal("Stormguard", Request<c2gs_create_league>("c2gs_create_league", from).name);
            // The create reply carries the full guild info, role 2 and fund 12000, and moves the
            // screen from FindOrCreate to Join/Info without a separate info request.
            GameSession.Run("push {\"gs2c_create_league\": {\"league\": " + Info(2, 12000, 0) + "}}");
            GameSession.Until(() => GameSession.Active(Guild + "Join/Info"));
            Assert.False(GameSession.Active(Guild + "FindOrCreate"));
            Assert.Equal("Stormguard", GameSession.Text(Guild + "Join/Info/BaseInfo/Name"));
            Assert.Equal("Alpha", GameSession.Text(Guild + "Join/Info/BaseInfo/Leader"));
            // The fund reads fund over a level figure: 10000 at guild level 1, while the level-up
            // step of the next test shows 20000 at level 2.
            Assert.Equal("12000/10000", GameSession.Text(Guild + "Join/Info/Fund"));
            Close();
        }

        [Fact]
        public void CreateRefusesAnEmptyNameOrABannedWord()
        {
            Prepare(1, 0);
            OpenFromBottomBar("Guild", Guild + "FindOrCreate");
            GameSession.Run("click \"" + Guild + "FindOrCreate/Create\"");
            // Each input is paired with the language id of the hint it must raise; both pass
            // through the same form without reopening it.
            foreach (KeyValuePair<string, int> input in new Dictionary<string, int> { { "", 10119 }, { "theGMs", 10110 } })
            {
                int from = GameSession.Server.Log.Count;
                GameSession.Run("type \"" + Guild + "FindOrCreate/CreateFace/Name\" " + input.Key, "click \"" + Guild + "FindOrCreate/CreateFace/Confirm\"");
                // The refusal comes as a common hint rather than a message-bar text, so the hint's
                // text is read and its Center button closes it.
                GameSession.Until(() => GameSession.Active("UICommonHint(Clone)/Text"));
                Assert.Equal(Language(input.Value), GameSession.Text("UICommonHint(Clone)/Text"));
                ClickHint("Center");
                // Checked from this pass's own log position, so each refusal is shown to have sent
                // no create request.
                Assert.True(NotSent("c2gs_create_league", from));
            }
            Close();
        }

        [Fact]
        public void InfoDonationLevelUpAndBuilding()
        {
            OpenAsMember(2);
            // Contribution shows role_devote, 50 in the template, not role_total_devote 80.
            Assert.Equal("50", GameSession.Text(Guild + "Join/Info/Contribution"));
            Assert.Equal("32000/10000", GameSession.Text(Guild + "Join/Info/Fund"));

            GameSession.Run("click \"" + Guild + "Join/Info/Donate\"");
            GameSession.Until(() => GameSession.Active(Guild + "Join/Info/Donation"));
            // Devote 0 donations made today leaves 3, the argument the times text is formatted
            // with.
            Assert.Equal(string.Format(Language(600041), 3), GameSession.Text(Guild + "Join/Info/Donation/Times"));
            Assert.Equal("100", GameSession.Text(Guild + "Join/Info/Donation/Node2/Cost"));
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Guild + "Join/Info/Donation/Node2/Give\"");
            // The option in Node2 sends type 2.
            Assert.Equal(2, Request<c2gs_devote_league>("c2gs_devote_league", from).type);
            // Messages wraps both the push and the wait, so the success text raised while the
            // reply is handled is caught.
            List<string> messages = Messages(() =>
            {
                GameSession.Run("push {\"gs2c_devote_league\": {\"league_fund\": 42000, \"devote\": 150, \"total_devote\": 180}}");
                // The client takes the reply's values: contribution 150, which is the former 50
                // plus this option's cost of 100, and fund 42000.
                GameSession.Until(() => GameSession.Text(Guild + "Join/Info/Contribution") == "150");
            });
            Assert.Contains(Language(70160), messages);
            // One donation drops the times left from 3 to 2.
            Assert.Equal(string.Format(Language(600041), 2), GameSession.Text(Guild + "Join/Info/Donation/Times"));
            Assert.Equal("42000/10000", GameSession.Text(Guild + "Join/Info/Fund"));
            GameSession.Run("click \"" + Guild + "Join/Info/Donation/Close\"");

            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Guild + "Join/Info/LevelUp\"");
            // The level-up click only sends a request; the new level arrives as a fresh guild
            // info.
            GameSession.Sent("c2gs_level_up_league", from);
            // Rewrites only the guild's own "level": 1, giving level 2 with fund 22000 and devote
            // 1.
            GameSession.Run("push {\"gs2c_get_league_info\": {\"league\": " + Info(2, 22000, 1).Replace("\"level\": 1,", "\"level\": 2,") + "}}");
            GameSession.Until(() => GameSession.Text(Guild + "Join/Info/Level") == "2");
            // At level 2 the fund's second figure is 20000.
            Assert.Equal("22000/20000", GameSession.Text(Guild + "Join/Info/Fund"));

            // shop 1 -> 2 costs 30000 fund (LeagueBuildingDef), more than the guild has: refused on confirm
            GameSession.Run("click \"" + Guild + "Join/Info/Shop/Up\"");
            // The upgrade hint opens after the click, so Wait is used; its text is formatted with
            // 3.
            Assert.Equal(string.Format(Language(920101), 3), Wait("UICommonHint(Clone)/Text"));
            from = GameSession.Server.Log.Count;
            // The refusal comes on the hint's Right button as a message-bar text, 920102, not on
            // the Up click.
            messages = Messages(() => ClickHint("Right"));
            Assert.Contains(Language(920102), messages);
            // From here to the announcement, requests are looked up from this same log position,
            // as none of them is sent twice.
            Assert.True(NotSent("c2gs_level_up_leaguebuilding", from));

            // building 3 (the personal bonus beside the person button) 0 -> 1 costs 20000; then only the collection's badge stays
            GameSession.Run("click \"" + Guild + "Join/Info/Person/Up\"");
            ClickHint("Right");
            // Confirming the Person row's upgrade sends building type 3.
            Assert.Equal(3, Request<c2gs_level_up_leaguebuilding>("c2gs_level_up_leaguebuilding", from).buildingtype);
            // The reply's fund becomes the guild's fund, shown as 20000/20000 at level 2.
            GameSession.Run("push {\"gs2c_level_up_leaguebuilding\": {\"buildingtype\": 3, \"buildinglevel\": 1, \"fund\": 20000}}");
            GameSession.Until(() => GameSession.Text(Guild + "Join/Info/Person/Level") == "1");
            // The confirm hint is gone once the reply has been handled.
            Assert.False(GameSession.Active("UICommonHint(Clone)"));
            Assert.Equal("20000/20000", GameSession.Text(Guild + "Join/Info/Fund"));
            // The badge under Person/Up turns off while the one under Collect/Up stays on.
            Assert.False(GameSession.Active(Guild + "Join/Info/Person/Up/ui_qiandao_shengji"));
            Assert.True(GameSession.Active(Guild + "Join/Info/Collect/Up/ui_qiandao_shengji"));

            // the skill hall (building 3) built: its face shows the two bonuses of the reply and upgrades the first
            GameSession.Run("push {\"gs2c_money_changed\": {\"money_type\": 3, \"money_value\": 500}}");
            GameSession.Until(() => Helpers.playerData.m_bindCoin == 500);
            GameSession.Run("click \"" + Guild + "Join/Info/Person/Open\"");
            // Opening the face sends a request, and the face is filled only from the reply.
            GameSession.Sent("c2gs_league_open_building_skill", from);
            string face = Guild + "Join/Info/PersonFace/";
            GameSession.Run("push {\"gs2c_league_open_building_skill\": {\"skill_ids\": [201, 101]}}");
            // The reply lists 201 before 101, yet Node1 shows HP and Node2 Attack, so rows are not
            // placed in reply order.
            GameSession.Until(() => GameSession.Text(face + "Node2/Name") == "Attack" && GameSession.Text(face + "Node1/Name") == "HP");
            GameSession.Run("click \"" + face + "Node1/Up\"");
            ClickHint("Right");
            // Node1 holds skill 101, which is the id the upgrade sends.
            Assert.Equal(101, Request<c2gs_league_lv_building_skill>("c2gs_league_lv_building_skill", from).skill_id);
            GameSession.Run("push {\"gs2c_league_lv_building_skill\": {\"old_id\": 101, \"new_id\": 102, \"devote\": 130}}");
            // After the reply the row shows level 1 with its Up button hidden, and the face's
            // contribution takes the reply's devote, 130.
            GameSession.Until(() => GameSession.Text(face + "Node1/Level") == "1" && !GameSession.Active(face + "Node1/Up"));
            Assert.Equal("0%+50", GameSession.Text(face + "Node1/Attr"));
            Assert.Equal("130", GameSession.Text(face + "Contribution"));
            GameSession.Run("click \"" + face + "Back\"");
            Assert.False(GameSession.Active(Guild + "Join/Info/PersonFace"));
            // Sets bind coin and building 3's level back to 0, undoing what this test set above.
            GameSession.Run("push {\"gs2c_money_changed\": {\"money_type\": 3, \"money_value\": 0}}",
                "push {\"gs2c_level_up_leaguebuilding\": {\"buildingtype\": 3, \"buildinglevel\": 0, \"fund\": 20000}}");

            // the typed announcement is cut to 30 characters and sent
            GameSession.Run("type \"" + Guild + "Join/Info/AnnouncementEdit/Input\" Welcome all, the boss opens every evening at eight",
                "click \"" + Guild + "Join/Info/AnnouncementEdit/Submit\"");
            // The sent text is the typed one's first 30 characters, ending mid-word at ev.
            Assert.Equal("Welcome all, the boss opens ev", Request<c2gs_announcement_league>("c2gs_announcement_league", from).announcement);
            Close();
        }

        [Fact]
        public void WhatTheInfoTabRefuses()
        {
            // no camp yet: the guild button only tells so
            Prepare(0, 0);
            // The guild button is pressed inside Messages because with no camp it raises a
            // message-bar text and opens nothing.
            List<string> messages = Messages(() =>
            {
                UIEventManager.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, null);
                GameSession.Run("click BottomBtn/Guild", "frames 5");
            });
            Assert.Contains(Language(70180), messages);
            Assert.False(GameSession.Active(Guild));
            // The bar stays open after the refusal and is closed with its own button before the
            // next part.
            GameSession.Run("click BottomBtn/Close");
            GameSession.Until(() => !GameSession.Active("BottomBtn"));

            // a vice leader of a guild at the highest level (GlobalVariableDef 3) who made today's three donations
            OpenAsMember(1, 50000, 3);
            // A second info push raises the level to 3; OpenAsMember always sends level 1.
            GameSession.Run("push {\"gs2c_get_league_info\": {\"league\": " + Info(1, 50000, 3).Replace("\"level\": 1,", "\"level\": 3,") + "}}");
            GameSession.Until(() => GameSession.Text(Guild + "Join/Info/Level") == "3");
            int from = GameSession.Server.Log.Count;
            // With devote 3 the first option's Give is refused by hint 70157 before any request.
            GameSession.Run("click \"" + Guild + "Join/Info/Donate\"", "click \"" + Guild + "Join/Info/Donation/Node1/Give\"");
            Assert.Equal(Language(70157), Wait("UICommonHint(Clone)/Text"));
            ClickHint("Center");
            GameSession.Run("click \"" + Guild + "Join/Info/Donation/Close\"");
            Assert.True(NotSent("c2gs_devote_league", from));

            // The level-up refusal at level 3 is a message-bar text, 80000021, not a hint.
            messages = Messages(() => GameSession.Run("click \"" + Guild + "Join/Info/LevelUp\"", "frames 2"));
            Assert.Contains(Language(80000021), messages);
            Assert.True(NotSent("c2gs_level_up_league", from));

            // a plain member cannot upgrade buildings: their buttons' colliders are off, so a touch does nothing
            GameSession.Run("push {\"gs2c_get_league_info\": {\"league\": " + Info(0, 50000, 3) + "}}");
            // The role 0 info is waited for so GuildInfo holds it before the click.
            GameSession.Until(() => GuildInfo.instance.m_role == 0);
            messages = Messages(() => GameSession.Run("click \"" + Guild + "Join/Info/Shop/Up\"", "frames 2"));
            // Neither a message nor a hint appears, which is all a dead button shows.
            Assert.Empty(messages);
            Assert.False(GameSession.Active("UICommonHint(Clone)"));

            // only the leader may dissolve; the leader may not leave
            GameSession.Run("click \"" + Guild + "Join/Tabs/Member\"");
            // Dissolve as role 0 raises 70153 on the message bar.
            messages = Messages(() => GameSession.Run("click \"" + Guild + "Join/Member/Members/Dissolve\"", "frames 2"));
            Assert.Contains(Language(70153), messages);
            // Role 2 is pushed before Exit, whose refusal is the hint 70154.
            GameSession.Run("push {\"gs2c_get_league_info\": {\"league\": " + Info(2, 50000, 3) + "}}");
            GameSession.Until(() => GuildInfo.instance.m_role == 2);
            GameSession.Run("click \"" + Guild + "Join/Member/Members/Exit\"");
            Assert.Equal(Language(70154), Wait("UICommonHint(Clone)/Text"));
            ClickHint("Center");
            // Checked from the log position taken at the donation step, so no role operation went
            // out in any refused step since.
            Assert.True(NotSent("c2gs_op_role_league", from));
            Close();
        }

        [Fact]
        public void AnotherPlayersHeadShowsHisOwnGuild()
        {
            // A member, not the leader, of Stormguard; a player nearby who is in no guild shows no guild name.
            Prepare(1, 900);
            // The player's guild is Stormguard with role 0 and leader_id 7.
            GameSession.Run("push {\"gs2c_get_league_info\": {\"league\": " + Info(0, 32000, 0).Replace("\"leader_id\": 1,", "\"leader_id\": 7,") + "}}");
            GameSession.Until(() => GuildInfo.instance.m_name == "Stormguard" && GuildInfo.instance.m_leaderId == 7);
            WorldSession.Push("gs2c_look_info_player", "{\"id\": 907801, \"name\": \"Loner\", \"value_flags\": 1, \"level\": 3, \"hp\": 100, \"hpmax\": 100, \"x\": "
                + WorldSession.Server(102) + ", \"y\": " + WorldSession.Server(100) + ", \"z\": 0, \"move_speed\": 500}");
            HUDHead head = null;
            // The lambda both checks and captures: head is assigned inside the condition once the
            // character and its HUDHead exist, and is read after the wait.
            GameSession.Until(() => CharacterManager.instance.GetCharacter(907801) != null
                && (head = CharacterManager.instance.GetCharacter(907801).GetComponentInChildren<HUDHead>()) != null);
            // Property type 22, which Prepare uses for the guild id, is set to 0 for that other
            // player.
            WorldSession.Push("gs2c_player_single_property_sync", "{\"player_id\": 907801, \"type\": 22, \"value\": 0}");
            // Two frames let the sync reach the head before its Guild label is read.
            GameSession.Run("frames 2");
            Assert.Equal(string.Empty, head.transform.Find("Guild").GetComponent<UILabel>().text);
            // The player is removed again and the test waits until the character is gone.
            WorldSession.Push("gs2c_actor_disapearlist", "{\"id_list\": [907801]}");
            GameSession.Until(() => CharacterManager.instance.GetCharacter(907801) == null);
        }

        [Fact]
        public void MembersAndTheLeadersMenu()
        {
            OpenAsMember(2);
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Guild + "Join/Tabs/Member\"");
            // The member list starts at page 0, where the guild list starts at page 1.
            Assert.Equal(0, Request<c2gs_get_league_member>("c2gs_get_league_member", from).page);
            // Alpha, role 2 and online -1, fills Node; Kara, role 0 and online 7200, fills the
            // clone.
            GameSession.Run("push {\"gs2c_get_league_member\": {\"members\": [" +
                "{\"id\": 1, \"name\": \"Alpha\", \"level\": 30, \"career\": 1, \"fight\": 1200, \"role\": 2, \"total_devote\": 80, \"online\": -1}, " +
                "{\"id\": 7, \"name\": \"Kara\", \"level\": 25, \"career\": 2, \"fight\": 900, \"role\": 0, \"total_devote\": 10, \"online\": 7200}]}}");
            GameSession.Until(() => GameSession.Text(Guild + "Join/Member/Members/List/Node(Clone)/Name") == "Kara");
            // Role 2 shows post text 600014, and online -1 shows state text 600059.
            Assert.Equal(Language(600014), GameSession.Text(Guild + "Join/Member/Members/List/Node/Post"));
            Assert.Equal(Language(600059), GameSession.Text(Guild + "Join/Member/Members/List/Node/State"));
            // Kara's online 7200 becomes the argument 2 of state text 600076.
            Assert.Equal(string.Format(Language(600076), 2), GameSession.Text(Guild + "Join/Member/Members/List/Node(Clone)/State"));

            GameSession.Run("click \"" + Guild + "Join/Member/Members/List/Node(Clone)\"");
            // Clicking another member's row opens the UIButtonList popup.
            GameSession.Until(() => GameSession.Active("UIButtonList(Clone)/Button"));
            string[] titles = MenuButtons().Select(b => b.transform.Find("Label").GetComponent<UILabel>().text).ToArray();
            // Seven buttons in this exact order for a leader looking at a plain member;
            // MenuButtons yields them in hierarchy order.
            Assert.Equal(new[] { 600070, 600069, 600068, 600067, 600066, 600065, 600064 }.Select(Language), titles);
            // Picks the button by its label and calls OnClick on its GameObject through
            // SendMessage.
            MenuButtons().First(b => b.transform.Find("Label").GetComponent<UILabel>().text == Language(600066)).gameObject.SendMessage("OnClick");
            Assert.Equal(string.Format(Language(70165), "Kara"), Wait("UICommonHint(Clone)/Text"));
            from = GameSession.Server.Log.Count;
            // Left confirms this hint.
            ClickHint("Left");
            c2gs_op_role_league op = Request<c2gs_op_role_league>("c2gs_op_role_league", from);
            Assert.Equal(1, op.type);
            // role_id is Kara's member id 7; type 1 goes with the chosen button.
            Assert.Equal(7, op.role_id);
            GameSession.Run("push {\"gs2c_op_role_league\": {\"role_id\": 7, \"type\": 1}}");
            // After the reply the client asks for the member list again.
            GameSession.Sent("c2gs_get_league_member", from);

            // an applicant's profile is asked for as a member's is
            GameSession.Run("click \"" + Guild + "Join/Member/Switch\"", "push {\"gs2c_open_apply_league\": {\"applys\": [{\"id\": 9002, \"name\": \"Elia\", \"level\": 22, \"career\": 1}]}}");
            GameSession.Until(() => GameSession.Text(Guild + "Join/Member/Apply/List/Node/Name") == "Elia");
            GameSession.Run("click \"" + Guild + "Join/Member/Apply/List/Node/Look\"");
            // Look sends c2gs_rank_look with the applicant's id, 9002.
            Assert.Equal(9002, Request<c2gs_rank_look>("c2gs_rank_look", from).player_id);
            Close();
        }

        [Fact]
        public void ShopBuysWithContribution()
        {
            OpenAsMember(1);
            int from = GameSession.Server.Log.Count;
            // Shop/Open on the info tab sends the shop request.
            GameSession.Run("click \"" + Guild + "Join/Info/Shop/Open\"");
            GameSession.Sent("c2gs_get_leagueshop_items", from);
            GameSession.Run("push {\"gs2c_get_leagueshop_items\": {\"league_shop_items\": [" +
                "{\"shop_id\": 1, \"item_data_id\": 50000000, \"price_type\": 5, \"price\": 20, \"sell_price\": 10, \"limit\": 5, \"order\": 1}, " +
                "{\"shop_id\": 2, \"item_data_id\": 10100001, \"price_type\": 5, \"price\": 200, \"sell_price\": 100, \"limit\": 3, \"order\": 2}], " +
                "\"refresh_time\": 2000000000}}");
            // The price shown is sell_price, 10, not price 20.
            GameSession.Until(() => GameSession.Text(Guild + "Join/Info/ShopFace/List/Node/Price") == "10");
            // Number shows limit 5, and Contribution below shows role_devote 50.
            Assert.Equal("5", GameSession.Text(Guild + "Join/Info/ShopFace/List/Node/Number"));
            Assert.Equal("50", GameSession.Text(Guild + "Join/Info/ShopFace/Contribution"));

            GameSession.Run("click \"" + Guild + "Join/Info/ShopFace/List/Node\"");
            GameSession.Until(() => GameSession.Active("UIBuy(Clone)/Buy"));
            from = GameSession.Server.Log.Count;
            // Typing 3 into the UIBuy count and pressing Buy sends shop_id 1 and num 3.
            GameSession.Run("type \"UIBuy(Clone)/Number\" 3", "click \"UIBuy(Clone)/Buy\"");
            c2gs_leagueshop_buy buy = Request<c2gs_leagueshop_buy>("c2gs_leagueshop_buy", from);
            Assert.Equal(1, buy.shop_id);
            Assert.Equal(3, buy.num);
            // left_devote 20 is 50 minus 3 times 10; the client shows the reply's 2 left and 20
            // contribution.
            GameSession.Run("push {\"gs2c_leagueshop_buy\": {\"shop_id\": 1, \"left_num\": 2, \"left_devote\": 20}}");
            GameSession.Until(() => GameSession.Text(Guild + "Join/Info/ShopFace/List/Node/Number") == "2");
            Assert.Equal("20", GameSession.Text(Guild + "Join/Info/ShopFace/Contribution"));

            // one sword costs 100 contribution, more than the 20 left
            GameSession.Run("click \"" + Guild + "Join/Info/ShopFace/List/Node(Clone)\"");
            GameSession.Until(() => GameSession.Active("UIBuy(Clone)/Buy"));
            from = GameSession.Server.Log.Count;
            // The second row's sell_price 100 is over the 20 left; the refusal comes on the
            // message bar, checked from a fresh log position.
            List<string> messages = Messages(() => GameSession.Run("click \"UIBuy(Clone)/Buy\"", "frames 2"));
            Assert.Contains(Language(920112), messages);
            Assert.True(NotSent("c2gs_leagueshop_buy", from));
            GameSession.Run("click \"" + Guild + "Join/Info/ShopFace/Back\"");
            Close();
        }

        [Fact]
        public void WarehouseExchangeRecycleDonateAndLog()
        {
            OpenAsMember(1);
            int from = GameSession.Server.Log.Count;
            // The House tab sends the warehouse request.
            GameSession.Run("click \"" + Guild + "Join/Tabs/House\"");
            GameSession.Sent("c2gs_league_warehouse", from);
            // The reply is kept as a command string and pushed again later to reset the warehouse
            // to this single sword.
            string warehouse = "push {\"gs2c_league_warehouse\": {\"warehouse_num\": 1, \"devote_num\": 2, \"limit_lv\": 40, \"warehouse_total_num\": 50, " +
                "\"items\": [{\"id\": 7001, \"item_id\": 10100001, \"count\": 1, \"strong_level\": 2}]}}";
            GameSession.Run(warehouse);
            GameSession.Until(() => GameSession.Active(Guild + "Join/House/Exchange/Items/Grid/Item"));
            GameSession.Run("frames 1");
            // strong_level 2 shows as +2 after the item name.
            Assert.Equal("Wooden Sword+2", GameSession.Text(Guild + "Join/House/Exchange/Items/Grid/Item/Name"));
            Assert.Equal("20", GameSession.Text(Guild + "Join/House/Exchange/Items/Grid/Item/Use"));
            // Space is warehouse_num over warehouse_total_num, 1/50.
            Assert.Equal("1/50", GameSession.Text(Guild + "Join/House/Exchange/Space"));

            // the popup takes the server's limit, which is sent back; an officer sets another one
            Assert.Equal(40, Request<c2gs_league_warehouse_level>("c2gs_league_warehouse_level", from).level);
            GameSession.Until(() => GameSession.Server.Log.Count(e => e.Name == "c2gs_league_warehouse_level") > 0);
            from = GameSession.Server.Log.Count;
            // Picking entry 3 of the drop-down sends level 50.
            GameSession.Run("click \"" + Guild + "Join/House/Exchange/Permission/Level\"",
                "click \"" + Guild + "Join/House/Exchange/Permission/Level/Drop-down List/3\"");
            Assert.Equal(50, Request<c2gs_league_warehouse_level>("c2gs_league_warehouse_level", from).level);

            // a choice made under "can use" is let go when "all" refills its row with the iron blade (level 50)
            GameSession.Run(warehouse.Replace("\"items\": [", "\"items\": [{\"id\": 7002, \"item_id\": 10100050, \"count\": 1}, "));
            GameSession.Until(() => GuildInfo.instance.warehouse_Items.Count == 2);
            // Under the can-use filter the sword still fills the first row.
            Assert.Equal("Wooden Sword+2", GameSession.Text(Guild + "Join/House/Exchange/Items/Grid/Item/Name"));
            GameSession.Run("click \"" + Guild + "Join/House/Exchange/Items/Grid/Item\"", "click \"" + Guild + "Join/House/Exchange/All\"");
            // All puts the iron blade in the first row.
            Assert.Equal("Iron Blade", GameSession.Text(Guild + "Join/House/Exchange/Items/Grid/Item/Name"));
            GameSession.Run("click \"" + Guild + "Join/House/Exchange/ExchangeButton\"");
            // Nothing is chosen after the refill, so Exchange sends nothing.
            Assert.True(NotSent("c2gs_league_warehouse_buy", from));
            // Can and the original reply bring the warehouse back to the sword alone.
            GameSession.Run("click \"" + Guild + "Join/House/Exchange/Can\"", warehouse);
            GameSession.Until(() => GuildInfo.instance.warehouse_Items.Count == 1);

            // nothing chosen: the exchange button sends nothing; the chosen row is exchanged
            GameSession.Run("click \"" + Guild + "Join/House/Exchange/ExchangeButton\"");
            Assert.True(NotSent("c2gs_league_warehouse_buy", from));
            GameSession.Run("click \"" + Guild + "Join/House/Exchange/Items/Grid/Item\"", "click \"" + Guild + "Join/House/Exchange/ExchangeButton\"");
            // The sent id is the warehouse row id 7001, not the item_id.
            Assert.Equal(7001, Request<c2gs_league_warehouse_buy>("c2gs_league_warehouse_buy", from).id);
            GameSession.Run("push {\"gs2c_league_warehouse_buy\": {\"warehouse_num\": 0, \"devote\": 30, \"id\": 7001}}");
            GameSession.Until(() => !GameSession.Active(Guild + "Join/House/Exchange/Items/Grid/Item"));
            // warehouse_num 0 gives 0/50.
            Assert.Equal("0/50", GameSession.Text(Guild + "Join/House/Exchange/Space"));

            GameSession.Run("click \"" + Guild + "Join/House/Exchange/Log\"");
            GameSession.Sent("c2gs_league_warehouse_log", from);
            GameSession.Run("push {\"gs2c_league_warehouse_log\": {\"logs\": [{\"item_data_id\": 10100001, \"role\": 0, \"type\": 2, \"role_name\": \"Kara\"}]}}");
            GameSession.Until(() => GameSession.Active(Guild + "Join/House/Log/Lines/Grid/Line"));
            // The log line formats text 70558 with text 950045, the role_name and the item name.
            Assert.Equal(string.Format(Language(70558), Language(950045), "Kara", "Wooden Sword"), GameSession.Text(Guild + "Join/House/Log/Lines/Grid/Line"));
            GameSession.Run("click \"" + Guild + "Join/House/Log/Close\"");

            // The original reply is pushed again, since the sword was exchanged above.
            GameSession.Run(warehouse);
            GameSession.Until(() => GameSession.Active(Guild + "Join/House/Exchange/Items/Grid/Item"));
            GameSession.Run("click \"" + Guild + "Join/House/Tabs/Recycle\"");
            GameSession.Until(() => GameSession.Active(Guild + "Join/House/Recycle/Items/Grid/Item"));
            GameSession.Run("frames 1");
            // The recycle row shows 30 for the sword.
            Assert.Equal("30", GameSession.Text(Guild + "Join/House/Recycle/Items/Grid/Item/Use"));
            from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Guild + "Join/House/Recycle/Items/Grid/Item\"", "click \"" + Guild + "Join/House/Recycle/RecycleButton\"");
            Assert.Equal(7001, Request<c2gs_league_warehouse_recover>("c2gs_league_warehouse_recover", from).id);
            GameSession.Run("push {\"gs2c_league_warehouse_recover\": {\"warehouse_num\": 0, \"fund\": 32030, \"id\": 7001}}");
            GameSession.Until(() => !GameSession.Active(Guild + "Join/House/Recycle/Items/Grid/Item"));
            // GuildInfo takes the reply's fund, 32030, which is the 32000 set by OpenAsMember plus
            // the 30 shown.
            Assert.Equal(32030, GuildInfo.instance.m_fund);

            // the bag holds the sword (item 9001), which the warehouse takes
            GameSession.Run("push {\"gs2c_bag_items\": {\"type\": 1, \"items\": [{\"id\": 9001, \"item_id\": 10100001, \"count\": 1, \"index\": 0}]}}");
            // Waits until the bag's equipment list holds the item.
            GameSession.Until(() => Helpers.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM).Count == 1);
            GameSession.Run("click \"" + Guild + "Join/House/Tabs/Donate\"");
            GameSession.Until(() => GameSession.Active(Guild + "Join/House/Donate/Items/Grid/Item"));
            GameSession.Run("frames 1");
            GameSession.Run("click \"" + Guild + "Join/House/Donate/Items/Grid/Item\"");
            GameSession.Until(() => GameSession.Text(Guild + "Join/House/Donate/Chosen/Get") == "10");
            GameSession.Run("click \"" + Guild + "Join/House/Donate/DonateButton\"");
            // The donate request sends the bag entry's id 9001, not its item id.
            Assert.Equal(9001, Request<c2gs_league_warehouse_up>("c2gs_league_warehouse_up", from).item_id);
            GameSession.Run("push {\"gs2c_league_warehouse_up\": {\"warehouse_num\": 1, \"devote_num\": 1, \"devote\": 60, \"items\": [{\"id\": 7002, \"item_id\": 10100001, \"count\": 1}]}}");
            // Contribution takes devote 60, and Left shows devote_num 1.
            GameSession.Until(() => GameSession.Text(Guild + "Join/House/Donate/Contribution") == "60");
            Assert.Equal("1", GameSession.Text(Guild + "Join/House/Donate/Left"));
            Close();
        }

        [Fact]
        public void AuctionBid()
        {
            OpenAsMember(1);
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Guild + "Join/Tabs/Auction\"");
            GameSession.Sent("c2gs_open_league_auction", from);
            GameSession.Run("push {\"gs2c_open_league_auction\": {\"infos\": [{\"id\": 3001, \"item_data_id\": 10100001, \"num\": 1, " +
                "\"boss_name\": \"Guild Boss\", \"my_price\": 0, \"price\": 50, \"last_time\": 2000000000}]}}");
            GameSession.Until(() => GameSession.Active(Guild + "Join/Auction/Item1"));
            GameSession.Run("frames 1");
            // One lot fills one page, 1/1.
            Assert.Equal("1/1", GameSession.Text(Guild + "Join/Auction/Page"));
            Assert.Equal("Wooden Sword", GameSession.Text(Guild + "Join/Auction/Item1/Name"));
            Assert.Equal("50", GameSession.Text(Guild + "Join/Auction/Item1/Total"));

            GameSession.Run("click \"" + Guild + "Join/Auction/Item1/Bid\"");
            GameSession.Until(() => GameSession.Active(Guild + "Join/Auction/Bidding"));
            GameSession.Run("frames 1");
            // The bid title is formatted with 51, one over the current price 50.
            Assert.Equal(string.Format(Language(950164), 51), GameSession.Text(Guild + "Join/Auction/Bidding/Title"));
            // Sub, then a typed 40, both try to go under 51; each raises 950071, so two equal
            // texts are expected.
            List<string> messages = Messages(() => GameSession.Run("click \"" + Guild + "Join/Auction/Bidding/Sub\"",
                "type \"" + Guild + "Join/Auction/Bidding/Amount\" 40", "call \"" + Guild + "Join/Auction/Bidding/Amount\" Submit"));
            Assert.Equal(new[] { Language(950071), Language(950071) }, messages);
            // The amount input is reset to the minimum 51.
            Assert.Equal("51", AmountValue());
            GameSession.Run("type \"" + Guild + "Join/Auction/Bidding/Amount\" 70", "call \"" + Guild + "Join/Auction/Bidding/Amount\" Submit",
                "click \"" + Guild + "Join/Auction/Bidding/Sure\"");
            c2gs_league_auction bid = Request<c2gs_league_auction>("c2gs_league_auction", from);
            Assert.Equal(3001, bid.id);
            // add_price is the amount typed, 70.
            Assert.Equal(70, bid.add_price);
            messages = Messages(() =>
            {
                GameSession.Run("push {\"gs2c_league_auction\": {\"id\": 3001, \"my_price\": 70, \"cur_price\": 70, \"result\": 0}}");
                GameSession.Until(() => GameSession.Text(Guild + "Join/Auction/Item1/MyBid") == "70");
            });
            Assert.Contains(Language(950103), messages);
            // After the reply the lot shows the Leading mark and the bidding window closes.
            Assert.True(GameSession.Active(Guild + "Join/Auction/Item1/Leading"));
            Assert.False(GameSession.Active(Guild + "Join/Auction/Bidding"));

            // Lots taken away under the page shown: the view goes to the page that is now the last.
            string lots = string.Join(", ", Enumerable.Range(3001, 9).Select(id => "{\"id\": " + id + ", \"item_data_id\": 10100001, \"num\": 1, " +
                "\"boss_name\": \"Guild Boss\", \"my_price\": 0, \"price\": 50, \"last_time\": 2000000000}"));
            GameSession.Run("push {\"gs2c_open_league_auction\": {\"infos\": [" + lots + "]}}");
            GameSession.Until(() => GameSession.Text(Guild + "Join/Auction/Page") == "1/3");
            GameSession.Run("click \"" + Guild + "Join/Auction/Right\"", "click \"" + Guild + "Join/Auction/Right\"");
            GameSession.Until(() => GameSession.Text(Guild + "Join/Auction/Page") == "3/3");
            // Deleting five leaves four lots on one page; nine lots on three pages and four on one
            // fit four lots a page.
            GameSession.Run("push {\"gs2c_league_auction_del\": {\"ids\": [3005, 3006, 3007, 3008, 3009]}}");
            GameSession.Until(() => GameSession.Text(Guild + "Join/Auction/Page") != "3/3");
            Assert.Equal("1/1", GameSession.Text(Guild + "Join/Auction/Page"));
            // Item1 is filled on the new last page.
            Assert.True(GameSession.Active(Guild + "Join/Auction/Item1"));

            // Closing the screen with the auction tab open sends c2gs_close_league_auction.
            from = GameSession.Server.Log.Count;
            Close();
            GameSession.Sent("c2gs_close_league_auction", from);
        }

        [Fact]
        public void BossCopyStartAndEnter()
        {
            // Role 0, a plain member.
            OpenAsMember(0);
            int from = GameSession.Server.Log.Count;
            GameSession.Run("click \"" + Guild + "Join/Tabs/Copy\"");
            GameSession.Sent("c2gs_open_copy_league", from);
            GameSession.Run("push {\"gs2c_open_copy_league\": {\"copys\": [{\"id\": 1, \"state\": 0}]}}");
            GameSession.Until(() => GameSession.Active(Guild + "Join/Copy/Begin"));
            GameSession.Run("frames 1");
            Assert.Equal(Language(990263), GameSession.Text(Guild + "Join/Copy/Name"));
            // CoinValue shows the start cost, 1000.
            Assert.Equal("1000", GameSession.Text(Guild + "Join/Copy/CoinValue"));
            Assert.Equal(Language(900250), GameSession.Text(Guild + "Join/Copy/Begin/Label"));
            // a plain member cannot start the boss
            List<string> messages = Messages(() => GameSession.Run("click \"" + Guild + "Join/Copy/Begin\"", "frames 2"));
            Assert.Contains(Language(900227), messages);

            // Role 2 is pushed, the tabs are switched away and back, and the copy reply is pushed
            // again so the copy tab shows the new role.
            GameSession.Run("push {\"gs2c_get_league_info\": {\"league\": " + Info(2, 32000, 0) + "}}");
            GameSession.Until(() => GuildInfo.instance.m_role == 2);
            GameSession.Run("click \"" + Guild + "Join/Tabs/Info\"", "click \"" + Guild + "Join/Tabs/Copy\"", "push {\"gs2c_open_copy_league\": {\"copys\": [{\"id\": 1, \"state\": 0}]}}");
            // As role 2 the button label becomes 60103.
            GameSession.Until(() => GameSession.Text(Guild + "Join/Copy/Begin/Label") == Language(60103));
            GameSession.Run("click \"" + Guild + "Join/Copy/Begin\"");
            // The confirm hint is formatted with the cost 1000.
            Assert.Equal(string.Format(Language(900253), 1000), Wait("UICommonHint(Clone)/Text"));
            from = GameSession.Server.Log.Count;
            ClickHint("Right");
            Assert.Equal(1, Request<c2gs_copy_league>("c2gs_copy_league", from).id);
            // fund 31000 is 32000 less the 1000 cost; state 1 turns the label to 900228 and shows
            // the boss button at the top right.
            GameSession.Run("push {\"gs2c_copy_league\": {\"copy\": {\"id\": 1, \"state\": 1}, \"fund\": 31000, \"end_time\": 2000000000}}");
            GameSession.Until(() => GameSession.Text(Guild + "Join/Copy/Begin/Label") == Language(900228));
            Assert.True(GameSession.Find("TopRightButtons/Times/BossPush").activeSelf);
            Assert.Equal(Language(10066), GameSession.Text("TopRightButtons/Times/BossPush/Label"));

            GameSession.Run("click \"" + Guild + "Join/Copy/Begin\"");
            // With the copy started the same button sends pre_enter with copy id 1.
            Assert.Equal(1, Request<c2gs_pre_enter_league>("c2gs_pre_enter_league", from).id);
            GameSession.Run("push {\"gs2c_pre_enter_league\": {\"map_data_id\": 1001, \"x\": 12000000, \"y\": 11000000, \"z\": 0}}");
            // The pre-enter reply makes the client send c2gs_enter_league and close the guild
            // screen.
            GameSession.Sent("c2gs_enter_league", from);
            Assert.False(GameSession.Active(Guild));
            GameSession.Run("push {\"gs2c_change_map\": {\"map_id\": 1001, \"line_id\": 1}}");
            GameSession.Until(() => !SceneHelper.bIsChangeScene, 20);
            // The map change is over once bIsChangeScene clears; the map type must then be the
            // guild copy map.
            Assert.Equal(Scene.ChangeMapTypeEnum.Guild_Copy_Map, SceneHelper.CurrentMapType);
            Assert.True(GameSession.Active("UIMain(Clone)"));
            GameSession.Run("click BottomBtn/Close");
            GameSession.Until(() => !GameSession.Active("BottomBtn"));
            // The test ends by leaving the copy map through DungeonSteps.
            DungeonSteps.LeaveToStartMap();
        }

        internal static string Wait(string path)
        {
            // Waits for the object to turn active, then reads its text.
            GameSession.Until(() => GameSession.Active(path));
            return GameSession.Text(path);
        }

        private static string AmountValue()
        {
            // Reads the UIInput's value, the amount a bid would send, rather than a label.
            return GameSession.Find(Guild + "Join/Auction/Bidding/Amount").GetComponent<UIInput>().value;
        }

        private static IEnumerable<UIButtonListButton> MenuButtons()
        {
            // GetComponentsInChildren without includeInactive returns only active buttons, in
            // hierarchy order, which the title check depends on.
            return GameSession.Find("UIButtonList(Clone)").GetComponentsInChildren<UIButtonListButton>();
        }
    }
}
