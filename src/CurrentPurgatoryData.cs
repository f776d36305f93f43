/*
 * Holds the target monsters, reward list and layer number of the purgatory run being played,
 * shared as a singleton. Set copies these from one layer's EndlessPurgatoryData and zeroes every
 * monster's kill count. The monster getter and UpdateNumber first load from
 * EndlessPurgatoryManager.instance.current when nothing has been set yet. UpdateNumber then writes
 * the kill count reported for a monster key.
 */
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;

/// <summary>
/// 当前地图中的炼狱副本数据
/// </summary>
public class CurrentPurgatoryData : SingleInstance<CurrentPurgatoryData>
{
    /// <summary>
    /// 目标怪物(Int 怪物type)
    /// </summary>
    private Dictionary<int, TargetMonster> m_monster;
    /// <summary>
    /// 副本当前的奖励
    /// </summary>
    private List<PropData> m_prop;
    /// <summary>
    /// 炼狱副本的层数
    /// </summary>
    private int m_current;

    public CurrentPurgatoryData()
    {
        // Starts as an empty list so prop has a value before any Set call; a later Set replaces
        // it.
        m_prop = new List<PropData>();
    }

    public Dictionary<int, TargetMonster> monster
    {
        get
        {
            if (m_monster == null)
            {
                // Lazy load goes through the singleton instance and the manager's current solo
                // layer, not through this object's own fields.
                instance.Set(EndlessPurgatoryManager.instance.current);
            }
            return m_monster;
        }
    }

    public List<PropData> prop
    {
        get
        {
            return m_prop;
        }
    }

    public int current
    {
        get
        {
            return m_current;
        }
    }

    public void Set(EndlessPurgatoryData data)
    {
        if (data != null)
        {
            m_current = data.purgatoryLayer;
            // The dictionary is the layer's own object, not a copy, so the TargetMonster entries
            // are shared with EndlessPurgatoryData and the zeroing below shows there too.
            m_monster = data.monster;
            foreach (TargetMonster each in m_monster.Values)
            {
                each.currentNumber = 0;
            }
            m_prop = data.prop;
        }
    }

    public void Set(CopyMapManager data)
    {
        // This overload only replaces the rewards with a new empty list; monsters and layer keep
        // their earlier values.
        m_prop = new List<PropData>();
        if (data != null)
        {
        }
    }

    public void UpdateNumber(int type, int number)
    {
        if (m_monster == null)
        {
            instance.Set(EndlessPurgatoryManager.instance.current);
        }

        // Keys come from EndlessPurgatoryData, which numbers monsters by their position in the
        // boss list (0, 1, ...); a key that is not present is ignored.
        if (m_monster.ContainsKey(type))
        {
            m_monster[type].currentNumber = number;
        }
    }
}
