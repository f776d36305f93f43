/*
 * Lists the reward tiers of the recharge ranking activity, with one PrizeNode per prize in the
 * activity data. RankingReward loads the data and draws it. Refresh redraws the nodes and then
 * pushes the player's current rank into the activity. That can raise a state-change event, which
 * comes back through StateChange and redraws once more.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrizeList : MonoBehaviour {
    [SerializeField]
    private UIGrid m_table;

    [SerializeField]
    private UIScrollView m_view;

    [SerializeField]
    private List<PrizeNode> m_prizes;

    [SerializeField]
    private RewardUsualActivityDataBase m_data;

    private void Start()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.RechargeRankingRewardRefresh, Refresh);
    }
    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.RechargeRankingRewardRefresh, Refresh);
    }

    public void RankingReward()
    {
        // Until m_data is assigned here, Refresh and StateChange do nothing, because both check it
        // for null.
        m_data = ActivityManager.instance.GetActivity(Activity_Type.RechargeRanking) as RewardUsualActivityDataBase;

        Init();
    }
    private void Init()
    {
        Refresh();
        m_view.ResetPosition();
    }

    private void Refresh()
    {
        if (null != m_data)
        {
            // Nodes past the prize count are UnInit'd by the loop below, so they don't show data
            // left over from an earlier draw.
            Helpers.Constitute(ref m_prizes, m_data.prize.Count);
            for (int i = 0; i < m_prizes.Count; i++)
            {
                if (i < m_data.prize.Count)
                    m_prizes[i].Init(m_data, m_data.prize[i]);
                else
                    m_prizes[i].UnInit();
            }

            m_table.Reposition();

            RechargeRankingActivityData data = ActivityManager.instance.GetActivity(Activity_Type.RechargeRanking) as RechargeRankingActivityData;

            // SetRanking raises RechargeRankingRewardStateChange only when some prize state
            // changes. That event reaches StateChange, which calls Refresh again. The second
            // SetRanking uses the same rank and changes nothing, so the cycle stops after one
            // extra pass.
            data.SetRanking(RechargeRankingManager.instance.m_myRank);
        }
    }

    public void StateChange(int activityId)
    {
        // Ignores the event while the list is hidden and when the event belongs to another
        // activity.
        if (gameObject.activeInHierarchy
            && null != m_data
            && m_data.id == activityId)
            Refresh();
    }
}
