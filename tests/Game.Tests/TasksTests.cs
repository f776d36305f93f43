/*
 * Plays tasks through the UI, each test starting from a task list pushed to the client. It takes,
 * claims and hands in a main task at the elder NPC, including a turn-in task that picks its item
 * from the bag. It refreshes and takes a bounty from the board NPC, and gives up and retakes a
 * side task next to a gather task. Every step clicks a scene or UI object, captures the request
 * the client then sends, and pushes the server's answer as JSON. The shared InitTasks helper must
 * run before the clicks, because the task manager's lists and the NPCs come from it.
 */
using ProtoNetWorkMessage;
using Xunit;
using static Game.Tests.SocialSteps;

namespace Game.Tests
{
    /// <summary>
    /// Tasks, NPC talk and bounties (MinMissionParty, UINPCTalk with NpcTalk and TaskNpc, UITask, UIOfferTask).
    /// Each test starts from a fresh task list (gs2c_init_task_list replaces the task manager's lists).
    /// </summary>
    public class TasksTests
    {
        /// <summary>
        /// The root of the NPC talk window, whose children hold the task list, one task's detail
        /// and the turn-in panel.
        /// </summary>
        private const string Talk = "UINPCTalk(Clone)";
        /// <summary>
        /// The rows of the task tracker on the main screen, read as Item1, Item2 and so on.
        /// </summary>
        private const string Rows = "Mission_Party/Task/List";

        /// <summary>
        /// The accepted and canAccept arguments are spliced as JSON into the arrays, so callers
        /// pass object text or a list of task ids. Because the wait looks for a non-empty
        /// can-accept list, canAccept must name at least one task.
        /// </summary>
        private static void InitTasks(string accepted, string canAccept)
        {
            GameSession.EnterGame();
            EnsureNpcs();
            Push("{\"gs2c_init_task_list\": {\"accepted_list\": [" + accepted + "], \"can_accepted_list\": [" + canAccept + "], "
                + "\"completed_list\": [], \"lucky_count\": 2, \"bounty_task_daily_limit\": 10}}");
            GameSession.Until(() => TaskManager.instance.getCanList.Count > 0);
        }

        [Fact]
        public void TheElderGivesTheMainTaskAndTakesItBack()
        {
            // Tasks 1001 and 1002 are offered and none is accepted yet.
            InitTasks("", "1001, 1002");
            Click("Mission_Party/Task/Tabs/Main");
            // An offered row carries the language sign 11104; once accepted it changes to 11102.
            WaitText(Rows + "/Item1/Sign", Language(11104));
            Assert.Equal("A Word with the Elder", GameSession.Text(Rows + "/Item1/Name"));

            Click("NTYPE_NPC_5001");
            WaitText(Talk + "/Tasks/Item1/Name", "A Word with the Elder");
            Assert.Equal("Wolves at the Gate", GameSession.Text(Talk + "/Tasks/Item2/Name"));
            Click(Talk + "/Tasks/Item1");
            Assert.Equal("Small HP Potion", GameSession.Text(Talk + "/Task/Rewards/Reward1/Name"));
            // The log count before the click lets Sent find only the request this click caused.
            int from = LogCount;
            Click(Talk + "/Task/Receive");
            c2gs_accept_task accept = Sent<c2gs_accept_task>(from);
            Assert.Equal(1001, accept.task_data_id);
            // The request carries both the NPC's data id (100001) and its id in the world (5001);
            // the two differ.
            Assert.Equal(100001, accept.npc_data_id);
            Assert.Equal(5001L, accept.npc_id);
            WaitHidden(Talk);

            Push("{\"gs2c_accept_task\": {\"task_data_id\": 1001, \"ret_code\": 0}}");
            WaitText(Rows + "/Item1/Sign", Language(11102));

            Click("NTYPE_NPC_5001");
            // When an accepted task is ready, the talk shows the award button with language string
            // 80034 instead of the receive button.
            WaitText(Talk + "/Task/Award/Label", Language(80034));
            // Its double reward (TaskDef m_doublereward "2,80000004,20"): 2 times for 20 bound coin.
            Assert.True(GameSession.Active(Talk + "/Task/Multiple"));
            Assert.Equal("2" + Language(10402), GameSession.Text(Talk + "/Task/Multiple/Label"));
            Assert.Equal("20", GameSession.Text(Talk + "/Task/Multiple/Cost"));
            from = LogCount;
            // The plain award button claims the single reward, so multi_number is 1 and not the 2
            // offered by the double-reward option.
            Click(Talk + "/Task/Award");
            c2gs_complete_task complete = Sent<c2gs_complete_task>(from);
            Assert.Equal(1001, complete.task_data_id);
            Assert.Equal(5001L, complete.npc_id);
            Assert.Equal(1, complete.multi_number);
            Push("{\"gs2c_complete_task\": {\"task_data_id\": 1001, \"ret_code\": 0}}");
            GameSession.Until(() => TaskManager.instance.IsCompleteTask(1001));
            // A completed task leaves the tracker.
            Assert.False(GameSession.Active(Rows + "/Item1"));
            // A finished task that opens a function shows it.
            Push("{\"gs2c_complete_task\": {\"task_data_id\": 41903, \"ret_code\": 0}}");
            WaitText("UIMain(Clone)/UnlockFunctionShow/Show/Function/Label", Language(941203));

            // Clicking the talk window's root closes it.
            Click(Talk);
            WaitHidden(Talk);

            // A turn-in task: its claim opens the bag beside the talk, and the item picked there is the one to hand in.
            Push("{\"gs2c_bag_items\": {\"type\": 1, \"items\": [{\"id\": 802, \"item_id\": 41000001, \"type\": 5, \"count\": 3, \"index\": 1}]}}");
            InitTasks("{\"task_data_id\": 1004, \"progress_list\": {\"cur_count\": 0}}", "1101");
            // The wait lasts until task 1004 is linked to the NPC data 100001, since the talk
            // lists tasks by NPC.
            GameSession.Until(() => TaskManager.instance.GetTaskListByNpc(100001).Exists(t => t.taskId == 1004));
            Click("NTYPE_NPC_5001");
            WaitText(Talk + "/Tasks/Item1/Name", "Coins for the Elder");
            Click(Talk + "/Tasks/Item1");
            Click(Talk + "/Task/Award");
            WaitActive("UIPackage(Clone)/PackagePanel/Grid/Box_1/PackageItem_0/Icon");
            Click("UIPackage(Clone)/PackagePanel/Grid/Box_1/PackageItem_0/Icon");
            WaitText(Talk + "/TurnItemIn/Item/Name", "Goblin Coin");
            Assert.Equal("3", GameSession.Text(Talk + "/TurnItemIn/Item/Number"));
            // Closing the bag without confirming also hides the turn-in panel, so the first pick
            // is dropped and the claim must pick again.
            Click("UIPackage(Clone)");
            WaitHidden(Talk + "/TurnItemIn");
            // Picked and confirmed, the claim hands in as many coins as the task asks for (TaskDef 1004: 3).
            Click(Talk + "/Task/Award");
            WaitActive("UIPackage(Clone)/PackagePanel/Grid/Box_1/PackageItem_0/Icon");
            Click("UIPackage(Clone)/PackagePanel/Grid/Box_1/PackageItem_0/Icon");
            Click(Talk + "/TurnItemIn/Sure");
            // After Sure, the common hint's confirm button must be clicked as well before the
            // turn-in is accepted.
            Click("UICommonHint(Clone)/Right");
            WaitHidden(Talk + "/TurnItemIn");
            from = LogCount;
            Click(Talk + "/Task/Award");
            c2gs_offer_item_task offer = Sent<c2gs_offer_item_task>(from);
            Assert.Equal(1004, offer.task_id);
            // The count handed in is the task's required 3, which here matches the whole stack of
            // 3.
            Assert.Equal(3, offer.item_num);
            // The bag is emptied after the hand-in, as it would be after a real one.
            Push("{\"gs2c_bag_items\": {\"type\": 1, \"items\": []}}");
            Click(Talk);
            WaitHidden(Talk);
        }

        [Fact]
        public void TheBountyBoardRefreshesAndGivesABounty()
        {
            InitTasks("", "1101, 1102");
            // NPC 5002 offers the bounty board from its talk.
            Click("NTYPE_NPC_5002");
            WaitActive(Talk + "/Offer");
            Assert.Equal(Language(920515), GameSession.Text(Talk + "/Talk"));
            // The fields guide (NpcDef m_function empty) offers no bounty board.
            Click(Talk);
            WaitHidden(Talk);
            // A second NPC with data id 900502 is brought into sight, and the wait makes sure it
            // exists before it is clicked.
            Push("{\"gs2c_look_info_npc\": {\"id\": 5004, \"npc_data_id\": 900502, \"x\": 10100000, \"y\": 9800000, \"z\": 0}}");
            GameSession.Until(() => NpcManager.instance.Find(5004L) != null);
            Click("NTYPE_NPC_5004");
            WaitText(Talk + "/Title", "Fields Guide");
            Assert.False(GameSession.Active(Talk + "/Offer"));
            Click(Talk);
            WaitHidden(Talk);
            // It is removed again so it does not stay in the world for the later steps.
            Push("{\"gs2c_actor_disapearlist\": {\"id_list\": [5004]}}");
            Click("NTYPE_NPC_5002");
            WaitActive(Talk + "/Offer");
            Click(Talk + "/Offer");
            WaitText("UIOfferTask(Clone)/Cards/Card2/Name", "Bounty: Alpha Wolf");
            Assert.Equal("Bounty: Wolf Pack", GameSession.Text("UIOfferTask(Clone)/Cards/Card1/Name"));
            // The tips show the daily limit of 10 from the task list pushed by InitTasks.
            Assert.Equal(string.Format(Language(920507), 10), GameSession.Text("UIOfferTask(Clone)/Tips"));

            // No refresh token is needed when the refresh costs nothing (GlobalVariableDef m_offer_spend is empty):
            // the first item pays, refresh_type 2.
            int from = LogCount;
            Click("UIOfferTask(Clone)/Refresh");
            WaitActive("UICommonHint(Clone)/Right");
            Click("UICommonHint(Clone)/Right");
            // Confirming the refresh sends refresh_type 2.
            Assert.Equal(2, Sent<c2gs_refresh_bounty_task>(from).refresh_type);
            // The answer replaces the offered cards with 1102 and 1103 and sets lucky_count 3,
            // which the Star label shows through string 920513.
            Push("{\"gs2c_refresh_bounty_task\": {\"can_accepted_list\": [1102, 1103], \"lucky_count\": 3, \"result\": 0, \"bounty_task_daily_limit\": 9}}");
            WaitText("UIOfferTask(Clone)/Cards/Card2/Name", "Bounty: Night Hunt");
            Assert.Equal(string.Format(Language(920513), 3), GameSession.Text("UIOfferTask(Clone)/Star"));

            from = LogCount;
            Click("UIOfferTask(Clone)/Cards/Card2/Take");
            c2gs_accept_task accept = Sent<c2gs_accept_task>(from);
            // After the refresh the second card holds 1103, the second id in the refreshed list.
            Assert.Equal(1103, accept.task_data_id);
            Assert.Equal(100002, accept.npc_data_id);
            Assert.Equal(5002L, accept.npc_id);
            WaitHidden("UIOfferTask(Clone)");

            // Once a bounty is taken the board stays shut and the master says to finish it first.
            Push("{\"gs2c_accept_task\": {\"task_data_id\": 1103, \"ret_code\": 0}}");
            // The accept answer sets isGetOffer, which makes the next talk show string 920516 and
            // hide the board.
            GameSession.Until(() => TaskManager.instance.isGetOffer);
            Click("NTYPE_NPC_5002");
            WaitText(Talk + "/Talk", Language(920516));
            Assert.False(GameSession.Active(Talk + "/Offer"));
            Click(Talk);
            WaitHidden(Talk);
        }

        [Fact]
        public void AGivenUpSideTaskCanBeTakenAgainAndTheHerbIsGatheredNearby()
        {
            // Task 1002 is accepted at 5 of 5 and gather task 1003 at 0; task 1001 is offered.
            InitTasks("{\"task_data_id\": 1002, \"progress_list\": {\"cur_count\": 5}}, {\"task_data_id\": 1003, \"progress_list\": {\"cur_count\": 0}}", "1001");
            // The list redraws when a tab is chosen (gs2c_init_task_list itself redraws nothing).
            Click("Mission_Party/Task/Tabs/Main");
            // Choosing Main and then Branch makes the list redraw, so the side task's 5/5 row
            // appears.
            Click("Mission_Party/Task/Tabs/Branch");
            WaitText(Rows + "/Item1/Number", "5/5");

            // The task panel's side tab: a side task ready to hand in can still be given up, after a confirmation.
            Click("Mission_Party/TaskPanel");
            WaitActive("UITask(Clone)/Types/Side");
            Click("UITask(Clone)/Types/Side");
            // RowText finds the grid row whose Name is the task and reads its State, which for a
            // task ready to hand in is string 11105.
            GameSession.Until(() => RowText("UITask(Clone)/Illustrate/Type1/Show/List/Grid", "Name", "Wolves at the Gate", "State") == Language(11105));
            Assert.True(GameSession.Active("UITask(Clone)/Illustrate/Type1/Show/GiveUp"));
            Click("UITask(Clone)/Illustrate/Type1/Show/GiveUp");
            // The confirmation names the task through format string 10111.
            WaitText("UICommonHint(Clone)/Text", string.Format(Language(10111), "Wolves at the Gate"));
            int from = LogCount;
            Click("UICommonHint(Clone)/Right");
            Assert.Equal(1002, Sent<c2gs_give_up_task>(from).task_data_id);
            Push("{\"gs2c_give_up_task\": {\"task_data_id\": 1002, \"ret_code\": 0}}");
            // After the give-up answer the row shows 11104 again, the sign of a task that can be
            // taken.
            GameSession.Until(() => RowText("UITask(Clone)/Illustrate/Type1/Show/List/Grid", "Name", "Wolves at the Gate", "State") == Language(11104));
            Click("UITask(Clone)/Exit");
            WaitHidden("UITask(Clone)");

            // The herb: the gather bar fills while the player stands still, then the gather is sent.
            from = LogCount;
            // Clicking the herb NPC starts the gather bar, and the request carries the gather task
            // 1003.
            Click("NTYPE_NPC_5003");
            WaitActive("UIMain(Clone)/Progress");
            Assert.Equal(1003, Sent<c2gs_do_gather_task>(from).task_data_id);
            WaitHidden("UIMain(Clone)/Progress");
            Push("{\"gs2c_player_task_progress_changed\": {\"task_data_id\": 1003, \"progress_list\": {\"cur_count\": 1}}}");
            // Task 1003's progress push of 1 shows as 1/3.
            WaitText(Rows + "/Item1/Number", "1/3");

            // Taken again, the given-up task counts from nothing.
            Push("{\"gs2c_accept_task\": {\"task_data_id\": 1002, \"ret_code\": 0}}");
            // After the accept answer, progress 1 reads 1/5 and not 6/5, because the retaken task
            // starts counting from zero.
            Push("{\"gs2c_player_task_progress_changed\": {\"task_data_id\": 1002, \"progress_list\": {\"cur_count\": 1}}}");
            GameSession.Until(() => RowText(Rows, "Name", "Wolves at the Gate", "Number") == "1/5");
            // The in-progress sign is string 11101.
            Assert.Equal(Language(11101), RowText(Rows, "Name", "Wolves at the Gate", "Sign"));
            Click("Mission_Party/Task/Tabs/Main");
        }
    }
}
