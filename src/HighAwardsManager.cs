/*
 * Tracks high-awards progress as a singleton. SetRewardsIds loads the reward ids from the activity
 * definition. SetAwardsState then turns a server bitmask into one claim state per reward and
 * reapplies the day rule through SetDay. NumOfDay counts the claimed entries.
 */
using System;
using System.Collections.Generic;
using SingleInstance;

public class HighAwardsManager:SingleInstance<HighAwardsManager>
{
    public ActivityDef a_def;
    public int m_time;
    public int m_day;
    private Dictionary<int, int> m_ids = new Dictionary<int, int>();
    public List<HighAwardState_Type> stateList;

    public Dictionary<int, int> ids
    {
        get
        {
            return m_ids;
        }
    }

    /// <summary>
    /// Maps each reward's position to its id; e.g. "7;8;9" gives {0:7, 1:8, 2:9}. Must run before
    /// SetAwardsState, which does nothing while a_def is null and sizes its list from this map.
    /// </summary>
    public void SetRewardsIds()
    {
        a_def = SingleInstance<ActivityDefManager>.instance.GetDataByID((int)Activity_ID.HighAwards);
        if (a_def != null)
        {
            string[] alterStr = null;
            m_ids.Clear();
            if (!string.IsNullOrEmpty(a_def.m_reward))
            {
                alterStr = a_def.m_reward.Split(';');
                for (int i = 0; i < alterStr.Length; i++)
                {
                    m_ids.Add(i, int.Parse(alterStr[i]));
                }
            }
        }
    }

    public void SetAwardsState(int state)
    {
        if (a_def != null)
        {
            stateList = new List<HighAwardState_Type>();
            for (int i = 0; i < ids.Count; i++)
            {
                HighAwardState_Type result = new HighAwardState_Type();
                // Bit i of state marks reward i as claimed. State 5 (binary 101) with three
                // rewards gives Yet, Normal, Yet.
                if ((state & (int)Math.Pow(2, i)) == Math.Pow(2, i))
                {
                    result = HighAwardState_Type.Yet;
                }
                else { result = HighAwardState_Type.Normal; }

                stateList.Add(result);
            }
            // Reapplies the stored day's rule to the freshly built list.
            SetDay(m_day);
        }
    }

    public void SetDay(int value)
    {
        if (a_def != null)
        {
            m_day = value;
            // Before day 7, the eighth entry (index 7) is forced to Cant regardless of its bit.
            if (value < 7)
            {//每天只领取一次，第八号奖励不存在
                if (stateList != null) { stateList[7] = HighAwardState_Type.Cant; }

            }
            if (value == 7)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Counts the claimed entries. Needs stateList to have been built by SetAwardsState first.
    /// </summary>
    public int NumOfDay()
    {
        int result = 0;
        foreach (var item in stateList)
        {
            if (item == HighAwardState_Type.Yet)
            {
                result++;
            }
        }
        return result;
    }
}
