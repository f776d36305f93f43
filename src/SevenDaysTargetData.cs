/*
 * Holds one day's target rewards grouped into lists by each definition's tab, along with the day
 * number and whether the day is unlocked.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class SevenDaysTargetData
{
    private int m_day = 1;
    private bool m_unlock = false;
    private Dictionary<int, List<SevenactiveData>> m_dic = null;

    public SevenDaysTargetData()
    {
        m_dic = new Dictionary<int, List<SevenactiveData>>();
    }

    public int day
    {
        get
        {
            return m_day;
        }
        set
        {
            m_day = value;
        }
    }

    public bool unlock
    {
        get
        {
            return m_unlock;
        }
        set
        {
            m_unlock = value;
        }
    }

    public Dictionary<int, List<SevenactiveData>> dic
    {
        get
        {
            return m_dic;
        }
    }

    /// <summary>
    /// The tab list is created on first use, so GetList returns null only for tabs that have no
    /// rewards.
    /// </summary>
    public void Add(SevenactiveData data)
    {
        if(!m_dic.ContainsKey(data.def.m_tab))
        {
            m_dic.Add(data.def.m_tab, new List<SevenactiveData>());
        }

        m_dic[data.def.m_tab].Add(data);
    }

    public List<SevenactiveData> GetList(int tab)
    {
        return m_dic.ContainsKey(tab) ? m_dic[tab] : null;
    }

    public void Sort()
    {
        foreach(var list in m_dic.Values)
        {
            list.Sort(Comparison);
        }        
    }

    /// <summary>
    /// Orders by prizeState's enum value, then by index; two Not rewards with indices 4 and 2 sort
    /// as 2, 4.
    /// </summary>
    public int Comparison(SevenactiveData d1, SevenactiveData d2)
    {
        if(d1.prizeState != d2.prizeState)
        {
            return d1.prizeState.CompareTo(d2.prizeState);
        }

        return d1.index.CompareTo(d2.index);
    }
}
