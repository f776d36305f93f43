/*
 * Drives the NPC talk panel through events on the task broadcast bus. Refresh opens either a list
 * of the NPC's tasks or a single task's detail view, with its rewards and accept or claim button.
 * The static g_data lets another caller preselect a task that Refresh opens directly. Claims on
 * turn-in tasks pass through m_turnInState: Ready opens the bag, and a confirmed matching item
 * sets YetSure so the next claim sends. Double-reward claims read the task definition's
 * m_doublereward and check the player's holdings through GetCout.
 */
using CommonEnum;
using UnityCommon;
using UnityEngine;
using System.Collections.Generic;
using UnityCommon.DebugTools;
using SingleInstance;

public class TaskNpc : MonoBehaviour
{
#region editor var
    //------保存引用对象
    [SerializeField]
    private GameObject m_func;
    [SerializeField]
    private GameObject m_taskList;
    [SerializeField]
    private GameObject m_specificTask;
    [SerializeField]
    private UILabel m_talk;
    [SerializeField]
    private GameObject m_receiveTask;
    [SerializeField]
    private UILabel m_receiveTaskText;
    [SerializeField]
    private GameObject m_receiveAward;
    [SerializeField]
    private UILabel m_receiveAwardText;
    /// <summary>
    /// Fixed pool of list rows. TaskList fills the first rows and resets the rest, so tasks beyond
    /// m_list.Length are not shown.
    /// </summary>
    [SerializeField]
    private TaskNpcItem[] m_list;
    /// <summary>
    /// Fixed pool of reward slots, filled in order by Award; slots past the reward count are reset.
    /// </summary>
    [SerializeField]
    private TaskRewardItem[] m_award;
    [SerializeField]
    private UILabel m_factionLoop;
    [SerializeField]
    private GameObject m_turnItemInObj;
    [SerializeField]
    private UILabel m_turnItemInText;
    [SerializeField]
    private GameObject m_offer;
    [SerializeField]
    private UILabel m_offerText;
    /// <summary>
    /// Panels that TurnItemInOpenBag raises one depth step above the opened bag.
    /// </summary>
    [SerializeField]
    private UIPanel[] m_depth;
    [SerializeField]
    private TurnInItem m_turnInItem;
    [SerializeField]
    private UILabel multiplicityLabel;
    /// <summary>
    /// Task shown in the detail view. The receive, claim and double-reward handlers read it, and it
    /// is null until a task item is clicked.
    /// </summary>
    private Task m_data;
#endregion

#region private var
    /// <summary>
    /// Preselected task for the next Refresh, which clears it on every path, so a preselection
    /// applies to one open only.
    /// </summary>
    public  static Task g_data;
    private int m_npcId;
    
    /// <summary>
    /// Ready means no turn-in item has been confirmed yet, so a claim opens the bag. SureTurnItemIn
    /// sets YetSure, which lets the claim send.
    /// </summary>
    private enum TurnInState
    {
        Ready,
        YetSure,
        Finish,
    }
    private TurnInState m_turnInState;
    /// <summary>
    /// Item picked in the bag for a turn-in. It is null until a selection arrives and is cleared
    /// each time the bag opens.
    /// </summary>
    private Item m_turnItemIn;


    [SerializeField]
    private UISprite m_itemIcon;
    [SerializeField]
    private GameObject m_lockIcon;
    [SerializeField]
    private UILabel m_currencyLabel;
    /// <summary>
    /// Item parsed from the double-reward config by Multiplicity; SetIcon, GetCout and
    /// MultiplicityBtn read it.
    /// </summary>
    private Item item;
    /// <summary>
    /// Once true, double-reward claims skip the confirmation hint and send as soon as the holdings
    /// cover the cost.
    /// </summary>
    private bool isRemember;
#endregion

#region system function
    /// <summary>
    /// Every subscription here has a matching RemoveEvent in OnDestroy. A handler added without its
    /// removal would stay on the singleton bus after this object is destroyed.
    /// </summary>
    void Awake()
    {
        SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<int>(TaskBroadcast.NpcOnClick, Refresh);
        SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<Task>(TaskBroadcast.NpcTaskItemOnClick, NpcTaskItemOnClick);
        SingleInstance<UITaskBroadcastEvent>.instance.AddEvent(TaskBroadcast.AllowGetOrComplete, AllowGetOrComplete);
        SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<Task>(TaskBroadcast.MainReceivePhoney, MainPhoney);
        SingleInstance<UITaskBroadcastEvent>.instance.AddEvent(TaskBroadcast.CloseTurnItemIn, CloseTurnItemIn);
        SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<int>(TaskBroadcast.TurnItemInOpenBag, TurnItemInOpenBag);
        SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<Item>(TaskBroadcast.TurnItemInSelect, TurnItemInSelect);
    }

    private void Start()
    {
        m_offerText.text = Helpers.Language(920519);
    }

    void OnDestroy()
    {
        SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<int>(TaskBroadcast.NpcOnClick, Refresh);
        SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<Task>(TaskBroadcast.NpcTaskItemOnClick, NpcTaskItemOnClick);
        SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent(TaskBroadcast.AllowGetOrComplete, AllowGetOrComplete);
        SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<Task>(TaskBroadcast.MainReceivePhoney, MainPhoney);
        SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent(TaskBroadcast.CloseTurnItemIn, CloseTurnItemIn);
        SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<int>(TaskBroadcast.TurnItemInOpenBag, TurnItemInOpenBag);
        SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<Item>(TaskBroadcast.TurnItemInSelect, TurnItemInSelect);
    }
#endregion

#region new function
    /// <summary>
    /// Looks for g_data among this NPC's tasks. A gettable offer task opens the offer panel, any
    /// other match opens its detail view, and no match shows the full task list.
    /// </summary>
    private void Refresh(int npcId)
    {
        m_npcId = npcId;
        bool flag = false;
        List<Task> list = SingleInstance<TaskManager>.instance.GetTaskListByNpc(npcId);
        for (int i = 0; i < list.Count; i++)
        {
            // Compares by reference, so only the exact Task object from the manager's list counts
            // as a match.
            if (list[i] == g_data)
            {
                flag = true;
            }
        }
        if (flag)
        {
            if (g_data.taskSecondType == CommonEnum.Task_Second_Type.Offer
                && g_data.taskState == TaskState.TaskCanGet)
            {
                OfferEnterOnClick();
            }
            else
            {
                NpcTaskItemOnClick(g_data);
            }
        }
        else
        {
            TaskList(npcId);
        }
        g_data = null;
    }

    private void TaskList(int npcId)
    {
        m_func.SetActive(true);
        m_taskList.SetActive(true);
        m_specificTask.SetActive(false);
        List<Task> list = SingleInstance<TaskManager>.instance.GetTaskListByNpc(npcId);
        // Runs backwards so RemoveAt does not shift an unvisited element into the current index.
        // Gettable offer tasks are left out of the rows.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].taskSecondType == CommonEnum.Task_Second_Type.Offer
                && list[i].taskState == TaskState.TaskCanGet)
            {
                list.RemoveAt(i);
            }
        }
        for (int i = 0; i < m_list.Length; ++i)
        {
            if (i < list.Count)
            {
                m_list[i].Init(list[i]);
            }
            else
            {
                m_list[i].Reset();
            }
        }

        bool flag = false;
        // Only the first comma-separated entry of the NPC function string is checked; an entry
        // that is not an integer, as for an NPC with an empty function string, is no bounty board.
        string[] temp = SingleInstance<NpcManager>.instance.CurrentNpc.m_def.m_function.Split(new char[] { ',' });
        int fn;
        // The offer button and talk text are decided only here. For any other NPC, flag stays
        // false and the button is hidden.
        if (temp.Length > 0 && int.TryParse(temp[0], out fn) && fn == 26)
        {
            string talk = m_talk.text;
            List<Task> offer = SingleInstance<TaskManager>.instance.offer;
            // The talk text is replaced in every branch. With no offers, the button is hidden;
            // otherwise it shows unless some offer is going or ready to complete. For example,
            // three offers with one in TaskGoing hide the button and show text 920516.
            if (offer.Count == 0)
            {
                flag = false;
                talk = Helpers.Language(920518);
            }
            else
            {
                flag = true;
                talk = Helpers.Language(920515);
                foreach(Task task in offer)
                {
                    if (task.taskState == TaskState.TaskGoing || task.taskState == TaskState.TaskCanComplete)
                    {
                        flag = false;
                        talk = Helpers.Language(920516);
                        break;
                    }
                }
            }
            m_talk.text = talk;
        }
        m_offer.SetActive(flag);
    }

    /// <summary>
    /// Closes the talk panel before opening the offer panel.
    /// </summary>
    public void OfferEnterOnClick()
    {
        SingleInstance<UIManager>.instance.CloseUI<UINpcTalk>(PanelShowStyle.Nomal);
        SingleInstance<UIManager>.instance.OpenUI<UIOfferTask>(PanelShowStyle.Nomal);
    }

    /// <summary>
    /// A null list leaves the slots as they were.
    /// </summary>
    private void Award(List<TaskAward> list)
    {
        if (list != null)
        {
            if (m_data.taskSecondType == CommonEnum.Task_Second_Type.FactionLoop)
            {
                float currentFactor = 0.0f;
                for (int i = 0; i < m_award.Length; ++i)
                {
                    if (i < list.Count)
                    {
                        // Faction-loop rewards scale by 10% per completed loop and round down: a
                        // reward of 100 at loop count 5 becomes floor(100 × 1.5) = 150. The base
                        // number comes from m_data.taskReward, the same list the only caller
                        // passes in.
                        currentFactor = m_data.taskReward[i].number * (1 + SingleInstance<TaskManager>.instance.factionLoopNum * 0.1f);
                        m_award[i].Init(list[i], Mathf.FloorToInt(currentFactor));
                    }
                    else
                    {
                        m_award[i].Reset();
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_award.Length; ++i)
                {
                    if (i < list.Count)
                    {
                        m_award[i].Init(list[i]);
                    }
                    else
                    {
                        m_award[i].Reset();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Switches the panel to the single-task view; a null task leaves the panel unchanged.
    /// </summary>
    private void NpcTaskItemOnClick(Task data)
    {
        m_data = data;
        if (m_data != null)
        {
            m_func.SetActive(false);
            m_taskList.SetActive(false);
            m_specificTask.SetActive(true);

            // The double-reward row and its cost icon start hidden, and only Multiplicity shows
            // them again, for completable tasks that are not turn-ins.
            multiplicityLabel.transform.parent.gameObject.SetActive(false);
            m_itemIcon.gameObject.SetActive(false);
            Award(m_data.taskReward);
            switch (m_data.taskState)
            {
            case TaskState.TaskCanGet:
                // Needs at least one talk line in startNpcTalk. States other than TaskCanGet and
                // TaskCanComplete leave the talk text and buttons as they were.
                m_talk.text = m_data.startNpcTalk[0];
                m_receiveTask.SetActive(true);
                m_receiveAward.SetActive(false);
                m_receiveTaskText.text = Helpers.Language(920504);
                break;
            case TaskState.TaskCanComplete:
                m_talk.text = m_data.endNpcTalk[0];
                m_receiveTask.SetActive(false);
                m_receiveAward.SetActive(true);
                if( m_data.taskType == CommonEnum.Task_Detail_Type.TurnItemIn)
                {
                    // Starts the turn-in over with an empty slot, so the first claim click opens
                    // the bag rather than sending.
                    m_turnInState = TurnInState.Ready;
                    m_turnInItem.Init(null);
                    m_receiveAwardText.text = Helpers.Language(920505);
                }
                else
                {
                    Multiplicity(m_data);
                    m_receiveAwardText.text = Helpers.Language(80034);
                }
                break;
            }
            // Hides any turn-in panel left open from an earlier task.
            CloseTurnItemIn();

            m_factionLoop.gameObject.SetActive(m_data.taskSecondType == CommonEnum.Task_Second_Type.FactionLoop);
            // Fills the format with the current loop count and the global maximum.
            m_factionLoop.text = string.Format(Helpers.Language(920306), SingleInstance<TaskManager>.instance.factionLoopNum, Helpers.globalVariable.m_faction_loop_num);

        }
    }

    /// <summary>
    /// Shows the double-reward row only when the player's VIP level reaches the global threshold.
    /// m_doublereward is read as multiplier, item ID, cost: "2,80000010,50" shows label "2" plus
    /// text 10402, cost 50 and that item's icon. A cost of 0 keeps the row but hides the icon, and
    /// fewer than three parts hide the row.
    /// </summary>
    private void Multiplicity(Task data)
    {
        if (Helpers.playerData.m_vipLevel >= Helpers.globalVariable.m_doubleReward_vip_level)
        {
            TaskDef task = SingleInstance<TaskDefManager>.instance.GetDataByID(data.taskId);
            string[] strs = task.m_doublereward.Split(new char[] { ',' });

            if (strs.Length >= 3)
            {
                if (int.Parse(strs[2]) != 0)
                {
                    m_itemIcon.gameObject.SetActive(true);
                }
                multiplicityLabel.transform.parent.gameObject.SetActive(true);
                // item must be set before SetIcon, whose default branch reads item.Icon and
                // item.Bind.
                item = new Item(int.Parse(strs[1]));
                SetIcon(int.Parse(strs[1]));
                m_itemIcon.MakePixelPerfect();
                m_currencyLabel.text = strs[2];
                multiplicityLabel.text = strs[0] + Helpers.Language(10402);
            }
            else
            {
                multiplicityLabel.transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The six listed IDs map to fixed sprite names, with the lock icon shown only for 80000011.
    /// Any other ID uses the item's own icon and shows the lock when Bind is 1.
    /// </summary>
    private void SetIcon(int id)
    {
        string iconName = string.Empty;

        switch (id)
        {
            case 80000010:
                iconName = "1icon_yuanbao"; m_lockIcon.SetActive(false);
                break;
            case 80000011:
                iconName = "1icon_yuanbao"; m_lockIcon.SetActive(true);
                break;
            case 80000004:
                iconName = "1icon_jingbi"; m_lockIcon.SetActive(false);
                break;
            case 80000003:
                iconName = "1icon_jingbi"; m_lockIcon.SetActive(false);
                break;
            case 80000002:
                iconName = "1icon_jingbi"; m_lockIcon.SetActive(false);
                break;
            case 80000001:
                iconName = "1icon_jingbi"; m_lockIcon.SetActive(false);
                break;
            default:
                iconName = item.Icon; m_lockIcon.SetActive(item.Bind == 1);
                break;
        }
        TextureManager.instance.ChangeSpriteByName(m_itemIcon, iconName);
    }

    /// <summary>
    /// Sends the accept with the current NPC's runtime ID and config ID. For a main task,
    /// MainPhoney then runs right away, closing the talk panel and triggering the accept guide.
    /// </summary>
    public void ReceiveTaskOnClick()
    {
        if (m_data != null)
        {
            SingleInstance<TaskMsg>.instance.SendAcceptTaskMsg(m_data, SingleInstance<NpcManager>.instance.CurrentNpc.m_info.m_ID, SingleInstance<NpcManager>.instance.CurrentNpc.m_info.m_configID);
            if (m_data.taskMainType == CommonEnum.Task_Type.Main)
            {
                MainPhoney(m_data);
            }
        }
    }

    public void ReceiveAwardOnClick()
    {
        if (m_data != null)
        {
            // While a turn-in is still Ready, the button opens the bag and claims nothing.
            if(m_data.taskType == CommonEnum.Task_Detail_Type.TurnItemIn && m_turnInState == TurnInState.Ready)
            {
                TurnItemIn();
                return;
            }
            // A full bag blocks both the turn-in and the normal completion message.
            if(!Helpers.BagIsFull(m_data.taskReward, true))
            {
                switch(m_data.taskType)
                {
                    case CommonEnum.Task_Detail_Type.TurnItemIn:
                        // A turn-in hands in the number of items the task asks for; normal
                        // claims pass multiplier 1, and MultiplicityBtn sends the configured one.
                        SingleInstance<TaskMsg>.instance.SendTurnInTaskMsg(m_data, m_turnItemIn, m_data.taskTarget.Count(),
                            SingleInstance<NpcManager>.instance.CurrentNpc.m_info.m_ID, SingleInstance<NpcManager>.instance.CurrentNpc.m_info.m_configID); break;
                    default:
                        SingleInstance<TaskMsg>.instance.SendCompleteTaskMsg(m_data, SingleInstance<NpcManager>.instance.CurrentNpc.m_info.m_ID, SingleInstance<NpcManager>.instance.CurrentNpc.m_info.m_configID, 1); break;
                }
            }
        }
    }

    /// <summary>
    /// Claims with the configured multiplier. With isRemember set or a cost of 0, it sends at once
    /// if GetCout covers the cost and opens the get-path panel otherwise. Otherwise a confirmation
    /// hint with a toggle appears first. For example, cost 50 while holding 30 leads to a second
    /// hint that offers the get path.
    /// </summary>
    public void MultiplicityBtn()
    {
        // Shared by both lambdas: the toggle writes it and the confirm button reads it.
        bool temb = false;
        TaskDef task = SingleInstance<TaskDefManager>.instance.GetDataByID(m_data.taskId);
        string[] str = task.m_doublereward.Split(new char[] { ',' });
        if (!Helpers.BagIsFull(m_data.taskReward, true))
        {
            // Without a parsed double-reward item, the click does nothing.
            if (item != null)
            {
                if (isRemember||int.Parse(str[2]) == 0)
                {
                    if (GetCout() >= int.Parse(str[2]))
                    {
                        SingleInstance<TaskMsg>.instance.SendCompleteTaskMsg(m_data,
                            SingleInstance<NpcManager>.instance.CurrentNpc.m_info.m_ID,
                            SingleInstance<NpcManager>.instance.CurrentNpc.m_info.m_configID,
                            int.Parse(str[0]));
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    }
                    else
                    {
                        UIGetPath.m_itemId = item.ItemID;
                        SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
                    }
                }
                else
                {
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HintTwoButtonToggle, string.Format(Helpers.Language(10401), str[2]+item.Name, str[0]),
                        Helpers.Language(70002), () =>
                        {
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        },
                        Helpers.Language(70001), () =>
                        {
                            if (GetCout() >= int.Parse(str[2]))
                            {
                                SingleInstance<TaskMsg>.instance.SendCompleteTaskMsg(m_data,
                            SingleInstance<NpcManager>.instance.CurrentNpc.m_info.m_ID,
                            SingleInstance<NpcManager>.instance.CurrentNpc.m_info.m_configID,
                            int.Parse(str[0]));
                                // The toggle choice is saved only after a successful send, so
                                // ticking it and then lacking the cost remembers nothing.
                                isRemember = temb;
                                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            }
                            else
                            {
                                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HintTwoButton, string.Format(Helpers.Language(70431), item.Name), 
                                    Helpers.Language(70002), () =>
                                    {
                                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                                    },
                                    Helpers.Language(901091), () =>
                                    {
                                        UIGetPath.m_itemId = item.ItemID;
                                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                                        SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
                                    }
                                );
                            }
                        },
                        false,
                        Helpers.Language(10403),
                        (bool b) => { temb = b; });
                }
            }
        }
    }

    /// <summary>
    /// Returns how much of item the player holds. 80000010 reads m_gold, 80000011 reads m_bindGold,
    /// 80000001 to 80000004 read m_bindCoin, and any other ID reads the bag pile count. It returns
    /// 0 when item is null.
    /// </summary>
    private int GetCout()
    {
        if (item != null)
        {
            switch (item.ItemID)
            {
                case 80000010:
                    return Helpers.playerData.m_gold;
                case 80000011:
                    return Helpers.playerData.m_bindGold;
                case 80000004:
                    return Helpers.playerData.m_bindCoin;
                case 80000003:
                    return Helpers.playerData.m_bindCoin;
                case 80000002:
                    return Helpers.playerData.m_bindCoin;
                case 80000001:
                    return Helpers.playerData.m_bindCoin;
                default:
                    return Helpers.GetPileNumber(item.ItemID);
            }
        }
        return 0;
    }

    private void TurnItemIn()
    {
        m_turnItemInObj.SetActive(true);
        // Opens the package at its turn-in menu, alongside the turn-in panel shown in the line
        // above.
        SingleInstance<UIManager>.instance.OpenUI<UIPackage>(PanelShowStyle.Nomal).ShowPackage(PackageLeftMenu.Menu_TurnItemIn);
    }

    private void CloseTurnItemIn()
    {
        m_turnItemInObj.SetActive(false);
    }

    private void TurnItemInOpenBag(int depth)
    {
        // Puts these panels at depth + 1 so NGUI draws them above the panel at the given depth.
        for (int i = 0; i < m_depth.Length; ++i)
        {
            m_depth[i].depth = depth + 1;
        }
        // Clears any earlier selection, so each bag opening starts with an empty slot.
        m_turnItemIn = null;
        m_turnInItem.Init(m_turnItemIn);
        m_turnItemInText.text = Helpers.Language(920506);
    }

    private void TurnItemInSelect(Item item)
    {
        m_turnItemIn = item;
        m_turnInItem.Init(m_turnItemIn);
    }

    /// <summary>
    /// Checks the picked item against the task's required ID. Nothing is sent here: confirming
    /// closes the bag, sets YetSure and changes the button text, and the next ReceiveAwardOnClick
    /// sends. Cancelling keeps Ready.
    /// </summary>
    public void SureTurnItemIn()
    {
        TurnItemIn turnIn = m_data.taskTarget as TurnItemIn;
        if (m_turnItemIn == null)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(920304));
        }
        else if (m_turnItemIn.ItemID == turnIn.trunItemInId)
        {
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HintTwoButton, Helpers.Language(920522),
                Helpers.Language(70002), () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                },
                Helpers.Language(70001), () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    LeaveTurnItemIn();
                    m_turnInState = TurnInState.YetSure;
                    m_receiveAwardText.text = Helpers.Language(80034);
                }
            );
        }
        else
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(920305));
        }
    }

    public void LeaveTurnItemIn()
    {
        SingleInstance<UIManager>.instance.CloseUI<UIPackage>(PanelShowStyle.Nomal);
        CloseTurnItemIn();
    }

    /// <summary>
    /// Looks up tasks by the current NPC's config ID, not m_npcId. With none left, it closes the
    /// panel and triggers the accept guide for a main task. Otherwise it restores the NPC's default
    /// talk and refreshes, which shows the list unless g_data was set meanwhile.
    /// </summary>
    public void LeaveOnClick()
    {
        if (SingleInstance<NpcManager>.instance.CurrentNpc == null)
        {
            DebugHelper.LogError(DebugTypeEnum.Normal, "S: 没有选择NPC", true);
            return;
        }
        List<Task> list = SingleInstance<TaskManager>.instance.GetTaskListByNpc(SingleInstance<NpcManager>.instance.CurrentNpc.Info.m_configID);
        if (list.Count == 0)
        {
            SingleInstance<UIManager>.instance.CloseUI<UINpcTalk>(PanelShowStyle.Nomal);
            if(m_data != null && m_data.taskMainType.Equals(CommonEnum.Task_Type.Main))
            {
                UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.TriggerGuide(GuideTriggerType.AcceptTask, m_data.taskId);
            }
        }
        else
        {
            m_talk.text = SingleInstance<NpcManager>.instance.CurrentNpc.m_def.m_talk;
            Refresh(m_npcId);
        }
    }

    /// <summary>
    /// Does the same as LeaveOnClick but without the guide trigger.
    /// </summary>
    private void AllowGetOrComplete()
    {
        if (SingleInstance<NpcManager>.instance.CurrentNpc == null)
        {
            DebugHelper.LogError(DebugTypeEnum.Normal, "S: 没有选择NPC", true);
            return;
        }
        List<Task> list = SingleInstance<TaskManager>.instance.GetTaskListByNpc(SingleInstance<NpcManager>.instance.CurrentNpc.Info.m_configID);
        if (list.Count == 0)
        {
            SingleInstance<UIManager>.instance.CloseUI<UINpcTalk>(PanelShowStyle.Nomal);
        }
        else
        {
            m_talk.text = SingleInstance<NpcManager>.instance.CurrentNpc.m_def.m_talk;
            Refresh(m_npcId);
        }
    }

    /// <summary>
    /// Closes the talk panel for every task, but triggers the accept guide only for main tasks.
    /// </summary>
    private void MainPhoney(Task data)
    {
        SingleInstance<UIManager>.instance.CloseUI<UINpcTalk>(PanelShowStyle.Nomal);
        if(data.taskMainType.Equals(CommonEnum.Task_Type.Main))
        {
            UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.TriggerGuide(GuideTriggerType.AcceptTask, data.taskId);
        }
    }
#endregion
}
