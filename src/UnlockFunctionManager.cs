/*
 * Builds unlock lookups from two config tables when the singleton is created. Ordinary unlocks map
 * a function id to a task id, and task ids to a localized name and an icon; a function counts as
 * unlocked when TaskManager reports its task complete. Special unlocks wrap each SpecialunlockDef
 * in an UnlockData whose conditions pair a condition type with a level. InitSpecailUnlock
 * evaluates those conditions against the month-card purchase flags and the player's VIP level.
 * CheckSpecialUnlock later finds one still-locked entry whose conditions now pass, marks it
 * unlocked and returns its id.
 */
using ProtoNetWorkMessage;
using System.Collections.Generic;
using CommonEnum;
using SingleInstance;

/// <summary>
/// One special unlock entry with its condition table. Its selection type decides how the manager
/// combines the conditions: all must pass for type 0, any one is enough otherwise.
/// </summary>
public class UnlockData
{
    public int m_id;
    /// <summary>
    /// Condition type mapped to its required level, paired by position from the two comma-separated
    /// def fields; a repeated condition type makes Add throw.
    /// </summary>
    public Dictionary<int, int> m_unlockTerm;
    public int m_type;
    public string m_name;
    public string m_icon; 
    private SpecialunlockDef m_def;
    /// <summary>
    /// If no def exists for the id, only m_id and an empty condition table are set.
    /// </summary>
    public UnlockData(int id)
    {
        m_unlockTerm = new Dictionary<int, int>();

        m_id = id;
        m_def = SpecialunlockDefManager.instance.GetDataByID(id);
        if (m_def != null)
        {
            int[] unlockType = Helpers.instance.NormalDecodeToInt(m_def.m_unlocktype, ',');
            int[] unlocklevel = Helpers.instance.NormalDecodeToInt(m_def.m_level, ',');
            for (int i = 0; i < unlockType.Length; i++)
            {
                m_unlockTerm.Add(unlockType[i], unlocklevel[i]);
            }
            m_type = m_def.m_selecttype;
            m_name = Helpers.Language(m_def.m_name);
            m_icon = m_def.m_iconname;
        }
    }
    /// <summary>
    /// def must be non-null, because def.m_id is read before the null check.
    /// </summary>
    public UnlockData(SpecialunlockDef def)
    {
        m_unlockTerm = new Dictionary<int, int>();

        m_id = def.m_id;
        m_def = def;
        if (m_def != null)
        {
            int[] unlockType = Helpers.instance.NormalDecodeToInt(m_def.m_unlocktype, ',');
            int[] unlocklevel = Helpers.instance.NormalDecodeToInt(m_def.m_level, ',');
            for (int i = 0; i < unlockType.Length; i++)
            {
                m_unlockTerm.Add(unlockType[i], unlocklevel[i]);
            }
            m_type = m_def.m_selecttype;
            m_name = Helpers.Language(m_def.m_name);
            m_icon = m_def.m_iconname;
        }
    }
}
public class UnlockFunctionManager : SingleInstance<UnlockFunctionManager>
{
    /// <summary>
    /// Task id mapped to its localized name.
    /// </summary>
    private Dictionary<int, string> m_nameDic;
    /// <summary>
    /// Task id mapped to its icon name.
    /// </summary>
    private Dictionary<int, string> m_iconDic;
    /// <summary>
    /// Function id (UnlockDef.m_id) mapped to the task id that unlocks it.
    /// </summary>
    private Dictionary<int, int> m_funDic;
    private Dictionary<int, string> m_specialNameDic;
    /// <summary>
    /// Special unlock id mapped to its last evaluated state; InitSpecailUnlock fills it and
    /// CheckSpecialUnlock flips entries to true.
    /// </summary>
    private Dictionary<int, bool> m_specialBoolDic;
    private Dictionary<int, UnlockData> m_specialDic;
    public UnlockFunctionManager()
    {
        m_nameDic = new Dictionary<int, string>();
        m_iconDic = new Dictionary<int, string>();
        m_funDic = new Dictionary<int, int>();
        // A repeated task id or function id in the table makes Add throw.
        List<UnlockDef> Task_List = new List<UnlockDef>(UnlockDefManager.instance.data.Values);
        foreach (UnlockDef item in Task_List)
        {
            m_nameDic.Add(item.m_taskId, LanguageManager.instance.GetValueById(item.m_name));
            m_iconDic.Add(item.m_taskId, item.m_iconname);

            m_funDic.Add(item.m_id, item.m_taskId);
        }

        m_specialNameDic = new Dictionary<int, string>();
        m_specialDic = new Dictionary<int, UnlockData>();
        m_specialBoolDic = new Dictionary<int, bool>();
        List<SpecialunlockDef> unlocklist = new List<SpecialunlockDef>(SpecialunlockDefManager.instance.data.Values);
        foreach (SpecialunlockDef item in unlocklist)
        {
            m_specialNameDic.Add(item.m_id, Helpers.Language(item.m_name));
            m_specialDic.Add(item.m_id, new UnlockData(item));
        }
        // Evaluated once here; calling InitSpecailUnlock again rebuilds all states from scratch.
        InitSpecailUnlock();
    }
    public Dictionary<int,string> SpecialNameDic
    {
        get { return m_specialNameDic; }
    }
    public Dictionary<int, UnlockData> SpecialDic
    {
        get { return m_specialDic; }
    }

    /// <summary>
    /// Type 0 starts true and any failing condition makes it false; other types start false and any
    /// passing condition makes it true. Condition 1 checks isBuy, 2 checks isBuy2 and 3 compares
    /// VIP level with the stored level; other keys are ignored. Example: at VIP 4, conditions {3:5}
    /// give false for both kinds, and {1:0,3:3} with a bought card give true for both. A missing
    /// card activity lets card conditions pass under type 0 but never satisfy other types.
    /// </summary>
    public void InitSpecailUnlock()
    {
        bool isUnlock = false;
        m_specialBoolDic.Clear();
        foreach (KeyValuePair<int, UnlockData> item in m_specialDic)
        {
            PointCardActivityDataBase card = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
            if (item.Value.m_type.Equals(0))
            {
                isUnlock = true;
                foreach (KeyValuePair<int, int> deko in item.Value.m_unlockTerm)
                {
                    switch (deko.Key)
                    {
                        case 1:
                            if (card != null && !card.isBuy)
                            {
                                isUnlock = false;
                            }
                            break;
                        case 2:
                            if (card != null && !card.isBuy2)
                            {
                                isUnlock = false;
                            }
                            break;
                        case 3:
                            if (Helpers.playerData.m_vipLevel < deko.Value)
                            {
                                isUnlock = false;
                            }
                            break;
                    }
                }
                m_specialBoolDic.Add(item.Key, isUnlock);
            }
            else
            {
                isUnlock = false;
                foreach (KeyValuePair<int, int> deko in item.Value.m_unlockTerm)
                {
                    switch (deko.Key)
                    {
                        case 1:
                            if (card != null && card.isBuy)
                            {
                                isUnlock = true;
                            }
                            break;
                        case 2:
                            if (card != null && card.isBuy2)
                            {
                                isUnlock = true;
                            }
                            break;
                        case 3:
                            if (Helpers.playerData.m_vipLevel >= deko.Value)
                            {
                                isUnlock = true;
                            }
                            break;
                    }
                }
                m_specialBoolDic.Add(item.Key, isUnlock);
            }
        }
    }
    /// <summary>
    /// Unknown ids read as locked.
    /// </summary>
    public bool IsUnlockSpecialByID(int funID)
    {
        if (m_specialBoolDic.ContainsKey(funID))
            return m_specialBoolDic[funID];
        return false;
    }
    public bool IsUnlockSpecialByType(int type)
    {
        return false;
    }

    /// <summary>
    /// Re-evaluates only entries still recorded as locked, using the same rules as
    /// InitSpecailUnlock. The first entry that passes is set to true and its id returned, so each
    /// call reports at most one newly unlocked entry, and 0 means none changed.
    /// </summary>
    public int CheckSpecialUnlock()
    {
        bool isUnlock = false;
        PointCardActivityDataBase card = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
        foreach (KeyValuePair<int, bool> item in m_specialBoolDic)
        {
            if (item.Value)
            {
                continue;
            }
            else if (m_specialDic[item.Key].m_type.Equals(0))
            {
                isUnlock = true;
                foreach (KeyValuePair<int, int> deko in m_specialDic[item.Key].m_unlockTerm)
                {
                    switch (deko.Key)
                    {
                        case 1:
                            if (card != null && !card.isBuy)
                            {
                                isUnlock = false;
                            }
                            break;
                        case 2:
                            if (card != null && !card.isBuy2)
                            {
                                isUnlock = false;
                            }
                            break;
                        case 3:
                            if (Helpers.playerData.m_vipLevel < deko.Value)
                            {
                                isUnlock = false;
                            }
                            break;
                    }
                }
            }
            else
            {
                isUnlock = false;
                foreach (KeyValuePair<int, int> deko in m_specialDic[item.Key].m_unlockTerm)
                {
                    switch (deko.Key)
                    {
                        case 1:
                            if (card != null && card.isBuy)
                            {
                                isUnlock = true;
                            }
                            break;
                        case 2:
                            if (card != null && card.isBuy2)
                            {
                                isUnlock = true;
                            }
                            break;
                        case 3:
                            if (Helpers.playerData.m_vipLevel >= deko.Value)
                            {
                                isUnlock = true;
                            }
                            break;
                    }
                }
            }
            if (isUnlock)
            {
                m_specialBoolDic[item.Key] = true;
                return item.Key;
            }
        }
        return 0;
    }

    /// <summary>
    /// True whenever the function id has a task mapping, whether or not that task is complete.
    /// </summary>
    public bool IsUnlockByID(int funID)
    {
        return m_funDic.ContainsKey(funID);
    }
    /// <summary>
    /// Looks up the function's task and asks TaskManager whether it is complete; functions without
    /// a mapping count as locked.
    /// </summary>
    public bool IsUnlockByFunctionType(Function_Type funID)
    {
        int taskID = 0;
        if (m_funDic.TryGetValue((int)funID, out taskID))
            return SingleInstance<TaskManager>.instance.IsCompleteTask(taskID);
        else
            return false;
    }
    /// <summary>
    /// True for any task id that appears in the unlock table.
    /// </summary>
    public bool IsUnlockByTaskID(int taskID)
    {
        return m_nameDic.ContainsKey(taskID);
    }

    /// <summary>
    /// 点击提示信息
    /// </summary>
    public void ShowUnlockTaskName(Function_Type funID)
    {
        // Nothing is shown when the function has no task or the task def is missing. Otherwise the
        // localized text with id 70299 serves as the format string, and the task's localized name
        // fills its placeholder.
        int taskID = 0;
        if (m_funDic.TryGetValue((int)funID, out taskID))
        {
            TaskDef taskdef = TaskDefManager.instance.GetDataByID(taskID);
            if (taskdef == null) return;
            string taskName = LanguageManager.instance.GetValueById(taskdef.m_taskName);
            string unlockName = LanguageManager.instance.GetValueById(70299);
            string hint = string.Format(unlockName, taskName);
            UIHelper.ShowHintOnlyOK(hint);
        }
    }
    /// <summary>
    /// Same check as IsUnlockByFunctionType, but it takes the raw int id.
    /// </summary>
    public bool IsUnlockFun(int funID)
    {
        int taskID = 0;
        if (m_funDic.TryGetValue(funID, out taskID))
            return SingleInstance<TaskManager>.instance.IsCompleteTask(taskID);
        else
            return false;
    }
    /// <summary>
    /// Task ids missing from the table give an empty string, here and in GetIcon.
    /// </summary>
    public string GetName(int taskID)
    {
        if (m_nameDic.ContainsKey(taskID))
            return m_nameDic[taskID];
        return string.Empty;
    }
    public string GetIcon(int taskID)
    {
        if (m_iconDic.ContainsKey(taskID))
            return m_iconDic[taskID];
        return string.Empty;
    }
}
