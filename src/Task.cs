/*
 * Builds a runtime task from a TaskDef looked up by id. It turns the definition's delimited
 * strings into predecessor and successor id lists, NPC dialogue lines, a TaskTarget, award entries
 * and three TaskPath waypoints. State changes go through SetTaskState, which also pushes the start
 * and end NPC ids to NpcManager; Accept, ProgressUpdate, GiveUp and Completed drive those changes,
 * while Reset sets the state directly. Process routes the player toward the path that matches the
 * current state and records itself in the static g_data. Keep later reads g_data to finish that
 * step directly and clears it once it has acted.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using SingleInstance;
using UnityCommon;
using UnityCommon.DebugTools;
using CommonEnum;
using Bundle;


public class Task
{
    private string m_taskName = string.Empty;                                 //任务名字
    private TaskDef m_td;                                                     //任务数据
    private CommonEnum.Task_Type m_taskMainType;                              //任务大类
    private CommonEnum.Task_Detail_Type m_taskType;                           //任务类型
    private CommonEnum.Task_Second_Type m_taskSecondType;                     //任务副类
    /// <summary>
    /// Cast from m_td.m_markType into the same enum as the secondary type, so both fields hold
    /// Task_Second_Type values.
    /// </summary>
    private CommonEnum.Task_Second_Type m_taskMarkType;                       //任务标记类型
    private string m_taskDescription = string.Empty;                         //任务描述
    /// <summary>
    /// Starts as TaskCannotGet when the definition is found; otherwise it stays at the enum's
    /// default value.
    /// </summary>
    private TaskState m_taskState;                                            //任务状态
    private List<int> m_lastTaskId;                                           //上一个任务id
    private List<int> m_nextTaskId;                                           //下一个任务id
    /// <summary>
    /// Holds one empty string until the constructor finds non-empty dialogue, so element 0 exists
    /// even when no dialogue is configured.
    /// </summary>
    private string[] m_startNpcTalk = new string[] { string.Empty };          //开始任务NPC对话
    private string[] m_endNpcTalk = new string[] { string.Empty };            //完成任务NPC对话
    private TaskTarget m_taskTarget;                                          //目标
    private List<TaskAward> m_taskReward;                                     //任务奖励
    private TaskPath m_receive;                                               //接收
    private TaskPath m_complete;                                              //完成
    private TaskPath m_target;                                                //目标
    protected bool m_isComplete;                                              //完成状态
    /// <summary>
    /// Set by Process to the task it last handled, and read and cleared by Keep; it is shared by
    /// every Task instance.
    /// </summary>
    public static Task g_data;                                                //当前数据
    public static TimeTask g_taskKeepTime;                                    //需要继续执行定时器
    /// <summary>
    /// Backing flag for startUseFlyshoes; Keep sets it back to false through the property each time
    /// it completes a step.
    /// </summary>
    static bool g_startUseFlyshoes = false;

    #region 屬性訪問
    /// <summary>
    /// 任务ID
    /// </summary>
    public int taskId
    {
        get { return m_td.m_id; }
    }
    /// <summary>
    /// 任务名字
    /// </summary>
    public string taskName
    {
        get { return m_taskName; }
    }
    /// <summary>
    /// 任务大类
    /// </summary>
    public CommonEnum.Task_Type taskMainType
    {
        get { return m_taskMainType; }
    }
    /// <summary>
    /// 任务类型
    /// </summary>
    public CommonEnum.Task_Detail_Type taskType
    {
        get { return m_taskType; }
    }
    /// <summary>
    /// 任务副类
    /// </summary>
    public CommonEnum.Task_Second_Type taskSecondType
    {
        get { return m_taskSecondType; }
    }
    /// <summary>
    /// 任务标记类型
    /// </summary>
    public CommonEnum.Task_Second_Type taskMarkType
    {
        get { return m_taskMarkType; }
    }
    /// <summary>
    /// 任务描述
    /// </summary>
    public string taskDescription
    {
        get { return m_taskDescription; }
    }
    /// <summary>
    /// 任务状态
    /// </summary>
    public TaskState taskState
    {
        get { return m_taskState; }
        // Unlike SetTaskState, assigning through this setter does not call NpcManager.SetState.
        set { m_taskState = value; }
    }
    /// <summary>
    /// 上一个任务
    /// </summary>
    public List<int> lastTaskId
    {
        get { return m_lastTaskId; }
    }
    /// <summary>
    /// 下一个任务
    /// </summary>
    public List<int> nextTaskId
    {
        get { return m_nextTaskId; }
    }
    /// <summary>
    /// 任务次数恢复使用物品id
    /// </summary>
    public int useItemId
    {
        get { return m_td.m_useItemId; }
    }
    /// <summary>
    /// 等级下限
    /// </summary>
    public int minLevelLimit
    {
        get { return m_td.m_minLevel; }
    }
    /// <summary>
    /// 等级上限
    /// </summary>
    public int maxLevelLimit
    {
        get { return m_td.m_maxLevel; }
    }
    /// <summary>
    /// 等级完成要求
    /// </summary>
    public int completeLevelLimit
    {
        get { return m_td.m_completeLevel; }
    }
    /// <summary>
    /// 开始Npc
    /// </summary>
    public int startNpc
    {
        get { return m_td.m_startNpc; }
    }
    /// <summary>
    /// 结束Npc
    /// </summary>
    public int endNpc
    {
        get { return m_td.m_endNpc; }
    }
    /// <summary>
    /// 开始任务Npc对话
    /// </summary>
    public string[] startNpcTalk
    {
        get { return m_startNpcTalk; }
    }
    /// <summary>
    /// 结束任务Npc对话
    /// </summary>
    public string[] endNpcTalk
    {
        get { return m_endNpcTalk; }
    }
    /// <summary>
    /// 经验奖励
    /// </summary>
    public int rewardExp
    {
        get { return m_td.m_awardExp; }
    }
    /// <summary>
    /// 金币奖励
    /// </summary>
    public int rewardGold
    {
        get { return m_td.m_awardCoin; }
    }
    /// <summary>
    /// 目标
    /// </summary>
    public TaskTarget taskTarget
    {
        get { return m_taskTarget; }
    }
    /// <summary>
    /// 任务奖励
    /// </summary>
    public List<TaskAward> taskReward
    {
        get { return m_taskReward; }
    }
    /// <summary>
    /// 领取
    /// </summary>
    public TaskPath receive
    {
        get { return m_receive; }
    }
    /// <summary>
    /// 完成
    /// </summary>
    public TaskPath complete
    {
        get { return m_complete; }
    }
    /// <summary>
    /// 目标
    /// </summary>
    public TaskPath target
    {
        get { return m_target; }
    }
    /// <summary>
    /// 完成状态
    /// </summary>
    public bool isComplete
    {
        get { return m_isComplete; }
    }
    /// <summary>
    /// 任务数据
    /// </summary>
    public TaskDef def
    {
        get
        {
            return m_td;
        }
    }
    /// <summary>
    /// 任务星级
    /// </summary>
    public int star
    {
        get
        {
            return m_td.m_quality;
        }
    }

    public bool guide
    {
        get
        {
            // Any positive m_guide marks a guide task; zero or a negative value does not.
            return m_td.m_guide > 0;
        }
    }

    public static bool startUseFlyshoes
    {
        get
        {
            return g_startUseFlyshoes;
        }
        set
        {
            // Every assignment is logged through the error channel with the new value before it is
            // stored.
            DebugHelper.LogError(DebugTypeEnum.Task_error, string.Format("任务飞鞋状态{0}",value), true);
            g_startUseFlyshoes = value;
        }
    }
    #endregion
    /// <summary>
    /// 构造函数私有化
    /// </summary>
    private Task(int taskId)
    {
        // The lists are created before the lookup, so they are empty rather than null even when
        // the definition is missing.
        m_lastTaskId = new List<int>();
        m_nextTaskId = new List<int>();
        m_taskReward = new List<TaskAward>();

        m_td = TaskDefManager.instance.GetDataByID(taskId);

        if (m_td != null)
        {
            m_taskName = LanguageManager.instance.GetValueById(m_td.m_taskName);
            m_taskMainType = (Task_Type)m_td.m_type;
            m_taskType = (Task_Detail_Type)m_td.m_detailType;
            m_taskSecondType = (Task_Second_Type)m_td.m_secondType;
            m_taskMarkType = (Task_Second_Type)m_td.m_markType;
            m_taskDescription = LanguageManager.instance.GetValueById(m_td.m_description);
            m_taskState = TaskState.TaskCannotGet;

            {
                // Ids are ';'-separated and entries that fail int parsing are skipped, so
                // "101;x;102" yields [101, 102].
                if (m_td.m_prevId.Length > 0)
                {
                    int id = 0;

                    foreach (string tmp in m_td.m_prevId.Split(';'))
                    {
                        if (int.TryParse(tmp, out id))
                        {
                            m_lastTaskId.Add(id);
                        }
                    }
                }

                // Parsed the same way as the predecessor list.
                if (m_td.m_nextId.Length > 0)
                {
                    int id = 0;

                    foreach (string tmp in m_td.m_nextId.Split(';'))
                    {
                        if (int.TryParse(tmp, out id))
                        {
                            m_nextTaskId.Add(id);
                        }
                    }
                }
            }


            {
                // Dialogue is resolved through LanguageManager first and then split on ';' into
                // one line per entry; an empty result keeps the single empty-string default.
                string value = LanguageManager.instance.GetValueById(m_td.m_startNpcTalk);

                if(value.Length > 0)
                {
                    m_startNpcTalk = value.Split(';');
                }

                value = LanguageManager.instance.GetValueById(m_td.m_endNpcTalk);

                if (value.Length > 0)
                {
                    m_endNpcTalk = value.Split(';');
                }
            }

            // Builds the target subclass for the detail type from the ','-split target string; a
            // detail type with no case leaves m_taskTarget null.
            TaskTarget.Build(m_taskType, m_td.m_target, ref m_taskTarget);

            if (m_taskTarget != null)
            {
                // Talk targets also receive the end NPC's name from NpcDefManager, but only when
                // both the cast target and the NPC definition exist.
                if (m_taskType == Task_Detail_Type.Talk)
                {
                    TalkTarget tmp = (TalkTarget)m_taskTarget;
                    NpcDef npcDef = NpcDefManager.instance.GetDataByID(m_td.m_endNpc);

                    if (tmp != null && npcDef != null)
                    {
                        tmp.endNpcName = npcDef.m_name;
                    }
                }
            }

            // TaskAward.Build reads the player's career at this moment, so the career-specific
            // rewards are fixed when the task is built.
            TaskAward.Build(m_td.m_awardExp,
                m_td.m_awardCoin,
                m_td.m_awardItems,
                m_td.m_zhanShiAwardItems,
                m_td.m_faShiAwardItems,
                m_td.m_daoShiAwardItems, ref m_taskReward);

            // The path string must have exactly three ';' parts (receive, complete, target);
            // otherwise all three paths stay null.
            TaskPath.Build(m_td.m_path, ref m_receive, ref m_complete, ref m_target);
        }
        else
        {
            // A missing definition is logged and replaced with a new TaskDef, so the getters that
            // read m_td still have an object; the lists stay empty and the target and paths stay
            // null.
            DebugHelper.LogError(DebugTypeEnum.Task_error, string.Format("任务id={0}在配置表中未找到", taskId), true);

            m_td = new TaskDef(); 
        }
    }
    /// <summary>
    /// 设置任务状态
    /// </summary>
    /// <param name="state">任务状态</param>
    public void SetTaskState( TaskState state)
    {
        // Besides storing the state, passes both NPC ids to NpcManager.SetState. Accept,
        // ProgressUpdate, GiveUp and Completed all change state through here, while Reset does
        // not.
        m_taskState = state;

        NpcManager.instance.SetState(this.m_td.m_startNpc, this.m_td.m_endNpc);
    }
    /// <summary>
    /// Talk tasks become completable at once and play a UI effect and sound 4006. Other tasks poll
    /// their target once so that progress already made counts, then move to TaskCanComplete or
    /// TaskGoing.
    /// </summary>
    public void Accept()
    {
        if (m_taskType == Task_Detail_Type.Talk)
        {
            SetTaskState(TaskState.TaskCanComplete);

            ParticleSystemBase particleSystemBase = EffectManager.instance.Play<ParticleSystemBase>("ui_wanchengrenwu", 1.0f);

            if (particleSystemBase != null)
            {
                particleSystemBase.AutoRemoveActive();
            }
            AudioPlayHelper.PlaySFX(4006);
        }
        else if (m_taskTarget != null)
        {
            // The base parameterless ProgressUpdate does nothing, so only subclasses that override
            // it, such as Upgrade and TurnItemIn, can already be complete at this point.
            m_taskTarget.ProgressUpdate();

            m_isComplete = m_taskTarget.isComplete;

            if(m_isComplete == true)
            {
                SetTaskState(TaskState.TaskCanComplete);
            }
            else
            {
                SetTaskState(TaskState.TaskGoing);
            }
        }
        // Runs whatever the branch above did: main tasks start Process straight away unless a
        // guide is in progress. A non-Talk task with a null target keeps its earlier state.
        if (taskMainType == Task_Type.Main)
        {
            if (!UGuideData.instance.IsGuideIng)
                Process();
        }
    }
    /// <summary>
    /// Forwards a caller-supplied progress value to the target, then copies the target's completion
    /// flag into m_isComplete.
    /// </summary>
    public void ProgressUpdate(int progress)
    {
        if (m_taskTarget != null)
        {
            m_taskTarget.ProgressUpdate(progress);

            m_isComplete = m_taskTarget.isComplete;
            if (m_isComplete==true)
            {
                 SetTaskState(TaskState.TaskCanComplete);
            }
            else
            {
                // Only EquipmentKit and TurnItemIn fall back from TaskCanComplete to TaskGoing.
                // For example, a TurnItemIn that needs 5 and is updated from 5 to 3 returns to
                // TaskGoing, because TurnItemIn recomputes completion on every update.
                switch (m_taskType)
                {
                    case Task_Detail_Type.EquipmentKit:
                    case Task_Detail_Type.TurnItemIn:
                                if (m_taskState == TaskState.TaskCanComplete)
                                {
                                    SetTaskState(TaskState.TaskGoing);
                                }
                               
                                break;
                }
            }
        }
    }
    /// <summary>
    /// 放弃
    /// </summary>
    public void GiveUp()
    {
        // Returns the task to TaskCanGet and calls the target's Reset, which does nothing in the
        // base TaskTarget.
        SetTaskState(TaskState.TaskCanGet);

        if (m_taskTarget != null)
        {
            m_taskTarget.Reset();
        }
    }
    /// <summary>
    /// 任务完成
    /// </summary>
    public void Completed()
    {
        // Final state; it notifies NpcManager like any other SetTaskState call.
        this.SetTaskState(TaskState.TaskYetComplete);
    }
    /// <summary>
    /// 任务重置
    /// </summary>
    public void Reset()
    {
        // Assigns through the property rather than SetTaskState, so NpcManager is not told about
        // this change.
        taskState = TaskState.TaskCannotGet;

        if (m_taskTarget != null)
        {
            m_taskTarget.Reset();
        }
    }
    /// <summary>
    /// 执行任务
    /// </summary>
    public void Process()
    { 
        //赋值静态变量

        g_data = this;
        // The auto-action fields and g_data are overwritten on every call, even for states the
        // switch below ignores.
        RoleAutoAction.AutoRealize.instance.m_useType = ShoesUse_Type.Task;
        RoleAutoAction.AutoRealize.instance.m_useId = taskId;

        // Only TaskCanGet, TaskGoing and TaskCanComplete act here; TaskCannotGet and
        // TaskYetComplete only update g_data and the auto-action fields.
        switch (m_taskState)
        {
            case TaskState.TaskCanGet:
                // TaskNpc.g_data is set before routing, and the first callback clears it again.
                TaskNpc.g_data = this;

                if (m_receive != null)
                {
                    // AutoRoute gets the receive path and two callbacks. The first clears
                    // TaskNpc.g_data and deselects. The second deselects, makes the start NPC
                    // current, closes all UI, hides the bottom buttons if they were shown and
                    // opens the NPC talk panel.
                    TaskAutoRoute.instance.AutoRoute(m_receive, () =>
                    {
                        TaskNpc.g_data = null;
                        MainTaskItem.CancelSelect();
                    },
                        () =>
                        {
                            MainTaskItem.CancelSelect();

                            NPCBase npcBase = NpcManager.instance.Find(this.startNpc);

                            if (npcBase != null)
                            {
                                NpcManager.instance.CurrentNpc = npcBase;

                                UIManager.instance.CloseAllUI();

                                // The bottom-button event is sent only when the flag says the
                                // buttons are up, and the flag is cleared at the same time.
                                if (MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag)
                                {
                                    MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
                                    UIEventManager.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, false, null);
                                }

                                UIManager.instance.OpenUI<UINpcTalk>(PanelShowStyle.Nomal);
                            }
                        });
                }
                else
                {
                    MainTaskItem.CancelSelect();
                }

                break;
            case TaskState.TaskGoing:

                // A legal target path (a non-zero position) is routed to first; otherwise the
                // target is carried out at once.
                if (m_target != null)
                {
                    if (m_target.legality == true)
                    {
                        TaskAutoRoute.instance.AutoRoute(m_target, () =>
                        {
                            TaskNpc.g_data = null;
                            MainTaskItem.CancelSelect();
                        },
                        () =>
                        {
                            MainTaskItem.CancelSelect();

                            // The end-point guide trigger fires before the target is carried out.
                            if (m_td != null)
                            {
                                UGuideData.instance.TriggerGuide(GuideTriggerType.TaskEndPoint, m_td.m_id);
                            }

                            m_taskTarget.ImplementTaskTarget(this);

                            //只有未开启引导时才跑任务流程，避免引导中点击任务列表领取冲突
                            if (!UGuideData.instance.IsGuideIng)
                                TaskAutoProcess.instance.Start(this);
                        });
                    }
                    else
                    {
                        m_taskTarget.ImplementTaskTarget(this);

                        //只有未开启引导时才跑任务流程，避免引导中点击任务列表领取冲突，有些任务存在征途需求，增加判断
                        if (!UGuideData.instance.IsGuideIng || (m_td != null && m_td.m_taskjump.Length > 0))
                        {
                            TaskAutoProcess.instance.Start(this);
                        }

                        MainTaskItem.CancelSelect();
                    }
                }
                else
                {
                    MainTaskItem.CancelSelect();
                }
                break;
            case TaskState.TaskCanComplete:
                TaskNpc.g_data = this;

                // Same routing as TaskCanGet, but it uses the complete path and the end NPC.
                if (m_complete != null)
                {
                    TaskAutoRoute.instance.AutoRoute(m_complete, () =>
                    {
                        TaskNpc.g_data = null;
                        MainTaskItem.CancelSelect();
                    },
                        () =>
                        {
                            MainTaskItem.CancelSelect();

                            NPCBase npcBase = NpcManager.instance.Find(this.endNpc);

                            if (npcBase != null)
                            {
                                NpcManager.instance.CurrentNpc = npcBase;

                                UIManager.instance.CloseAllUI();

                                if (MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag)
                                {
                                    MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
                                    UIEventManager.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, false, null);
                                }

                                // JoinCamp and JoinFaction tasks open the talk panel after a
                                // 0.5-second delay through TimeTaskManager; all other types open
                                // it at once.
                                if (m_taskType == Task_Detail_Type.JoinCamp || m_taskType == Task_Detail_Type.JoinFaction)
                                {
                                    TimeTaskManager.instance.AddTask((f) =>
                                    {
                                        UIManager.instance.OpenUI<UINpcTalk>(PanelShowStyle.Nomal);
                                    }, 0.5f, null);
                                }
                                else
                                {
                                    UIManager.instance.OpenUI<UINpcTalk>(PanelShowStyle.Nomal);
                                }


                            }
                        });
                }
                else
                {
                    MainTaskItem.CancelSelect();
                }

                break;
        }

    }
    /// <summary>
    /// 构建一个任务对象
    /// </summary>
    /// <returns></returns>
    public static Task Build(int taskId)
    {
        // The only way to create a Task, since the constructor is private; an unknown id still
        // returns a Task backed by an empty TaskDef.
        return new Task(taskId);
    }
    /// <summary>
    /// 继续执行
    /// </summary>
    public static void Keep()
    {
        // Does nothing while g_data is null. Each branch clears g_data and startUseFlyshoes only
        // after it acts, so if the NPC is not found, g_data stays set for a later call.
        if (g_data != null)
        {
            switch (g_data.taskState)
            {
                case TaskState.TaskCanGet:

                    NPCBase npcBase = NpcManager.instance.Find(g_data.startNpc);

                    // Needs both the NPC and its m_def. This does the same work as the second
                    // routing callback in Process, without any routing.
                    if (npcBase != null && npcBase.m_def != null)
                    {
                        TaskNpc.g_data = g_data;

                        NpcManager.instance.CurrentNpc = npcBase;

                        UIManager.instance.CloseAllUI();

                        if (MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag)
                        {
                            MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
                            UIEventManager.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, false, null);
                        }

                        UIManager.instance.OpenUI<UINpcTalk>(PanelShowStyle.Nomal);

                        g_data = null;
                        startUseFlyshoes = false;
                    }

                    break;
                case TaskState.TaskGoing:

                    // Pick tasks wait until GetPickNpc(6) returns at least one NPC; the early
                    // return leaves g_data and the flag unchanged.
                    if (g_data.m_taskType == Task_Detail_Type.Pick)
                    {
                        if (NpcManager.instance.GetPickNpc(6).Count == 0)
                        {
                            return;
                        }
                    }

                    TaskAutoProcess.instance.Start(g_data);

                    g_data = null;
                    startUseFlyshoes = false;



                    break;
                case TaskState.TaskCanComplete:

                    // Reuses the npcBase variable declared in the TaskCanGet case, because all
                    // sections of a C# switch share one scope.
                    npcBase = NpcManager.instance.Find(g_data.endNpc);

                    if (npcBase != null && npcBase.m_def != null)
                    {
                        TaskNpc.g_data = g_data;

                        NpcManager.instance.CurrentNpc = npcBase;

                        UIManager.instance.CloseAllUI();

                        if (MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag)
                        {
                            MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
                            UIEventManager.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, false, null);
                        }

                        UIManager.instance.OpenUI<UINpcTalk>(PanelShowStyle.Nomal);

                        g_data = null;
                        startUseFlyshoes = false;
                    }

                    break;
            }
        }
    }
}
