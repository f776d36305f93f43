/*
 * Base class for task goals. Each subclass parses its own config and keeps its own counters,
 * setting m_isComplete when the goal is met, and the static Build picks the subclass from the
 * detail type. Task reads isComplete after calling ProgressUpdate. The base versions of the
 * virtual members do nothing or return 0.
 */
using System;
using UnityEngine;

public abstract class TaskTarget
{
    protected bool  m_isComplete = false;
    public abstract string Target();
    /// <summary>
    /// The split config is not read here; each subclass parses it itself, and completion starts out
    /// false.
    /// </summary>
    public TaskTarget(string[] s)
    {
        m_isComplete = false;
    }
    public bool isComplete
    {
        get 
        {
            return m_isComplete;
        }
    }
    public virtual  void Reset()
    {

    }
    /// <summary>
    /// Takes a caller-supplied progress value; the base ignores it, so a target without an override
    /// never completes through this call.
    /// </summary>
    public virtual void ProgressUpdate(int progress)
    {
    }
    /// <summary>
    /// The parameterless form lets a target read its own current progress; Task.Accept calls it
    /// once.
    /// </summary>
    public virtual void ProgressUpdate()
    {
    }
    public virtual void ImplementTaskTarget(Task task)
    {
    }
    /// <summary>
    /// In the subclasses here, Count is the required amount and Number the current amount; both are
    /// 0 in the base.
    /// </summary>
    public virtual int Count()
    {
        return 0;
    }
    public virtual int Number()
    {
        return 0;
    }
    public static void Build(CommonEnum.Task_Detail_Type targetType, string s, ref TaskTarget taskTarget)
    {
        // The config is split on ',' before the type is checked, and every subclass receives the
        // whole array, including field 0.
        string[] data = s.Split(new char[] { ',' });
        // A detail type with no case leaves taskTarget as it was passed in, which is null when
        // called from the Task constructor.
        switch (targetType)
        {
            case CommonEnum.Task_Detail_Type.Talk:
                taskTarget = new TalkTarget(data);
                break;
            case CommonEnum.Task_Detail_Type.Kill:
                taskTarget = new KillMonster(data);
                break;
            case CommonEnum.Task_Detail_Type.Collection:
                taskTarget = new Collection(data);
                break;
            case CommonEnum.Task_Detail_Type.Pick:
                taskTarget = new Pick(data);
                break;
            // Guide tasks reuse the Collection target.
            case CommonEnum.Task_Detail_Type.Guide:
                taskTarget = new Collection(data);
                break;
            case CommonEnum.Task_Detail_Type.Upgrade:
                taskTarget = new Upgrade(data);
                break;
            case CommonEnum.Task_Detail_Type.JoinCamp:
                taskTarget = new CampTarget(data);
                break;
            case CommonEnum.Task_Detail_Type.LearnVoluntarySkill:
                taskTarget = new LearnVoluntarySkill(data);
                break;
            case CommonEnum.Task_Detail_Type.StrengthenEquipment:
                taskTarget = new StrengthenEquipment(data);
                break;
            case CommonEnum.Task_Detail_Type.ScenarioCopy:
                taskTarget = new ScenarioCopy(data);
                break;
            case CommonEnum.Task_Detail_Type.RefineEquipment:
                taskTarget = new RefineEquipment(data);
                break;
            case CommonEnum.Task_Detail_Type.Arena:
                taskTarget = new Arena(data);
                break;
            case CommonEnum.Task_Detail_Type.SyntheticGem:
                taskTarget = new SyntheticGem(data);
                break;
            case CommonEnum.Task_Detail_Type.MosaicGem:
                taskTarget = new MosaicGem(data);
                break;
            case CommonEnum.Task_Detail_Type.LearnPassiveSkill:
                taskTarget = new LearnPassiveSkill(data);
                break;
            case CommonEnum.Task_Detail_Type.FinishDailyTask:
                taskTarget = new FinishDailyTask(data);
                break;
            case CommonEnum.Task_Detail_Type.TrainingWing:
                taskTarget = new TrainingWing(data);
                break;
            case CommonEnum.Task_Detail_Type.ExpCopy:
                taskTarget = new ExpCopy(data);
                break;
            case CommonEnum.Task_Detail_Type.CityOfSky:
                taskTarget = new CityOfSky(data);
                break;
            case CommonEnum.Task_Detail_Type.Dreamland:
                taskTarget = new Dreamland(data);
                break;
            case CommonEnum.Task_Detail_Type.UnknownDarkTemple:
                taskTarget = new UnknownDarkTemple(data);
                break;
            case CommonEnum.Task_Detail_Type.Boss:
                taskTarget = new Boss(data);
                break;
            case CommonEnum.Task_Detail_Type.ClimbTheTower:
                taskTarget = new ClimbTheTower(data);
                break;
            case CommonEnum.Task_Detail_Type.JoinFaction:
                taskTarget = new FactionTarget(data);
                break;
            case CommonEnum.Task_Detail_Type.TurnItemIn:
                taskTarget = new TurnItemIn(data);
                break;
            case CommonEnum.Task_Detail_Type.EquipmentKit:
                taskTarget = new EquipmentKit(data);
                break;
        }

    }
}
