/*
 * Groups every MakeStrongDef by its m_index once, in the constructor, and keeps one localized
 * header per group.
 */
using System.Collections.Generic;

public class StrongInfoManager : SingleInstance.SingleInstance<StrongInfoManager>
{
    private Dictionary<int, string> m_head;
    private Dictionary<int, List<MakeStrongDef>> m_data;

    public int m_seleteIndex = 1;

    public StrongInfoManager()
    {
        m_head = new Dictionary<int, string>();
        m_data = new Dictionary<int, List<MakeStrongDef>>();
        foreach (var item in MakeStrongDefManager.instance.data)
        {
            MakeStrongDef mdf = item.Value;
            if (!m_head.ContainsKey(mdf.m_index))
            {
                // The header comes from the first def met for each index; the m_headName values of
                // later defs in that group are ignored.
                m_head.Add(mdf.m_index, LanguageManager.instance.GetValueById(mdf.m_headName));
            }
            if (!m_data.ContainsKey(mdf.m_index))
            {
                m_data.Add(mdf.m_index, new List<MakeStrongDef>());
            }
            m_data[mdf.m_index].Add(mdf);
        }
    }

    public Dictionary<int,string> GetHead()
    {
        return m_head;
    }

    /// <summary>
    /// Returns the stored list itself; asking for an index that has no defs throws
    /// KeyNotFoundException.
    /// </summary>
    public List<MakeStrongDef> GetStrongInfoList(int type)
    {
        return m_data[type];
    }
}
