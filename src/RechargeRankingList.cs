/*
 * Shows the ranking rows from RechargeRankingManager, one RechargeRankingNode per entry, or a tips
 * object when the ranking is empty. The RechargeRanking panel calls RefreshRanking through the
 * list refresh event.
 */
using UnityEngine;
using System.Collections.Generic;

public class RechargeRankingList : MonoBehaviour {
    [SerializeField]
    private List<RechargeRankingNode> m_rankingList;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private UIScrollView m_view;
    [SerializeField]
    private GameObject m_tips;

    public void RefreshRanking()
    {
        if (RechargeRankingManager.instance.m_rankingList.Count != 0)
        {
            Helpers.Constitute(ref m_rankingList, RechargeRankingManager.instance.m_rankingList.Count);
            for (int i = 0; i < m_rankingList.Count; i++)
            {
                // Rows take the manager's entries in list order, which the manager keeps sorted by
                // rank.
                m_rankingList[i].SetData(RechargeRankingManager.instance.m_rankingList[i]);
            }
            m_tips.SetActive(false);
        }
        else
        {
            m_tips.SetActive(true);
            m_rankingList[0].gameObject.SetActive(false);
        }
        // Repositioning and the scroll reset run in both branches, so the layout follows the new
        // row count.
        m_grid.repositionNow = true;
        m_view.ResetPosition();
    }
}
