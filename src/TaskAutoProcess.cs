/*
 * Drives one task automatically: Start picks a task and creates a Timer built with 0.05 and
 * float.MaxValue that calls AutoProcess. Each tick checks the task state: while the task is in
 * progress and auto-movement is idle, ImplementTarget runs once and, by the task's detail type,
 * opens a UI panel, starts auto-fight or auto-pick, or broadcasts a jump event. When the task can
 * be completed it calls Process and stops, and any other state stops it. Stop clears the task,
 * destroys the timer and halts AutoPick.
 */
using CommonEnum;
using RoleAutoAction;
using SingleInstance;
using UnityEngine;
using UnityCommon;

public class TaskAutoProcess : SingleInstance<TaskAutoProcess>
{
    private Task m_task;

    private Timer m_timer;

    /// <summary>
    /// Gate for AutoProcess and Stop; set when either Start overload creates a timer and cleared
    /// only by Stop.
    /// </summary>
    private bool m_enabled = false;

    /// <summary>
    /// Makes ImplementTarget run once per started task: set on the first eligible tick and cleared
    /// again when Start picks a task.
    /// </summary>
    private bool m_processTarget = false;

    public Task taskTarget
    {
        get { return m_task; }
    }

    public bool enabledTask
    {
        get { return m_enabled; }
    }

    /// <summary>
    /// Destroys any running timer first so two timers never drive AutoProcess at once; a null task
    /// only destroys the old timer, and m_enabled keeps its previous value.
    /// </summary>
    public void Start(Task task)
    {
        m_task = task;

        if (m_timer != null)
        {
            m_timer.Destroy();
        }

        if (m_task != null)
        {
            m_enabled = true;
            m_timer = new Timer(0.05f, float.MaxValue, AutoProcess);
        }

        m_processTarget = false;
    }

    public void Start()
    {
        if (m_timer != null)
        {
            m_timer.Destroy();
        }

        // Takes the first entry of TaskManager's list and automates it only when it is a main
        // task; with an empty list the old timer is destroyed and nothing else changes.
        if (TaskManager.instance.getList.Count > 0)
        {
            m_task = TaskManager.instance.getList[0];

            if (m_task != null && m_task.taskMainType == CommonEnum.Task_Type.Main)
            {
                m_enabled = true;
                m_timer = new Timer(0.05f, float.MaxValue, AutoProcess);
            }

            m_processTarget = false;
        }
    }

    /// <summary>
    /// Called on each timer tick; does nothing once Stop has cleared m_enabled and the task.
    /// </summary>
    void AutoProcess()
    {
        if (m_enabled && m_task != null)
        {
            switch (m_task.taskState)
            {
                case TaskState.TaskGoing:
                    // Waits while AutoRealize reports auto-movement; m_processTarget then makes
                    // the target action fire only once for this task.
                    if (!m_processTarget && !AutoRealize.instance.AutoMoveState)
                    {
                        m_processTarget = true;
                        ImplementTarget();
                    }
                    break;
                case TaskState.TaskCanComplete:
                    // Process is called before Stop because Stop sets m_task to null.
                    m_task.Process();
                    Stop();
                    break;
                default:
                    Stop();
                    break;
            }
        }
    }

    /// <summary>
    /// Maps the task's detail type to one action; most UI cases act only when no guide is running
    /// and close all open UI before opening their panel.
    /// </summary>
    void ImplementTarget()
    {
        if (m_task != null)
        {

            switch (m_task.taskType)
            {
                case CommonEnum.Task_Detail_Type.JoinCamp:
                    // Acts only when the camp id is 0; the camp panel opens from the callback sent
                    // with the BottomBtns event rather than directly.
                    if (!UGuideData.instance.IsGuideIng && CampManager.instance.m_campID == 0)
                    {
                        UIManager.instance.CloseAllUI();
                        UIEventManager.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, true, (() =>
                        {
                            UIManager.instance.OpenUI<UISeleteCamp>(PanelShowStyle.CenterScaleBigNomal);
                        }));
                    }
                    break;
                case CommonEnum.Task_Detail_Type.LearnVoluntarySkill:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        UIManager.instance.OpenUI<UISkill>(PanelShowStyle.CenterScaleBigNomal).SetType(SkillType.Actively);
                    }
                    break;
                case CommonEnum.Task_Detail_Type.StrengthenEquipment:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        UIManager.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal)
                            .ShowThisPanel((int)UIForgePanelType.Reinforce);
                    }
                    break;
                case CommonEnum.Task_Detail_Type.RefineEquipment:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        UIManager.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal)
                            .ShowThisPanel((int)UIForgePanelType.Refine);
                    }
                    break;
                case CommonEnum.Task_Detail_Type.Arena:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        UIManager.instance.OpenUI<UIArena>(PanelShowStyle.Nomal);
                    }
                    break;
                case CommonEnum.Task_Detail_Type.SyntheticGem:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        UIManager.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal)
                            .ShowThisPanel((int)UIForgePanelType.SyntheticGem);
                    }
                    break;
                case CommonEnum.Task_Detail_Type.MosaicGem:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        UIManager.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal)
                            .ShowThisPanel((int)UIForgePanelType.EmbedGem);
                    }
                    break;
                case CommonEnum.Task_Detail_Type.LearnPassiveSkill:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        UIManager.instance.OpenUI<UISkill>(PanelShowStyle.CenterScaleBigNomal).SetType(SkillType.Passivity);
                    }
                    break;
                case CommonEnum.Task_Detail_Type.TrainingWing:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        UIManager.instance.OpenUI<UIWing>(PanelShowStyle.CenterScaleBigNomal);
                    }
                    break;
                case CommonEnum.Task_Detail_Type.ExpCopy:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        UIManager.instance.OpenUI<UICopy>(PanelShowStyle.Nomal).SetCommand("3");
                    }
                    break;
                case CommonEnum.Task_Detail_Type.Dreamland:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        ActivityManager.instance.SkipToDailyActivity(ActivityManager.instance.GetActivity(Activity_Type.Dreamland));
                    }
                    break;
                case CommonEnum.Task_Detail_Type.JoinFaction:
                    // Like the camp case, this acts only when GuildInfo has league id 0, and the
                    // guild panel opens from the BottomBtns callback.
                    if (!UGuideData.instance.IsGuideIng &&
                        GuildInfo.instance.m_leagueId == 0)
                    {
                        UIManager.instance.CloseAllUI();
                        UIEventManager.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, true, (() =>
                        {
                            UIManager.instance.OpenUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal);
                        }));
                    }
                    break;
                case CommonEnum.Task_Detail_Type.ClimbTheTower:
                    if (!UGuideData.instance.IsGuideIng)
                    {
                        UIManager.instance.CloseAllUI();
                        UIManager.instance.OpenUI<UIEndlessPurgatory>(PanelShowStyle.Nomal);
                    }
                    break;
                case CommonEnum.Task_Detail_Type.Collection:
                case CommonEnum.Task_Detail_Type.Kill:
                    // Collection and Kill both start auto-fight; TaskAutoRoute makes the same call
                    // with false when auto-fight is already on.
                    AutoRealize.instance.BeginAutoFight(true, 15f);
                    break;
                case CommonEnum.Task_Detail_Type.Pick:
                    // AutoPick is started here and stopped again in Stop.
                    AutoPick.instance.Start();
                    break;
                case CommonEnum.Task_Detail_Type.Upgrade:
                case CommonEnum.Task_Detail_Type.ScenarioCopy:
                case CommonEnum.Task_Detail_Type.EquipmentKit:
                    // These types open no panel; they broadcast JumpTaskRefresh with the task
                    // definition's m_taskjump value.
                    UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.JumpTaskRefresh, m_task.def.m_taskjump);
                    break;
                // Unlisted types do nothing, and since m_processTarget is already set they are not
                // retried on later ticks.
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Does nothing unless enabled, so repeat calls from AutoProcess or elsewhere have no effect;
    /// otherwise it clears the task, destroys the timer and stops AutoPick.
    /// </summary>
    public void Stop()
    {
        if (m_enabled)
        {
            m_enabled = false;
            m_task = null;

            if (m_timer != null)
            {
                m_timer.Destroy();
            }

            AutoPick.instance.Stop();
        }
    }
}
