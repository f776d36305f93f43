/*
 * Holds the recharge ranking received from the server, plus the player's own rank and money.
 * RefreshRankingList rebuilds the list from a pay rank message, sorted by rank, and finds the
 * player's entry by name. The UI classes read m_rankingList, m_myRank and m_myMoney directly, and
 * the activity's Close resets the rank and money to 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RechargeRankingManager : SingleInstance.SingleInstance<RechargeRankingManager>
{
    private Dictionary<int, RechareRankingData> m_dic = new Dictionary<int, RechareRankingData>();

    public List<RechareRankingData> m_rankingList;

    public int m_myRank;

    public int m_myMoney;

    public RechargeRankingActivityData active;
    public RechargeRankingManager()
    {
        active = ActivityManager.instance.GetActivity(Activity_Type.RechargeRanking) as RechargeRankingActivityData;

        m_rankingList = new List<RechareRankingData>();
    }

    public void RefreshRankingList(ProtoNetWorkMessage.gs2c_pay_rank_info msg)
    {
        m_rankingList.Clear();
        m_dic.Clear();
        RechareRankingData data;

        for (int i = 0; i < msg.infos.Count; i++)
        {
            data = new RechareRankingData(msg.infos[i]);
            // Entries are keyed by rank, so a message with two entries of the same rank makes
            // Dictionary.Add throw.
            m_dic.Add(data.order, data);
        }

        // Sorts by rank ascending: ranks 3, 1, 2 in the message become 1, 2, 3.
        m_rankingList = m_dic.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value).Values.ToList();

        // m_myRank ends as the rank of the first entry whose name equals the player's name, or 0
        // when no entry matches. With an empty list the loop never runs and m_myRank keeps its old
        // value.
        foreach (var info in m_rankingList)
        {
            if (info.name == GameGlobalData.instance.playerData.m_info.m_name)
            {
                m_myRank = info.order;
                break;
            }
            m_myRank = 0;
        }

    }
}

/// <summary>
/// One ranking row converted from the server record, with the career number turned into display
/// text.
/// </summary>
public class RechareRankingData
{
    public int order;
    public string name = string.Empty;
    public string occ = string.Empty;
    public int combatPower;
    public int roleLevel;
    public int totalMoney;

    public RechareRankingData(ProtoNetWorkMessage.pay_rank_info info)
    {
        this.order = info.rank;
        this.name = info.name;
        this.occ = Helpers.GetCareer((CommonEnum.Career_Type)info.career);
        this.combatPower = info.fight;
        this.roleLevel = info.level;
        this.totalMoney = info.totalAmount;
    }
}
