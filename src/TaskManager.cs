/*
 * Keeps the client-side task lists: tasks that cannot be taken yet, tasks that can be taken, tasks
 * in progress, ids of completed tasks, and daily tasks held back by level phase. Server messages
 * fill these lists (Init, ReInit, UpdateLeagueTask, AddCanGetTask), and game events move tasks
 * between them (AcceptTask, ProgressUpdate, CompleteTask, GiveUpTask, CheckByUpgrade and the
 * progress helpers). Each change re-sorts the affected dictionary by rebuilding it, then raises a
 * UITaskBroadcastEvent so the UI can refresh. UI code reads the results through the list getters,
 * ParseTaskList, GetTaskListByNpc and GetNpcState, which also enforce the rule that only one
 * bounty (Offer) task is shown while none is held.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityCommon.EventTools;
using System.Linq;
using CommonEnum;
using ProtoNetWorkMessage;
using UnityCommon.EventToolsEnum;
using UnityCommon.DebugTools;
using Effect;
using SoulFantasy.Platform;
using SoulFantasy.Platform.Share;


public class TaskManager : SingleInstance.SingleInstance<TaskManager>
{
    /// <summary>
    /// Tasks built from server data that fail IsCanGet and are not granted by an item (useItemId ==
    /// 0); they are rechecked on level-up and when a prerequisite completes.
    /// </summary>
    private Dictionary<int, Task>  m_cannotGetDic = null;               
    /// <summary>
    /// Tasks that pass IsCanGet, keyed by taskId; Sort keeps the enumeration order used by the
    /// getters and NPC queries.
    /// </summary>
    private Dictionary<int, Task>  m_canGetDic = null;                  
    /// <summary>
    /// Accepted tasks still in progress or ready to hand in, keyed by taskId.
    /// </summary>
    private Dictionary<int, Task>  m_getDic = null;                     
    /// <summary>
    /// Used as a set of completed task ids; the value is always true and only the keys are read, by
    /// FrontTaskIsComplete and IsCompleteTask.
    /// </summary>
    private Dictionary<int, bool>  m_completeDic = null;                
    /// <summary>
    /// Daily tasks held back by level phase (level / 10), keyed by the phase in which they are
    /// first needed; CheckTaskByUpgrade moves a bucket back into m_cannotGetDic when the player
    /// reaches that phase.
    /// </summary>
    private Dictionary<int, List<Task>> m_phasedDic = null;             

    /// <summary>
    /// Daily faction loop limit from the server; ReInit sets it to 1 and UpdateLeagueTask
    /// overwrites it.
    /// </summary>
    private int m_factionLoopNum;                                       
    private OfferData m_offer = null;

    public TaskManager()
    {
        m_cannotGetDic = new Dictionary<int, Task>();
        m_canGetDic = new Dictionary<int, Task>();
        m_getDic = new Dictionary<int, Task>();
        m_completeDic = new Dictionary<int, bool>();
        m_phasedDic = new Dictionary<int, List<Task>>();

        m_offer = new OfferData();
    }

    #region set get
    /// <summary>
    /// Returns a new list each time, so callers may change it without touching the dictionary.
    /// </summary>
    public List<Task> getList
    {
        get
        {
            List<Task> list = new List<Task>(m_getDic.Values);
            return list;
        }
    }

    /// <summary>
    /// All available non-Offer tasks, plus at most one Offer task, and no Offer at all while one is
    /// already accepted. For example, with available tasks A (Main), B (Offer) and C (Offer) and no
    /// Offer held, the result is A, B; if an Offer is held, it is just A.
    /// </summary>
    public List<Task> getCanList
    {
        get
        {
            bool bFind = false;
            bool bFaction = isGetOffer;
            List<Task> list = new List<Task>(m_canGetDic.Count);
            foreach (var item in m_canGetDic.Values)
            {
                if (item.taskSecondType != Task_Second_Type.Offer)
                {
                    list.Add(item);
                }
                else if (!bFind && !bFaction)
                {
                    list.Add(item);
                    bFind = true;
                }
            }
            return list;
        }
    }

    public List<Task> cannotGetList
    {
        get
        {
            List<Task> list = new List<Task>(m_cannotGetDic.Values);
            return list;
        }
    }

    /// <summary>
    /// Accepted Offer tasks first, then available ones, each in its dictionary's enumeration order.
    /// </summary>
    public List<Task> offer
    {
        get
        {
            List<Task> list = new List<Task>();
            foreach (Task item in m_getDic.Values)
            {
                if (item.taskSecondType == Task_Second_Type.Offer)
                {
                    list.Add(item);
                }
            }

            foreach (Task item in m_canGetDic.Values)
            {
                if (item.taskSecondType == Task_Second_Type.Offer)
                {
                    list.Add(item);
                }
            }

            return list;
        }
    }

    /// <summary>
    /// True as soon as any accepted task is an Offer; several members use it to hide further Offer
    /// tasks.
    /// </summary>
    public bool isGetOffer
    {
        get
        {
            bool bFind = false;
            foreach (Task item in m_getDic.Values)
            {
                if (item.taskSecondType == Task_Second_Type.Offer)
                {
                    bFind = true;
                    break;
                }
            }
            return bFind;
        }
    }

    public int factionLoopNum
    {
        get
        {
            return m_factionLoopNum;
        }
    }

    public OfferData offerData
    {
        get
        {
            return m_offer;
        }
    }

    #endregion


    #region 初始化函数
    /// <summary>
    /// Replaces all state from the full server snapshot; m_completeDic must be filled first because
    /// IsCanGet checks prerequisites against it.
    /// </summary>
    public void Init(gs2c_init_task_list msg)
    {
        #region 已经完成的主线任务，接任务任务里面会判断是否接
        m_completeDic.Clear();
        // Duplicate ids in the message are skipped instead of making Add throw.
        for (int i = 0; i < msg.completed_list.Count; ++i)
        {
            if (!m_completeDic.ContainsKey(msg.completed_list[i]))
                m_completeDic.Add(msg.completed_list[i], true);
        }
        #endregion

        #region 可以领取的任务
        m_canGetDic.Clear();
        m_cannotGetDic.Clear();

        for (int i = 0; i < msg.can_accepted_list.Count; ++i)
        {
            Task task = Task.Build(msg.can_accepted_list[i]);
            // IsCanGet returns false for null, so the else branch checks for null again.
            // Item-granted tasks (useItemId != 0) fail IsCanGet and are then dropped, so they are
            // kept in neither dictionary.
            if (IsCanGet(ref task) && !m_canGetDic.ContainsKey(task.taskId))
            {
                task.taskState = TaskState.TaskCanGet;
                m_canGetDic.Add(task.taskId, task);
            }
            else if (task != null)
            {
                if(task.useItemId == 0 && !m_cannotGetDic.ContainsKey(task.taskId))
                    m_cannotGetDic.Add(task.taskId, task);
            }
        }

        Sort(ref m_canGetDic);
        #endregion

        #region 已领取的任务
        m_getDic.Clear();
        for (int i = 0; i < msg.accepted_list.Count; ++i)
        {
            // The current progress of each accepted task is worked out locally for some types
            // instead of taken from the server count.
            Task task = Task.Build(msg.accepted_list[i].task_data_id);
            if (task != null && !m_getDic.ContainsKey(task.taskId))
            {
                switch (task.taskType)
                {
                    case Task_Detail_Type.Upgrade:
                        task.taskState = TaskState.TaskGoing;
                        task.ProgressUpdate(Helpers.level);
                        break;
                    case Task_Detail_Type.JoinCamp:
                        task.taskState = TaskState.TaskGoing;
                        task.ProgressUpdate(CampManager.instance.m_campID);
                        break;
                    case Task_Detail_Type.JoinFaction:
                        task.taskState = TaskState.TaskGoing;
                        // League membership becomes 1 if the player is in a league and 0 if not.
                        task.ProgressUpdate(GuildInfo.instance.m_leagueId <= 0 ? 0 : 1);
                        break;
                    case Task_Detail_Type.TurnItemIn:
                        task.taskState = TaskState.TaskGoing;
                        TurnItemIn item = task.taskTarget as TurnItemIn;
                        // Progress is the number of the target item now in the bag; a target that
                        // is not a TurnItemIn counts item id 0.
                        task.ProgressUpdate(Helpers.GetPileNumber(item==null ? 0 : item.trunItemInId));
                        break;
                    case Task_Detail_Type.Talk:
                        // Talk tasks have no counter and can be handed in at once.
                        task.taskState = TaskState.TaskCanComplete;
                        break;
                    default:
                        task.taskState = TaskState.TaskGoing;
                        task.ProgressUpdate(msg.accepted_list[i].progress_list.cur_count);
                        break;
                }

                m_getDic.Add(task.taskId, task);
            }
        }

        Sort(ref m_getDic);
        #endregion

        #region 阶段性任务
        m_phasedDic.Clear();
        // Groups levels by tens: level 23 is phase 2, which covers levels 20 to 29.
        int phase = Helpers.level / 10;
        List<Task> list = new List<Task>();
        foreach (var item in m_cannotGetDic.Values)
        {
            if (item.taskMainType == Task_Type.Daily)
            {
                // Finds the first phase from the current one whose ten-level range [i*10, i*10+9]
                // overlaps the task's level range. For example, at level 23 a task needing 35..40
                // first overlaps at i = 3 (30..39) and is parked under 3, while a task needing
                // 15..25 overlaps at i = 2, the current phase, and stays in m_cannotGetDic. A task
                // with maxLevelLimit 0, or whose maximum is below the current phase, runs no loop
                // and also stays.
                for (int i = phase; i * 10 <= item.maxLevelLimit; ++i)
                {
                    int min = i * 10;
                    int max = i * 10 + 10 - 1;
                    if ((item.minLevelLimit >= min && item.minLevelLimit <= max) || (item.maxLevelLimit >= min && item.maxLevelLimit <= max) || (item.minLevelLimit < min && item.maxLevelLimit > max))
                    {
                        if (i == phase)
                            break;

                        if (!m_phasedDic.ContainsKey(i))
                            m_phasedDic.Add(i, new List<Task>());
                        m_phasedDic[i].Add(item);
                        list.Add(item);
                        break;
                    }
                }
            }
        }

        // Parked tasks are removed after the loop because a dictionary cannot be changed while it
        // is being enumerated.
        for (int i = 0; i < list.Count; ++i)
        {
            m_cannotGetDic.Remove(list[i].taskId);
        }
        #endregion

        #region other
        m_offer.tipsStar = msg.lucky_count;
        m_factionLoopNum = msg.league_task_daily_limit;
        m_offer.surplusTaskNumber = msg.bounty_task_daily_limit;
        #endregion
    }

    /// <summary>
    /// Rebuilds the available, blocked and phased lists like Init, but keeps accepted non-Offer
    /// tasks and their progress, because m_getDic is not cleared here.
    /// </summary>
    public void ReInit(gs2c_reset_task_list msg)
    {
        #region 清理掉所有悬赏(除非是重置，否则已经存在的悬赏不会被刷新掉)
        // Runs without notice; this method raises its own TaskListChange below.
        ClearAllOfferTask();
        #endregion

        #region 已经完成的主线任务，接任务任务里面会判断是否接
        m_completeDic.Clear();
        for (int i = 0; i < msg.completed_list.Count; ++i)
        {
            if (!m_completeDic.ContainsKey(msg.completed_list[i]))
                m_completeDic.Add(msg.completed_list[i], true);
        }
        #endregion

        #region 可以领取的任务:有的是重置的，有的是新增的
        m_canGetDic.Clear();
        m_cannotGetDic.Clear();

        for (int i = 0; i < msg.can_accepted_list.Count; ++i)
        {
            Task task = Task.Build(msg.can_accepted_list[i]);
            if (IsCanGet(ref task) && !m_canGetDic.ContainsKey(task.taskId))
            {
                task.taskState = TaskState.TaskCanGet;
                m_canGetDic.Add(task.taskId, task);
            }
            else if(task != null)
            {
                if (task.useItemId == 0 && !m_cannotGetDic.ContainsKey(task.taskId))
                    m_cannotGetDic.Add(task.taskId, task);
            }
        }

        Sort(ref m_canGetDic);
        #endregion

        #region 阶段性任务
        m_phasedDic.Clear();
        int phase = Helpers.level / 10;
        List<Task> list = new List<Task>();
        foreach (var item in m_cannotGetDic.Values)
        {
            if (item.taskMainType == Task_Type.Daily)
            {
                for (int i = phase; i * 10 <= item.maxLevelLimit; ++i)
                {
                    int min = i * 10;
                    int max = i * 10 + 10 - 1;
                    if ((item.minLevelLimit >= min && item.minLevelLimit <= max) || (item.maxLevelLimit >= min && item.maxLevelLimit <= max) || (item.minLevelLimit < min && item.maxLevelLimit > max))
                    {
                        if (i == phase)
                            break;

                        if (!m_phasedDic.ContainsKey(i))
                            m_phasedDic.Add(i, new List<Task>());
                        m_phasedDic[i].Add(item);
                        list.Add(item);
                        break;
                    }
                }
            }
        }

        for (int i = 0; i < list.Count; ++i)
        {
            m_cannotGetDic.Remove(list[i].taskId);
        }
        #endregion

        #region 通知界面刷新
        // Raised before tipsStar is updated, so listeners that read offerData at once see the old
        // star count.
        UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.TaskListChange);
        #endregion

        #region other
        m_offer.tipsStar = msg.lucky_count;
        //这个三个数据不会重置，也不会通知服务器
        UIOfferTask offerUI = UIManager.instance.GetUI<UIOfferTask>();
        // The Offer refresh is sent only while that window is shown in the hierarchy.
        if (offerUI != null && offerUI.gameObject.activeInHierarchy)
        {
            UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.Offer_Refresh);
        }
        m_factionLoopNum = 1;
        #endregion
    }
    #endregion

    #region 任务解析接口
    /// <summary>
    /// 获取列表任务:
    /// 传进来的集合里面已经包含了最大阶段和最小阶段的任务
    /// </summary>
    /// <param name="state">任务状态</param>
    public void ParseTaskList(TaskState state, ref List<Task> main, ref List<Task> feeder, ref List<Task> daily)
    {
        // Only TaskCanGet and TaskGoing map to a source; any other state leaves dic null and
        // nothing is added.
        Dictionary<int, Task> dic = null;
        switch (state)
        {
            case TaskState.TaskCanGet:
                dic = m_canGetDic;
                break;
            case TaskState.TaskGoing:
                dic = m_getDic;
                break;
        }
        bool bFind = false;
        bool bFaction = isGetOffer;
        // Entries are appended to the caller's lists, which are not cleared first. Tasks whose
        // main type is not Main, Feeder or Daily are skipped.
        if (dic != null && main != null && feeder != null && daily != null)
        {
            foreach (var item in dic.Values)
            {
                switch (item.taskMainType)
                {
                    case Task_Type.Main:
                        main.Add(item);
                        break;
                    case Task_Type.Feeder:
                        feeder.Add(item);
                        break;
                    case Task_Type.Daily:
                        if (item.taskSecondType != Task_Second_Type.Offer)
                        {
                            daily.Add(item);
                        }
                        else
                        {
                            // Every accepted Offer is listed, but among available ones only the
                            // first is, and none when an Offer is already held, which matches
                            // getCanList.
                            if (state == TaskState.TaskGoing)
                            {
                                daily.Add(item);
                            }
                            else
                            {
                                if (!bFind && !bFaction)
                                {
                                    daily.Add(item);
                                    bFind = true;
                                }
                            }
                        }
                        break;
                }
            }
            return;
        }
    }
    #endregion

    #region 可接、可提交
    /// <summary>
    /// Returns the tasks this NPC can take in (only those ready to complete), followed by the tasks
    /// it hands out. Unlike getCanList, no Offer filtering is done here.
    /// </summary>
    public List<Task> GetTaskListByNpc(int npcId)
    {
        List<Task> list = new List<Task>();
        foreach (var item in m_getDic.Values)
        {
            if (item.endNpc == npcId && item.taskState == TaskState.TaskCanComplete)
            {
                list.Add(item);
            }
        }

        foreach (var item in m_canGetDic.Values)
        {
            if (item.startNpc == npcId)
            {
                list.Add(item);
            }
        }

        return list;
    }
    #endregion

    /// <summary>
    /// Adds server-pushed ids without checking IsCanGet; ids already present are skipped.
    /// TaskListChange is raised whenever the input is non-empty, even if every id was already
    /// there.
    /// </summary>
    public void AddCanGetTask(List<int> list)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            if (!m_canGetDic.ContainsKey(list[i]))
            {
                var task = Task.Build(list[i]);
                m_canGetDic.Add(task.taskId, task);
                task.SetTaskState(CommonEnum.TaskState.TaskCanGet);
            }
        }
        Sort(ref m_canGetDic);

        if (list.Count > 0)
        {
            UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.TaskListChange);
        }
    }

    /// <summary>
    /// 更新联盟日常，会重新通知全部任务刷新
    /// </summary>
    /// <param name="msg"></param>
    public void UpdateLeagueTask(gs2c_refresh_league_task msg)
    {
        // The new task id must not already be available, because Dictionary.Add throws on a
        // duplicate key.
        if (m_canGetDic.ContainsKey(msg.cancel_id))
        {
            m_canGetDic.Remove(msg.cancel_id);
        }
        m_factionLoopNum = msg.daily_limit;
        Task task = Task.Build(msg.task_id);
        m_canGetDic.Add(task.taskId, task);
        task.SetTaskState(CommonEnum.TaskState.TaskCanGet);
        Sort(ref m_canGetDic);
        UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.TaskListChange);
    }

    public void AcceptTask(int taskId)
    {
        // A task not listed as available, such as one granted by an item, is built fresh from its
        // id.
        Task task = m_canGetDic.ContainsKey(taskId) ? m_canGetDic[taskId] : Task.Build(taskId);
        if (task != null)
        {
            // Item-granted tasks are removed from the available list only when useItemId is 0.
            if (task.useItemId == 0)
            {
                m_canGetDic.Remove(task.taskId);
            }

            // If the task is already in progress, an error is logged, but the list change is still
            // raised.
            if (!m_getDic.ContainsKey(task.taskId))
            {
                m_getDic.Add(task.taskId, task);
                task.Accept();
                Sort(ref m_getDic);
            }
            else
                DebugHelper.LogError(DebugTypeEnum.COMMON, string.Format("任务id={0}({1})已经在进行中，不能重复领取", task.taskId, task.taskName));

            UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.TaskListChange);
            // Non-Main tasks also raise AllowGetOrComplete.
            if (task.taskMainType != Task_Type.Main)
                UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.AllowGetOrComplete);
        }
    }

    /// <summary>
    /// 任务进度更新接口
    /// </summary>
    public void ProgressUpdate(int taskId,int progress)
    {
        //从进行中的任务里面查找
        Task task = m_getDic.ContainsKey(taskId) ? m_getDic[taskId] : null;
        // Only in-progress tasks take updates; an unknown id is ignored.
        if (task != null)
        {
            bool befor = task.isComplete;   //之前的状态
            task.ProgressUpdate(progress);  //更新状态
            UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.TargetNumberChange, task);  //因为进度条走会，通知进度条刷新，但是进度条刷新不影响任务列表的排序
            
            //任务进度由false变成true，会影响任务的显示顺序，重新排序任务列表
            if (befor != task.isComplete)
            {
                Sort(ref m_getDic);
                UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.TaskListChange);
            }

            //任务完成提示特效播放
            if (task.isComplete)
            {
                bool isPlay = true; //例外判断
                // For JoinFaction, TurnItemIn and EquipmentKit tasks that were already complete, a
                // repeated update plays nothing. Every other type plays the effect and sound again
                // on each update while it stays complete.
                if (befor)
                {
                    switch (task.taskType)
                    {
                        case Task_Detail_Type.JoinFaction:
                        case Task_Detail_Type.TurnItemIn:
                        case Task_Detail_Type.EquipmentKit:
                            isPlay = false; //任务
                            break;
                    }
                }

                if (isPlay)
                {
                    ParticleSystemBase prsb = EffectManager.instance.Play<ParticleSystemBase>("ui_wanchengrenwu", 1f);    //除了系统任务排除掉的，其余任务提交完成都会播放特效
                    if (prsb != null)
                        prsb.AutoRemoveActive();
                    AudioPlayHelper.PlaySFX(4006);
                }
            }
        }
    }

    /// <summary>
    /// 任务完成接口
    /// </summary>
    public void CompleteTask(int taskId)
    {
        // Ignores ids that are not in progress.
        Task task = m_getDic.ContainsKey(taskId) ? m_getDic[taskId] : null;
        if(task != null)
        {
            task.Completed();
            m_getDic.Remove(task.taskId);

            // The completion is recorded before the follow-up tasks are checked, so
            // FrontTaskIsComplete can see it as their prerequisite.
            if (task.useItemId == 0 && !m_completeDic.ContainsKey(task.taskId))
                m_completeDic.Add(task.taskId, true);

            List<int> nextList = task.nextTaskId;
            for (int i = 0; i < nextList.Count; ++i)
            {
                // A follow-up already known as blocked is reused; otherwise it is built from its
                // id.
                Task temp = m_cannotGetDic.ContainsKey(nextList[i]) ? m_cannotGetDic[nextList[i]] : Task.Build(nextList[i]);
                if (IsCanGet(ref temp))
                {
                    m_cannotGetDic.Remove(temp.taskId);

                    if (!m_canGetDic.ContainsKey(temp.taskId))
                    {
                        m_canGetDic.Add(temp.taskId, temp);
                        Sort(ref m_canGetDic);
                    }

                    // After a Main task, the next acceptable task is requested from the server at
                    // once, using the current NPC's ids, so CurrentNpc must be set when a Main
                    // task completes.
                    if (task.taskMainType == Task_Type.Main)
                    {
                        TaskMsg.instance.SendAcceptTaskMsg(temp, NpcManager.instance.CurrentNpc.m_info.m_ID, NpcManager.instance.CurrentNpc.m_info.m_configID);

                        //如果是主线，通知监测听任务可以接了
                        UITaskBroadcastEvent.instance.OnEvent<Task>(TaskBroadcast.MainReceivePhoney,temp);
                    }
                }
                else
                {
                    // A follow-up that is still blocked is kept so level-ups can unlock it later.
                    if (!m_cannotGetDic.ContainsKey(temp.taskId))
                    {
                        m_cannotGetDic.Add(temp.taskId, temp);
                    }
                }
            }
            UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.TaskListChange);
            if (task.taskMainType != Task_Type.Main)
                UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.AllowGetOrComplete);

            #region 任务之后弹出沙漏试炼界面
            // The SandStatePush event is raised only while Helpers.instance.SandState is false.
            if (!Helpers.instance.SandState)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.SandStatePush);
            }
            #endregion
        }
    }

    /// <summary>
    /// Removes the task from progress. FactionLoop and Offer tasks are then discarded; any other
    /// task goes back to the available list if it still passes IsCanGet.
    /// </summary>
    public void GiveUpTask(int taskId)
    {
        Task task = m_getDic.ContainsKey(taskId) ? m_getDic[taskId] : null;
        if (task != null)
        {
            task.GiveUp();
            m_getDic.Remove(task.taskId);

            switch (task.taskSecondType)
            {
                case Task_Second_Type.FactionLoop://联盟任务只是为了监测变量，放弃了任务之后一切正常
                    break;
                case Task_Second_Type.Offer:
                    break;
                default:
                    if (task.useItemId == 0 && !m_canGetDic.ContainsKey(task.taskId) && IsCanGet(ref task))
                    {
                        m_canGetDic.Add(task.taskId, task);
                        Sort(ref m_canGetDic);
                    }
                    break;
            }
        }
    }

    #region HelpFunction
    public bool IsCompleteTask(int id)
    {
        return m_completeDic.ContainsKey(id);
    }

    /// <summary>
    /// Updates Upgrade-task progress first, then re-evaluates availability at the new level, and
    /// logs the blocked count and the time taken.
    /// </summary>
    public void CheckByUpgrade(int level)
    {
        float f = Time.realtimeSinceStartup;
        #region 升级任务检测
        UpgradeProgressUpdate(level);
        #endregion

        #region 检测不可领取的任务
        CheckTaskByUpgrade(level);
        #endregion
        DebugHelper.Log(DebugTypeEnum.COMMON, "任务升级: " + m_cannotGetDic.Count + "    " + (Time.realtimeSinceStartup - f));
    }

    /// <summary>
    /// 升级对可接任务的判断
    /// </summary>
    /// <param name="level"></param>
    private void CheckTaskByUpgrade(int level)
    {
        bool bStateChanged = false; //任务状态改变

        #region 和不可领取的任务比较，纪录满足条件的任务ID
        //拉取新的阶段性任务
        List<Task> temp = new List<Task>();
        // Only the bucket for exactly level / 10 is pulled back into the blocked list.
        int phase = level / 10;
        if (m_phasedDic.ContainsKey(phase))
        {
            // temp now aliases the parked list. Clearing it below is harmless, because the bucket
            // has already been removed from m_phasedDic.
            temp = m_phasedDic[phase];
            for (int i=0;i<temp.Count;++i)
            {
                if (!m_cannotGetDic.ContainsKey(temp[i].taskId))
                    m_cannotGetDic.Add(temp[i].taskId, temp[i]);
            }
            m_phasedDic.Remove(phase);
        }

        temp.Clear();
        foreach (var item in m_cannotGetDic.Values)
        {
            Task task = item;
            if (IsCanGet(ref task))
            {
                temp.Add(item);
            }
        }

        // The move is done after enumeration, since the dictionary cannot change while it is being
        // enumerated. Tasks are added without a Sort.
        for (int i = 0; i < temp.Count; ++i)
        {
            //任务可以接，会从不可接中移除，并且添加到可接中
            m_cannotGetDic.Remove(temp[i].taskId);
            if (!m_canGetDic.ContainsKey(temp[i].taskId))
            {
                m_canGetDic.Add(temp[i].taskId, temp[i]);
                bStateChanged = true;
            }
        }
        #endregion

        #region 和可接任务的比较，过滤掉超过等级的任务
        temp.Clear();
        foreach (var item in m_canGetDic.Values)
        {
            if (item != null)
            {
                // Drops available tasks whose cap the new level exceeds, for example maxLevelLimit
                // 30 at level 31. Item-granted tasks, Offers and tasks with no cap (0) are kept.
                // Dropped tasks do not go to the blocked list, so they are gone until the next
                // Init or ReInit.
                if (item.useItemId == 0 && item.taskSecondType != Task_Second_Type.Offer && item.maxLevelLimit != 0 && level > item.maxLevelLimit)
                {
                    item.SetTaskState(TaskState.TaskCannotGet);
                    temp.Add(item);
                }
            }
        }

        for (int i = 0; i < temp.Count; ++i)
        {
            m_canGetDic.Remove(temp[i].taskId);
            bStateChanged = true;
        }

        #endregion

        //通知刷新
        if (bStateChanged)
        {
            UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.TaskListChange);
        }
    }

    //升级进度处理
    private void UpgradeProgressUpdate(int level)
    {
        // The helpers iterate a copy because ProgressUpdate may call Sort, which clears and
        // refills m_getDic.
        List<Task> temp = new List<Task>(m_getDic.Values);
        foreach (Task item in temp)
        {
            if (item.taskType == Task_Detail_Type.Upgrade)
            {
                ProgressUpdate(item.taskId, level);
            }
        }
    }

    public void CampProgressUpdate(int campId)
    {
        List<Task> temp = new List<Task>(m_getDic.Values);
        foreach (Task item in temp)
        {
            if (item.taskType == Task_Detail_Type.JoinCamp)
            {
                ProgressUpdate(item.taskId, campId);
            }
        }
    }

    /// <summary>
    /// 联盟
    /// </summary>
    /// <param name="factionId">联盟ID</param>
    public void FactionProgressUpdate(int factionId)
    {
        List<Task> temp = new List<Task>(m_getDic.Values);
        foreach (Task item in temp)
        {
            if (item.taskType == Task_Detail_Type.JoinFaction)
            {
                ProgressUpdate(item.taskId, factionId);
            }
        }
    }

    /// <summary>
    /// The progress passed on is the count from turn.Number() plus the change in number, for a
    /// TurnItemIn task whose target is this item.
    /// </summary>
    public void BagItemChange(int itemId, int number)
    {
        List<Task> temp = new List<Task>(m_getDic.Values);
        foreach (Task item in temp)
        {
            if (item.taskType == Task_Detail_Type.TurnItemIn)
            {
                TurnItemIn turn = item.taskTarget as TurnItemIn;
                if (turn.trunItemInId == itemId)
                {
                    ProgressUpdate(item.taskId, turn.Number() + number);
                }
            }
        }
    }

    //打开礼包获得任务
    public void UseItemGetTask(Item item)
    {
        // The item's m_param1 is used as the task id. Only tasks that are item-granted (useItemId
        // > 0) send an accept request, with NPC ids of zero.
        Task task = Task.Build(item.info.m_param1);
        if (task != null && task.useItemId > 0)
        {
            TaskMsg.instance.SendAcceptTaskMsg(task, 0L,0);
        }
    }

    /// <summary>
    /// Returns the first unfinished Pick task in progress whose target object list contains id, or
    /// null.
    /// </summary>
    public Task IsExistYetTaskWithPick(int id)
    {
        foreach (Task item in m_getDic.Values)
        {
            if (item.taskType == CommonEnum.Task_Detail_Type.Pick)
            {
                var p = item.taskTarget as Pick;
                if (p != null)
                {
                    if (!item.isComplete && p.ojectId.Contains(id))
                    {
                        return item;
                    }
                }
            }
        }

        return null;
    }

    //判断任务是否可接
    private bool IsCanGet(ref Task task)
    {
        // A task can be taken if it is not item-granted, its camp is 0 or the player's camp, the
        // player's level is within range (maxLevelLimit 0 means no cap; for example, min 10 and
        // max 0 allow level 12), and a prerequisite is met. On success, the task's state is set to
        // TaskCanGet as a side effect.
        if (task != null && task.useItemId == 0)
        {
            if (task.def.m_camp == 0 || task.def.m_camp == CampManager.instance.m_campID)
            {
                int level = Helpers.level;
                if (level >= task.minLevelLimit && (task.maxLevelLimit == 0 || level <= task.maxLevelLimit))
                {
                    if (FrontTaskIsComplete(ref task))
                    {
                        task.SetTaskState(TaskState.TaskCanGet);
                        return true;
                    }
                }
                else
                {
                    DebugHelper.LogWarning(DebugTypeEnum.COMMON, string.Format("任务id={0},当前等级:{1}", task.taskId, level));
                }
            }
        }
        return false;
    }

    //判断前置任务是否完成
    private bool FrontTaskIsComplete(ref Task task)
    {
        if (task == null)
        {
            return false;
        }

        // A task with no prerequisites is open. Otherwise, completing any one listed prerequisite
        // is enough, not all of them.
        if (task.lastTaskId.Count == 0)
        {
            return true;
        }

        for (int i = 0; i < task.lastTaskId.Count; ++i)
        {
            if (m_completeDic.ContainsKey(task.lastTaskId[i]))
            {
                return true;
            }
        }
        return false;
    }

    //获取NPC状态
    public CommonEnum.NPC_State_Type GetNpcState(int npcId)
    {
        // A task ready to hand in takes priority over one to hand out. Within each group, the
        // first match in enumeration order decides whether the marker is Daily or Major, and Null
        // means the NPC has neither.
        bool bFaction = isGetOffer;
        #region 可以提交的任务
        foreach (var item in m_getDic.Values)
        {
            if (item.endNpc == npcId)
            {
                if (item.taskState == TaskState.TaskCanComplete)
                {
                    switch (item.taskMainType)
                    {
                        case CommonEnum.Task_Type.Daily:
                            return CommonEnum.NPC_State_Type.Daily_CanComplete;
                        default:
                            return CommonEnum.NPC_State_Type.Major_CanComplete;
                    }
                }
            }
        }
        #endregion

        #region 发布任务或者领取
        foreach (var item in m_canGetDic.Values)
        {
            if (item.startNpc == npcId)
            {
                if (item.taskState == TaskState.TaskCanGet)
                {
                    // While an Offer is held, available Offers do not light up their NPC.
                    if (bFaction)
                    {
                        if (item.taskSecondType == Task_Second_Type.Offer)
                        {
                            continue;
                        }
                    }
                    switch (item.taskMainType)
                    {
                        case CommonEnum.Task_Type.Daily:
                            return CommonEnum.NPC_State_Type.Daily_CanGet;
                        default:
                            return CommonEnum.NPC_State_Type.Major_CanGet;
                    }
                }
            }
        }
        #endregion

        return CommonEnum.NPC_State_Type.Null;
    }

    //放弃所有的悬赏
    public void ClearAllOfferTask(bool bNotice = false)
    {
        bool isRefresh = false;
        List<Task> tempList = new List<Task>();
        //可领取中的悬赏
        foreach (Task item in m_canGetDic.Values)
        {
            if (item.taskSecondType == Task_Second_Type.Offer)
            {
                tempList.Add(item);
            }
        }

        for (int i = 0; i < tempList.Count; ++i)
        {
            tempList[i].SetTaskState(TaskState.TaskCannotGet);
            m_canGetDic.Remove(tempList[i].taskId);
        }

        // Works out to isRefresh || tempList.Count > 0.
        isRefresh = !isRefresh ? tempList.Count > 0 : isRefresh;

        tempList.Clear();
        foreach (Task item in m_getDic.Values)
        {
            if (item.taskSecondType == Task_Second_Type.Offer)
            {
                tempList.Add(item);
            }
        }

        for (int i = 0; i < tempList.Count; ++i)
        {
            tempList[i].SetTaskState(TaskState.TaskCannotGet);
            m_getDic.Remove(tempList[i].taskId);
        }

        isRefresh = !isRefresh ? tempList.Count > 0 : isRefresh;
        if (bNotice)
        {
            if (isRefresh)
            {
                UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.TaskListChange);
            }
        }
    }
    #endregion

    /// <summary>
    /// Resets Task's static data before the singleton is destroyed.
    /// </summary>
    public void OnDestroy()
    {
        Task.g_data = null;
        Task.startUseFlyshoes = false;
        Destroy();
    }

    /// <summary>
    /// Sorts the tasks with Comparison, then clears and refills the dictionary in that order, so
    /// later enumeration of Values follows it.
    /// </summary>
    private void Sort(ref Dictionary<int, Task> dic)
    {
        List<Task> tempList = new List<Task>(dic.Count);
        foreach (Task item in dic.Values)
        {
            tempList.Add(item);
        }

        tempList.Sort(Comparison);

        dic.Clear();
        foreach (Task item in tempList)
        {
            dic.Add(item.taskId, item);
        }
    }

    //主支线 > 联盟 > 悬赏
    private static int Comparison(Task t0, Task t1)
    {
        // A task ready to hand in comes before one that is not. After that, tasks are ordered by
        // the taskMainType enum value, then by ascending taskId; for example, two Main tasks with
        // ids 5 and 3 give 1, which puts 3 first.
        if (t0.taskState==CommonEnum.TaskState.TaskCanComplete&&t1.taskState!= CommonEnum.TaskState.TaskCanComplete)
        {
            return -1;
        }else if (t1.taskState == CommonEnum.TaskState.TaskCanComplete && t0.taskState != CommonEnum.TaskState.TaskCanComplete)
        {
            return 1;
        }
        else
        {
            if (t0.taskMainType != t1.taskMainType)
                return t0.taskMainType.CompareTo(t1.taskMainType);
            else
            {
                if (t0.taskId != t1.taskId)
                    return t0.taskId.CompareTo(t1.taskId);
                return 0;
            }
        }
    }
}
