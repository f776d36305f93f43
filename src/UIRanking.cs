/*
 * Holds ranking data built from the server's rank_info. RankingData keeps one list of entries
 * along with flags, counters and a Timer, which callers read and set through its properties.
 * RankingListData copies one rank_info into read-only properties, and Update overwrites every
 * field, so an entry can be refreshed in place instead of rebuilt.
 */
using System.Collections.Generic;

using UnityEngine;

using ProtoNetWorkMessage;
using CommonEnum;

public class RankingData
{
    private List<RankingListData> m_list;
    private bool m_active;
    private int m_number;
    private int m_ranking;
    private bool m_isUpdate;
    private Timer m_timer;

    public RankingData()
    {
        m_list = new List<RankingListData>();
        // A new RankingData starts with an empty list and isUpdate true; activeSelf, number and
        // ranking start at false and zero.
        m_isUpdate = true;
    }

    public List<RankingListData> data { get { return m_list; } }

    public bool activeSelf
    {
        get { return m_active; }
        set { m_active = value; }
    }
    public int number { get { return m_number; } set { m_number = value; } }
    public int ranking { get { return m_ranking; } set { m_ranking = value; } }

    public bool isUpdate { get { return m_isUpdate; } set { m_isUpdate = value; } }

    public Timer timer { get { return m_timer; } set { m_timer = value; } }



}

public class RankingListData
{
    private int m_ranking;
    private long m_playerId;
    private string m_name = string.Empty;
    private int m_fighting;
    private int m_level;
    private int m_vip;
    private Career_Type m_career = Career_Type.Master;
    private string m_faction = string.Empty;
    private int m_number;
    private int m_maxNumber;
    private int m_money;
    private int m_purgary;
    private int m_wingName;
    private int m_wingLv;

    public RankingListData(rank_info ranking)
    {
        m_ranking = ranking.rank;
        m_playerId = ranking.player_id;
        m_name = ranking.name;
        // The int is cast without a range check, so a value outside Career_Type is kept as a raw
        // number.
        m_career = (Career_Type)ranking.career;
        m_fighting = ranking.fight;
        m_level = ranking.level;
        m_vip = ranking.vip;
        m_faction = ranking.league_name;
        m_number = ranking.num;
        m_maxNumber = ranking.max_num;
        m_money = ranking.coin;
        m_purgary = ranking.lianyu_level;

        m_wingLv = ranking.wing_level;
        m_wingName = ranking.wing_name_id;
        
    }

    public int ranking { get { return m_ranking; } }

    public long playerId { get { return m_playerId; } }

    public string name { get { return m_name; } }

    public int vip { get { return m_vip; } }

    public Career_Type career { get { return m_career; } }

    public int fighting { get { return m_fighting; } }

    public int level { get { return m_level; } }

    public string faction { get { return m_faction; } }

    public int number { get { return m_number; } }
    public int maxNumber { get { return m_maxNumber; } }
    public int money { get { return m_money; } }
    public int purgary { get { return m_purgary; } }
    public int wingName { get { return m_wingName; } }
    public int wingLv { get { return m_wingLv; } }
    /// <summary>
    /// Assigns the same fields as the constructor, so no value from the previous rank_info survives
    /// the refresh.
    /// </summary>
    public void Update(rank_info ranking)
    {
        m_ranking = ranking.rank;
        m_playerId = ranking.player_id;
        m_name = ranking.name;
        m_career = (Career_Type)ranking.career;
        m_fighting = ranking.fight;
        m_level = ranking.level;
        m_vip = ranking.vip;
        m_faction = ranking.league_name;
        m_number = ranking.num;
        m_maxNumber = ranking.max_num;
        m_money = ranking.coin;
        m_purgary = ranking.lianyu_level;
        m_wingLv = ranking.wing_level;
        m_wingName = ranking.wing_name_id;
    }
}
