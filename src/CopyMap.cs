/*
 * Builds the client-side view of one copy map from its Copy_infoDef row and the values passed in:
 * remaining entries, VIP purchase limits, career-specific rewards and open days. The constructor
 * reads the definition and the player's VIP level and career from GameGlobalData at that moment.
 * m_canBuyCount therefore reflects the VIP level at construction, while GetVipData reads the level
 * again on every call.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// One reward line: an item id and how many of that item.
/// </summary>
public class CopyMapReward
{
    public int m_itemID;
    public int m_number;
}


public class CopyMap
{
    
    public int m_mapID;
    public int m_cdID;
    public int m_enterCount;
    public int m_buyCount;
    public int m_canBuyCount;
    public int m_remainCount;
    /// <summary>
    /// Values indexed by VIP level, parsed from the constructor's ';'-separated vip string.
    /// </summary>
    public int[] m_vipData;
    public Copy_infoDef m_info;
    /// <summary>
    /// Open days parsed from m_days; the list stays empty when m_days is empty.
    /// </summary>
    public List<int> m_dayList = new List<int>();
    public List<CopyMapReward> m_reward;

    public CopyMap(int id,int remainCount,string vip)
    {
        m_info = Copy_infoDefManager.instance.GetDataByID(id);
        m_mapID = id;
        m_reward = new List<CopyMapReward>();
        m_remainCount = remainCount;
        m_cdID = m_info.m_cd_Id;
        m_buyCount = 0;
        int vipLevel = GameGlobalData.instance.playerData.m_vipLevel;
        // An empty vip string leaves m_vipData null, and GetVipData then returns 0.
        if (vip != string.Empty)
        {
            // For example, "0;1;2" gives m_vipData {0, 1, 2}, and a VIP level of 1 then yields
            // m_canBuyCount 1.
            string[] vipStr = vip.Split(';');
            m_vipData = new int[vipStr.Length];
            for (int i = 0; i < vipStr.Length; i++)
            {
                m_vipData[i] = int.Parse(vipStr[i]);
            }

            m_canBuyCount = GetVipData();
        }

        // Only careers 1, 2 and 3 read a reward column (m_items_zs, m_items_fs and m_items_ds
        // respectively); any other career leaves m_reward empty.
        switch (GameGlobalData.instance.playerData.m_info.m_career)
        {
            case 1:
                {
                    if (m_info.m_items_zs != string.Empty)
                    {
                        string[] rewards = m_info.m_items_zs.Split(';');
                        foreach (string reward in rewards)
                        {
                            // Each entry is "itemID,count", so "1001,2;1002,5" yields two rewards,
                            // and entries that do not split into exactly two parts are skipped.
                            // The other two cases parse the same way.
                            string[] datas = reward.Split(',');
                            if (datas.Length == 2)
                            {
                                CopyMapReward r = new CopyMapReward();
                                r.m_itemID = int.Parse(datas[0]);
                                r.m_number = int.Parse(datas[1]);
                                m_reward.Add(r);
                            }
                        }
                    }
                }
                break;
            case 3:
                {
                    if (m_info.m_items_ds != string.Empty)
                    {
                        string[] rewards = m_info.m_items_ds.Split(';');
                        foreach (string reward in rewards)
                        {
                            string[] datas = reward.Split(',');
                            if (datas.Length == 2)
                            {
                                CopyMapReward r = new CopyMapReward();
                                r.m_itemID = int.Parse(datas[0]);
                                r.m_number = int.Parse(datas[1]);
                                m_reward.Add(r);
                            }
                        }
                    }
                }
                break;
            case 2:
                {
                    if (m_info.m_items_fs != string.Empty)
                    {
                        string[] rewards = m_info.m_items_fs.Split(';');
                        foreach (string reward in rewards)
                        {
                            string[] datas = reward.Split(',');
                            if (datas.Length == 2)
                            {
                                CopyMapReward r = new CopyMapReward();
                                r.m_itemID = int.Parse(datas[0]);
                                r.m_number = int.Parse(datas[1]);
                                m_reward.Add(r);
                            }
                        }
                    }
                }
                break;
        }

        if (m_info.m_days != string.Empty)
        {
            string[] days = m_info.m_days.Split(';');
            m_dayList.Clear();
            for (int i=0;i<days.Length;++i)
            {
                m_dayList.Add(int.Parse(days[i]));
            }
        }
    }

    /// <summary>
    /// Looks up the current VIP level in m_vipData. It returns 0 when no table was given, the
    /// stored value when the level is inside the table, and -1 when the level is past its end, such
    /// as level 3 against a three-entry table.
    /// </summary>
    public int GetVipData()
    {
        int vipLevel = GameGlobalData.instance.playerData.m_vipLevel;
        if (m_vipData == null)
        {
            return 0;
        }
        if (vipLevel < m_vipData.Length)
        {
            return m_vipData[vipLevel];
        }
        else
        {
            return -1;
        }
    }
}
