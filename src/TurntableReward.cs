/*
 * Fills the shared reward view for either the count activity or the ranking activity. Each show
 * event sets m_data to its activity record, then Init rebuilds the prize list and snaps the scroll
 * panel back to its origin. Later LuckyTurntableRewardRefresh events rebuild the list without
 * resetting the scroll, and only when the id matches the loaded activity and the view is active.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class TurntableReward : MonoBehaviour {
    [SerializeField]
    private UILabel m_tips;
    [SerializeField]
    private UIPanel m_panel;
    [SerializeField]
    private UITable m_table;
    [SerializeField]
    private List<LuckyPrizeItem> m_prizes;

    private RewardUsualActivityDataBase m_data;

    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.LuckyTurntableCountRewardShow, CountReward);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.LuckyTurntableRankingRewardShow, RankingReward);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.LuckyTurntableRewardRefresh, StateChange);    
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.LuckyTurntableCountRewardShow, CountReward);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.LuckyTurntableRankingRewardShow, RankingReward);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.LuckyTurntableRewardRefresh, StateChange);    
    }

    private void CountReward()
    {
        m_data = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntableCount) as RewardUsualActivityDataBase;
        Init();
    }

    private void RankingReward()
    {
        m_data = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntableRanking) as RewardUsualActivityDataBase;
        Init();
    }

    void Init()
    {
        Refresh();

        if(m_panel != null)
        {
            m_panel.transform.localPosition = Vector3.zero;
            m_panel.clipOffset = Vector2.zero;

            // The spring target is reset too, so a SpringPanel that is already moving does not
            // pull the panel back to its old target.
            SpringPanel sp = m_panel.GetComponent<SpringPanel>();
            if (sp != null)
            {
                sp.target = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// When m_data is null (the activity is missing or of another type), nothing changes. Otherwise
    /// Constitute sizes the prize items to the prize count, extra items are hidden, and the UITable
    /// is repositioned after the items are shown or hidden.
    /// </summary>
    void Refresh()
    {
        if(m_data != null)
        {
            m_tips.text = m_data.content;
            Helpers.Constitute(ref m_prizes, m_data.prize.Count, true);

            for (int i =0;i<m_prizes.Count;i ++)
            {
                if(i < m_data.prize.Count)
                {
                    m_prizes[i].Init(m_data, m_data.prize[i]);
                }
                else
                {
                    m_prizes[i].UnInit();
                }
            }    

            m_table.Reposition();
        }
    }

    void StateChange(int activityId)
    {
        if(gameObject.activeInHierarchy && m_data != null && m_data.id == activityId)
        {
            Refresh();
        }
    }
}
