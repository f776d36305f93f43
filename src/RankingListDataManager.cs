/*
 * Holds the client-side cache of every ranking list, keyed by RankingList_Type, and keeps it in
 * step with server messages. Enabled sends a one-shot open request. The gs2c_rank_open reply fills
 * the first entries of a list and its counts, and gs2c_rank_flip replies fill later pages of
 * PerPageNumber entries. StartUpdateCheck registers a callback with WholePointTime for each list
 * that flags it for refresh, and Update(gs2c_rank_open) clears that flag. Reset rebuilds all
 * twelve lists and marks six of them active.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

public class RankingListDataManager : SingleInstance<RankingListDataManager>
{
    /// <summary>
    /// Sets the upper bound applied to the server's total rank count in Update(gs2c_rank_open).
    /// </summary>
    public const int MaxNumber = 60;
    /// <summary>
    /// Sets the entries per page; page p starts at index PerPageNumber * (p - 1), so page 3 starts
    /// at 40.
    /// </summary>
    public const int PerPageNumber = 20;

    private Dictionary<RankingList_Type, RankingData> m_data;

    /// <summary>
    /// Gates Enabled: while true, it lets one open request through, then stays false until
    /// something sets it back.
    /// </summary>
    public bool m_msg = true;

    /// <summary>
    /// m_data must exist before Reset runs, because Reset clears it and fills it.
    /// </summary>
    public RankingListDataManager()
    {
        m_data = new Dictionary<RankingList_Type, RankingData>();
        Reset();
    }

    /// <summary>
    /// Each list getter returns null only when its key is missing; after Reset, all twelve keys
    /// exist.
    /// </summary>
    public RankingData fightings
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.Fighting))
                return m_data[RankingList_Type.Fighting];
            else
                return null;
        }
    }
    public RankingData fightingsW
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.FightingW))
                return m_data[RankingList_Type.FightingW];
            else
                return null;
        }
    }
    public RankingData fightingsM
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.FightingM))
                return m_data[RankingList_Type.FightingM];
            else
                return null;
        }
    }
    public RankingData fightingsT
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.FightingT))
                return m_data[RankingList_Type.FightingT];
            else
                return null;
        }
    }

    public RankingData faction
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.Faction))
                return m_data[RankingList_Type.Faction];
            else
                return null;
        }
    }

    public RankingData level
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.Level))
                return m_data[RankingList_Type.Level];
            else
                return null;
        }
    }
    public RankingData levelW
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.LevelW))
                return m_data[RankingList_Type.LevelW];
            else
                return null;
        }
    }
    public RankingData levelM
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.LevelM))
                return m_data[RankingList_Type.LevelM];
            else
                return null;
        }
    }
    public RankingData levelT
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.LevelT))
                return m_data[RankingList_Type.LevelT];
            else
                return null;
        }
    }

    public RankingData money
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.Money))
                return m_data[RankingList_Type.Money];
            else
                return null;
        }
    }

    public RankingData wing
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.Wing))
                return m_data[RankingList_Type.Wing];
            else
                return null;
        }
    }

    public RankingData purgary
    {
        get
        {
            if (m_data.ContainsKey(RankingList_Type.Purgatory))
                return m_data[RankingList_Type.Purgatory];
            else
                return null;
        }
    }

    /// <summary>
    /// Because the field is static, the flag is shared by all code whichever instance is reached.
    /// </summary>
    private static bool m_isShow;
    public static bool isShow
    {
        get { return RankingListDataManager.m_isShow; }
        set { RankingListDataManager.m_isShow = value; }
    }

    public void SetActive(RankingList_Type type, bool active)
    {
        if (m_data.ContainsKey(type))
            m_data[type].activeSelf = active;
    }
    /// <summary>
    /// Walks the dictionary values and returns activeSelf of the entry at position index in
    /// enumeration order. A negative or too large index returns false.
    /// </summary>
    public bool GetActive(int index)
    {
        int i = 0;
        foreach (RankingData data in m_data.Values)
        {
            if (i++ == index)
                return data.activeSelf;
        }

        return false;
    }



    public void StartUpdateCheck()
    {
        foreach (KeyValuePair<RankingList_Type, RankingData> pair in m_data)
        {
            UpdateCheck(pair.Key, pair.Value);
        }
    }
    /// <summary>
    /// The lambda captures this type and this RankingData object. After Reset replaces the objects,
    /// callbacks registered earlier still mark the old ones.
    /// </summary>
    private void UpdateCheck(RankingList_Type type, RankingData data)
    {
        SingleInstance<WholePointTime>.instance.Add(delegate()
        {
            DebugHelper.Log(DebugTypeEnum.Green, string.Format("排行榜{0}可以刷新了", type.ToString()), true);
            data.isUpdate = true;
        });
    }

    /// <summary>
    /// Sends a c2gs_rank_open for the type and returns true only when m_msg is set. Later calls
    /// send nothing and return false until m_msg is true again.
    /// </summary>
    public bool Enabled(RankingList_Type type)
    {
        if (m_msg)
        {
            c2gs_rank_open msg = new c2gs_rank_open();

            msg.type = (int)type;

            SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_rank_open);

            m_msg = false;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Overwrites cached entries in order and appends the rest. Entries beyond the reply's length
    /// stay in place.
    /// </summary>
    public void Update(gs2c_rank_open msg)
    {
        RankingList_Type listType = (RankingList_Type)msg.type;

        if (m_data.ContainsKey(listType))
        {
            RankingData data = m_data[listType];

            for (int i = 0; i < msg.rank_list.Count; i++)
            {
                if (i < data.data.Count)
                {
                    data.data[i].Update(msg.rank_list[i]);
                }
                else
                {
                    data.data.Add(new RankingListData(msg.rank_list[i]));
                }
            }

            data.ranking = msg.my_rank;

            // Caps the total at MaxNumber, so 75 becomes 60 and 42 stays 42.
            data.number = msg.all_rank_num <= MaxNumber ? msg.all_rank_num : MaxNumber;

            // The flag is cleared here; the UpdateCheck callback is what sets it back to true.
            data.isUpdate = false;
        }
    }
    /// <summary>
    /// Writes page msg.page starting at PerPageNumber * (page - 1). For page 2 with 20 cached
    /// entries, index 20 is past the end, so each row is appended; rows already cached at those
    /// positions are updated in place.
    /// </summary>
    public void Update(gs2c_rank_flip msg)
    {
        RankingList_Type listType = (RankingList_Type)msg.type;

        if (m_data.ContainsKey(listType))
        {
            RankingData data = m_data[listType];

            for (int i = 0; i < msg.rank_list.Count; i++)
            {
                if (PerPageNumber * (msg.page - 1) + i < data.data.Count)
                {
                    data.data[PerPageNumber * (msg.page - 1) + i].Update(msg.rank_list[i]);
                }
                else
                {
                    data.data.Add(new RankingListData(msg.rank_list[i]));
                }
            }
        }
    }

    /// <summary>
    /// Returns true when at least PerPageNumber entries are cached or the cached count equals the
    /// capped total. For example, 20 cached gives true, 12 of 12 gives true and 12 of 40 gives
    /// false; an unknown type gives false.
    /// </summary>
    public bool NumberMax(RankingList_Type type)
    {
        bool result = false;

        if (m_data.ContainsKey(type))
        {
            RankingData data = m_data[type];

            result = data.data.Count >= PerPageNumber ? true : (data.data.Count == data.number ? true : false);
        }

        return result;
    }

    /// <summary>
    /// Replaces every RankingData, which drops cached entries and flags.
    /// </summary>
    public void Reset()
    {
        m_data.Clear();

        m_data.Add(RankingList_Type.Fighting, new RankingData());
        m_data.Add(RankingList_Type.Level, new RankingData());
        m_data.Add(RankingList_Type.Wing, new RankingData());
        m_data.Add(RankingList_Type.Faction, new RankingData());
        m_data.Add(RankingList_Type.Money, new RankingData());
        m_data.Add(RankingList_Type.Purgatory, new RankingData());
        m_data.Add(RankingList_Type.FightingW, new RankingData());
        m_data.Add(RankingList_Type.FightingM, new RankingData());
        m_data.Add(RankingList_Type.FightingT, new RankingData());
        m_data.Add(RankingList_Type.LevelW, new RankingData());
        m_data.Add(RankingList_Type.LevelM, new RankingData());
        m_data.Add(RankingList_Type.LevelT, new RankingData());

        // Only these six lists are set active; FightingW, FightingM, FightingT, LevelW, LevelM and
        // LevelT keep whatever activeSelf a new RankingData starts with.
        SetActive(RankingList_Type.Fighting, true);
        SetActive(RankingList_Type.Level, true);
        SetActive(RankingList_Type.Wing, true);
        SetActive(RankingList_Type.Faction, true);
        SetActive(RankingList_Type.Money, true);
        SetActive(RankingList_Type.Purgatory, true);
    }
}
