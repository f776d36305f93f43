/*
 * Keeps the local player's camp standing in one shared instance: camp id, rank level, honor and
 * kill counters, leader names and rank attributes. SetMilitary maps a level plus the already-set
 * m_campID to rank-table rows for the current and next rank, and fills m_attribute from the
 * current row. GetExpPer and GetExpString then compare m_feats against those rows.
 */
using System;
using ProtoNetWorkMessage;
using SingleInstance;
public class CampManager : SingleInstance<CampManager>
{
    /// <summary>
    /// 当前官职等级
    /// </summary>
    public int m_level = 0;

    /// <summary>
    /// 阵营
    /// </summary>
    public int m_campID = 0;

    /// <summary>
    /// 国王领导人姓名
    /// </summary>
    public string[] m_leaderNames = null;

    /// <summary>
    /// 本周积累的功勋
    /// </summary>
    public int m_thisWeekHonor;

    /// <summary>
    /// 上周积累的功勋
    /// </summary>
    public int m_lastWeekHonor;

    /// <summary>
    /// 当前拥有的功勋
    /// </summary>
    public int m_haveHonor;

    /// <summary>
    /// 功勋排行
    /// </summary>
    public int m_honorRank;

    /// <summary>
    /// 今日击杀敌方数量
    /// </summary>
    public int m_todayKill;

    /// <summary>
    /// 昨日击杀敌方数量
    /// </summary>
    public int m_yesterdayKill;

    /// <summary>
    /// 本周击杀敌方数量
    /// </summary>
    public int m_thisWeekKill;

    /// <summary>
    /// 上周击杀敌方数量
    /// </summary>
    public int m_lastWeekKill;

    /// <summary>
    /// 总击杀数量
    /// </summary>
    public int m_totalKill;

    /// <summary>
    /// 荣誉
    /// </summary>
    public int m_honor;

    /// <summary>
    /// 战功
    /// </summary>
    public int m_feats;

    /// <summary>
    /// 神职属性
    /// </summary>
    public int[] m_attribute = null;

    /// <summary>
    /// 当前军衔定义
    /// </summary>
    public Military_rankDef m_def  = null;

    /// <summary>
    /// 下级军衔提升定义
    /// </summary>
    public Military_rankDef m_nextDef = null;


    public CampManager()
    {
        m_leaderNames = new string[6];
    }

    /// <summary>
    /// 设置当前官职
    /// </summary>
    public void SetMilitary(int level)
    {
        m_attribute = new int[4];

        m_level = level;
        // Rows come in blocks of 12 per camp, so camp 2 at level 3 reads row 3 + 12 = 15; m_campID
        // must be set before this call.
        int index = level + 12 * (m_campID - 1);

        m_def = Military_rankDefManager.instance.GetDataByID(index);

        if (m_def != null && m_def.m_camp_type == m_campID)
        {
            string ats = m_def.m_add_attribute;
            // The text is read as ';'-separated "a,b" pairs. Only the second number is kept, in
            // the slot matching the pair's position; other slots stay 0 from the fresh array
            // above.
            string[] ssData = ats.Split(';');
            for (int i = 0; i < ssData.Length; i++)
            {
                string[] attribute = ssData[i].Split(',');
                if (attribute.Length == 2)
                {
                    m_attribute[i] = int.Parse(attribute[1]);
                }
            }
        }

        // At a camp's level 12 the next row is the first row of the following camp's block. The
        // check below rejects that row when its camp differs, leaving m_nextDef null.
        index = level + 1 + 12 * (m_campID-1);
        m_nextDef = Military_rankDefManager.instance.GetDataByID(index);
        if (m_nextDef != null && m_nextDef.m_camp_type != m_campID)
        {
            m_nextDef = null;
        }
    }

    /// <summary>
    /// 设置阵营领导人
    /// </summary>
    public void SetLeaderName(string[] name)
    {
        m_leaderNames = name;
    }

    /// <summary>
    /// Fraction of the way to the next rank: m_feats 150 against a next-rank m_feats_value of 600
    /// gives 0.25. At the top rank the current row's requirement is used, and the result is 0 when
    /// neither row is usable.
    /// </summary>
    public float GetExpPer()
    {
        if (m_nextDef == null)
        {
            if (m_def != null && m_def.m_camp_type == m_campID)
            {
                return m_feats * 1.0f / m_def.m_feats_value;
            }
            else
            {
                return 0;
            }
        }
        return m_feats*1.0f/m_nextDef.m_feats_value;
    }

    /// <summary>
    /// Uses the same choice of row as GetExpPer, rendered as text such as "150/600", or "0/0" when
    /// neither row is usable.
    /// </summary>
    public string GetExpString()
    {
        if (m_nextDef == null)
        {
            if (m_def != null && m_def.m_camp_type == m_campID)
            {
                return m_feats.ToString() + "/" + m_def.m_feats_value;
            }
            else
            {
                return "0/0";
            }
        }
        return m_feats.ToString() + "/" + m_nextDef.m_feats_value;
    }


}
