/*
 * Drives the task detail pane. Given a task category, it collects the matching tasks from the task
 * manager's getList and getCanList, fills the reusable TaskItem slots, and shows the first task's
 * rewards and action buttons. Three broadcasts keep the pane current: an item click runs Refresh
 * for that item, a target count change is passed to every item, and a list change rebuilds the
 * current category. The category is kept in m_type and the selected task in m_data, and the
 * give-up, auto-route and action buttons all act on whatever task was last stored there.
 */
using UnityEngine;
using System.Collections.Generic;
using CommonEnum;
using System;

/// <summary>
/// Serialized fields are scene references set in the inspector; at runtime only m_type and m_data
/// change.
/// </summary>
public class TaskIllustrate : MonoBehaviour
{
    /// <summary>
    /// 类型1的GameObject
    /// </summary>
    [SerializeField]
    private GameObject m_type1;

    /// <summary>
    /// 类型1显示任务
    /// </summary>
    [SerializeField]
    private GameObject m_type1_show;

    /// <summary>
    /// 类型1隐藏任务
    /// </summary>
    [SerializeField]
    private UILabel m_type1_hide;

    /// <summary>
    /// 类型2的GameObject
    /// </summary>
    [SerializeField]
    private GameObject m_type2;

    /// <summary>
    /// 任务按钮表格
    /// </summary>
    [SerializeField]
    private UIGrid m_grid;

    /// <summary>
    /// 任务按钮List
    /// </summary>
    [SerializeField]
    private List<TaskItem> m_list;

    /// <summary>
    /// 滚动面板
    /// </summary>
    [SerializeField]
    private UIPanel m_panel;

    /// <summary>
    /// 奖励说明
    /// </summary>
    [SerializeField]
    private UILabel m_reward;

    /// <summary>
    /// 任务奖励Lisr
    /// </summary>
    [SerializeField]
    private TaskRewardItem[] m_rewardList;

    /// <summary>
    /// 放弃任务Bg
    /// </summary>
    [SerializeField]
    private GameObject m_giveUpButton;

    /// <summary>
    /// 自动寻路Bg
    /// </summary>
    [SerializeField]
    private GameObject m_autoRouteButton;

    /// <summary>
    /// 放弃任务Label
    /// </summary>
    [SerializeField]
    private UILabel m_giveUp;

    /// <summary>
    /// 自动寻路Label
    /// </summary>
    [SerializeField]
    private UILabel m_autoRoute;

    /// <summary>
    /// 任务内容描述
    /// </summary>
    [SerializeField]
    private UILabel m_taskContentDes;

    /// <summary>
    /// 任务内容
    /// </summary>
    [SerializeField]
    private UILabel m_taskContent;

    /// <summary>
    /// 完成任务按钮
    /// </summary>
    [SerializeField]
    private UIButton m_button;

    /// <summary>
    /// 完成任务按钮文字
    /// </summary>
    [SerializeField]
    private UILabel m_buttonText;

    /// <summary>
    /// 不是我的任务提示
    /// </summary>
    [SerializeField]
    private UILabel m_tips;

    /// <summary>
    /// 已提交数量
    /// </summary>
    [SerializeField]
    private UILabel m_offerTips;

    /// <summary>
    /// 帮派循环次数
    /// </summary>
    [SerializeField]
    private UILabel m_factionLoop;

    /// <summary>
    /// 当前任务类型
    /// </summary>
    private Task_Second_Type m_type;

    /// <summary>
    /// 当前任务数据
    /// </summary>
    private Task m_data;

    //自动寻路事件
    private static System.Action aro;

    /// <summary>
    /// Subscriptions are made in Awake and removed in OnDestroy with the same handlers, so a
    /// destroyed pane no longer receives task broadcasts.
    /// </summary>
    private void Awake()
    {
        // An item click goes straight to Refresh, which selects that item and shows its task.
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<TaskItem>(TaskBroadcast.TaskItemOnClick, Refresh);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<Task>(TaskBroadcast.TargetNumberChange, TargetNumberChange);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent(TaskBroadcast.TaskListChange, TaskListChange);
    }

    private void Start()
    {
        // Fixed captions are looked up by language ID once; they don't depend on the category.
        m_type1_hide.text = Helpers.Language(930208);
        m_taskContentDes.text = Helpers.Language(11109);
        m_giveUp.text = Helpers.Language(11112);
        m_autoRoute.text = Helpers.Language(10021);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<TaskItem>(TaskBroadcast.TaskItemOnClick, Refresh);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<Task>(TaskBroadcast.TargetNumberChange, TargetNumberChange);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent(TaskBroadcast.TaskListChange, TaskListChange);
    }

    /// <summary>
    /// 左侧任务分类按钮点击事件响应
    /// </summary>
    public void TaskTypeOnSwitch(Task_Second_Type type)
    {
        // The category is stored so that TaskListChange can rebuild the same view later.
        m_type = type;
        // Both counters are hidden first; only the Offer and FactionLoop branches that have tasks
        // turn their own counter back on.
        m_offerTips.gameObject.SetActive(false);
        m_factionLoop.gameObject.SetActive(false);
        List<Task> list = new List<Task>();
        // Matches from getList are added before those from getCanList, so that order decides which
        // task lands in list[0] and is selected first.
        foreach (var item in SingleInstance.SingleInstance<TaskManager>.instance.getList)
        {
            if (item.taskMarkType == m_type)
            {
                list.Add(item);
            }
        }
        foreach (var item in SingleInstance.SingleInstance<TaskManager>.instance.getCanList)
        {
            if (item.taskMarkType == m_type)
            {
                list.Add(item);
            }
        }
        // The four normal categories use the list layout; Offer and FactionLoop show a text panel
        // unless tasks exist; any other type leaves the pane unchanged.
        switch (m_type)
        {
            case Task_Second_Type.NoramlMain:
            case Task_Second_Type.NoramlFeeder:
            case Task_Second_Type.NoramlDaily:
            case Task_Second_Type.Stuff:
                m_type1.SetActive(true);
                m_type2.SetActive(false);
                // With no tasks, the list is hidden and the empty-category label set in Start is
                // shown instead.
                if (list.Count > 0)
                {
                    m_type1_show.SetActive(true);
                    m_type1_hide.gameObject.SetActive(false);
                    // Constitute is asked for list.Count slots; the loop fills the first
                    // list.Count slots and Resets any beyond that.
                    Helpers.Constitute<TaskItem>(ref m_list, list.Count, true);
                    for (int i = 0; i < m_list.Count; i++)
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
                    // repositionNow lets the NGUI grid lay itself out on its next update, whereas
                    // the Offer and FactionLoop branches call Reposition immediately.
                    m_grid.repositionNow = true;
                    //滑动列表归位
                    m_panel.transform.localPosition = Vector3.zero;
                    // Panel position and clip offset are zeroed together, and any SpringPanel is
                    // retargeted to zero so it doesn't drag the list back to its old scroll
                    // position.
                    m_panel.clipOffset = Vector2.zero;
                    if (m_panel.transform.GetComponent<SpringPanel>() != null)
                    {
                        m_panel.transform.GetComponent<SpringPanel>().target = Vector3.zero;
                    }
                    // Selecting slot 0 highlights it and loads its rewards and buttons into the
                    // pane.
                    Refresh(m_list[0]);
                }
                else
                {
                    m_type1_show.SetActive(false);
                    m_type1_hide.gameObject.SetActive(true);
                }
                break;
            case Task_Second_Type.Offer:
                m_type1.SetActive(false);
                m_type2.SetActive(true);
                // Language text stores line breaks as a literal "/n", which is replaced with a
                // real newline.
                m_taskContent.text = Helpers.Language(930205).Replace(@"/n", "\n");
                // Below the minimum level the action button is hidden and a level hint is shown,
                // whether or not any Offer tasks exist.
                if (Helpers.level < Helpers.globalVariable.m_xstask_minlevel)
                {
                    m_button.gameObject.SetActive(false);
                    m_tips.gameObject.SetActive(true);
                    m_tips.text = Helpers.Language(930251);
                }
                else if (list.Count == 0)
                {
                    // The level is high enough but no Offer task is held: the button stays hidden
                    // and the no-task hint is shown.
                    m_button.gameObject.SetActive(false);
                    m_tips.gameObject.SetActive(true);
                    m_tips.text = Helpers.Language(70320);
                }
                else
                {
                    m_button.gameObject.SetActive(true);
                    m_tips.gameObject.SetActive(false);
                    m_buttonText.text = Helpers.Language(10021);
                    // m_data is set here, but Refresh(m_list[0]) below replaces it with the first
                    // item's task.
                    m_data = list[0];
                    m_offerTips.gameObject.SetActive(true);
                    // Shows the remaining count taken from the task manager's offer data.
                    m_offerTips.text = string.Format(Helpers.Language(920507), SingleInstance.SingleInstance<TaskManager>.instance.offerData.surplusTaskNumber);
                    // Once tasks exist the view switches back to the list layout, undoing the
                    // type2 choice made at the top of this case.
                    m_type1.SetActive(true);
                    m_type2.SetActive(false);
                    m_type1_show.SetActive(true);
                    m_type1_hide.gameObject.SetActive(false);
                    Helpers.Constitute<TaskItem>(ref m_list, list.Count, true);
                    for (int i = 0; i < m_list.Count; i++)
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
                    m_grid.Reposition();
                    //滑动列表归位
                    m_panel.transform.localPosition = Vector3.zero;
                    m_panel.clipOffset = Vector2.zero;
                    if (m_panel.transform.GetComponent<SpringPanel>() != null)
                    {
                        m_panel.transform.GetComponent<SpringPanel>().target = Vector3.zero;
                    }
                    Refresh(m_list[0]);
                }
                break;
            case Task_Second_Type.FactionLoop:
                m_type1.SetActive(false);
                m_type2.SetActive(true);
                m_taskContent.text = Helpers.Language(930207).Replace(@"/n", "\n");
                // Without a guild the hint is shown regardless of tasks; the guild check runs
                // before the empty check.
                if(!SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild)
                {
                    m_button.gameObject.SetActive(false);
                    m_tips.gameObject.SetActive(true);
                    m_tips.text = Helpers.Language(930252);
                }
                else if (list.Count == 0)
                {
                    m_button.gameObject.SetActive(false);
                    m_tips.gameObject.SetActive(true);
                    m_tips.text = Helpers.Language(70320);
                }
                else
                {
                    m_button.gameObject.SetActive(true);
                    m_tips.gameObject.SetActive(false);
                    m_buttonText.text = Helpers.Language(10021);
                    m_data = list[0];
                    m_factionLoop.gameObject.SetActive(true);
                    // Formats the current loop count against the configured loop total.
                    m_factionLoop.text = string.Format(Helpers.Language(920306), SingleInstance.SingleInstance<TaskManager>.instance.factionLoopNum, Helpers.globalVariable.m_faction_loop_num);
                    m_type1.SetActive(true);
                    m_type2.SetActive(false);
                    m_type1_show.SetActive(true);
                    m_type1_hide.gameObject.SetActive(false);
                    Helpers.Constitute<TaskItem>(ref m_list, list.Count, true);
                    for (int i = 0; i < m_list.Count; i++)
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
                    m_grid.Reposition();
                    //滑动列表归位
                    m_panel.transform.localPosition = Vector3.zero;
                    m_panel.clipOffset = Vector2.zero;
                    if (m_panel.transform.GetComponent<SpringPanel>() != null)
                    {
                        m_panel.transform.GetComponent<SpringPanel>().target = Vector3.zero;
                    }
                    Refresh(m_list[0]);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 任务计数改变响应
    /// </summary>
    /// <param name="task"></param>
    private void TargetNumberChange(Task task)
    {
        // Every item receives the changed task; matching it against the item's own task is left to
        // TaskItem.Change.
        for (int i = 0; i < m_list.Count; i++)
        {
            m_list[i].Change(task);
        }
    }

    /// <summary>
    /// 任务列表变化响应
    /// </summary>
    private void TaskListChange()
    {
        // Rebuilds the current category from scratch, which also resets scrolling and reselects
        // the first item.
        TaskTypeOnSwitch(m_type);
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    /// <param name="data"></param>
    private void Refresh(TaskItem data)
    {
        // Every item returns to Normal and only the chosen one is Disabled, so at most one item is
        // Disabled at a time.
        if (data != null)
        {
            for (int i = 0; i < m_list.Count; i++)
            {
                m_list[i].Normal();
            }
            data.Disable();
        }
        m_data = data.task;
        if (m_data != null)
        {
            // FactionLoop rewards are scaled by the loop count; every other category shows the
            // base reward values.
            switch (m_data.taskMarkType)
            {
                case Task_Second_Type.FactionLoop:
                    float laps = 0;
                    // Reward slots past the task's reward count are Reset, so a fixed-size slot
                    // array serves a task with any number of rewards.
                    for (int i = 0; i < m_rewardList.Length; i++)
                    {
                        if (i < m_data.taskReward.Count)
                        {
                            // Each loop adds 10% to a reward, then the result is floored. With
                            // factionLoopNum 5, a reward of 200 shows 200 × 1.5 = 300, and a
                            // reward of 7 shows 10.5, floored to 10.
                            laps = m_data.taskReward[i].number * (1 + SingleInstance.SingleInstance<TaskManager>.instance.factionLoopNum * 0.1f);
                            m_rewardList[i].Init(m_data.taskReward[i], Mathf.FloorToInt(laps));
                        }
                        else
                        {
                            m_rewardList[i].Reset();
                        }
                    }
                    break;
                default:
                    {
                        for (int i = 0; i < m_rewardList.Length; i++)
                        {
                            if (i < m_data.taskReward.Count)
                            {
                                m_rewardList[i].Init(m_data.taskReward[i]);
                            }
                            else
                            {
                                m_rewardList[i].Reset();
                            }
                        }
                    }
                    break;
            }
            // Give up is offered only for non-Main tasks in TaskGoing or TaskCanComplete; in every
            // other case it is hidden.
            m_giveUpButton.SetActive(m_data.taskMainType != Task_Type.Main && (m_data.taskState == TaskState.TaskGoing || m_data.taskState == TaskState.TaskCanComplete));
            // Auto-route is shown for any selected task.
            m_autoRouteButton.SetActive(true);
        }
    }

    /// <summary>
    /// 放弃任务按钮点击事件响应
    /// </summary>
    public void GiveUpOnClick()
    {
        // Opens a two-button confirm hint that names the task. The 70002 button only closes the
        // hint, while the 70001 button sends the give-up message and then closes it.
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.DoubleHint, string.Format(Helpers.Language(10111), m_data.taskName),Helpers.Language(70002), () =>
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, Helpers.Language(70001), () =>
            {
                SingleInstance.SingleInstance<TaskMsg>.instance.SendGiveUpTaskMsg(m_data);
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            });
    }

    /// <summary>
    /// 自动寻路按钮点击事件响应
    /// </summary>
    public void AutoRouteOnClick()
    {
        // With nothing selected the click does nothing; otherwise the task window is closed before
        // the task's Process runs.
        if (m_data != null)
        {
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UITask>(PanelShowStyle.Nomal);

            m_data.Process();
        }
    }

    /// <summary>
    /// Same steps as AutoRouteOnClick: close the task window, then Process the selected task.
    /// </summary>
    public void ButtonOnClick()
    {
        if (m_data != null)
        {
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UITask>(PanelShowStyle.Nomal);
            m_data.Process();
        }
    }

}
