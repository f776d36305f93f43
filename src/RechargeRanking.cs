/*
 * Drives the recharge ranking panel. Awake wires the shared UI events to the ranking list and the
 * prize list. OnEnable fills the texts from the activity data and the manager, then raises those
 * events so both lists redraw, and OnDisable stops the countdown. Awake runs before the first
 * OnEnable, so the subscriptions exist by the time OnEnable raises the events.
 */
using UnityEngine;

public class RechargeRanking : MonoBehaviour {
    [SerializeField]
    private UILabel m_countTime;
    [SerializeField]
    private UILabel m_activityTime;
    [SerializeField]
    private UILabel m_activityDes;
    [SerializeField]
    private UILabel m_curChargeNum;
    [SerializeField]
    private UILabel m_condiction;
    [SerializeField]
    private RechargeRankingList m_rankingList;
    [SerializeField]
    private PrizeList m_paizeList;

    /// <summary>
    /// Fetched again on each OnEnable. It is null when there is no recharge ranking activity, and
    /// then only the current-charge text is set.
    /// </summary>
    private RechargeRankingActivityData m_data;
    /// <summary>
    /// Non-null only between an OnEnable that found time left and the next OnDisable.
    /// </summary>
    private TimeEvent m_timer;

    public void BackBtnCallBack()
    {
        UIManager.instance.CloseUI<UIRechargeRanking>();
    }
    private void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.RechargeRankingRewardShow, m_paizeList.RankingReward);
        UIEventManager.instance.AddEvent(UIEventEnum.RechargeRankingListRefresh, m_rankingList.RefreshRanking);
        UIEventManager.instance.AddEvent<int>(UIEventEnum.RechargeRankingRewardStateChange, m_paizeList.StateChange);
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.RechargeRankingRewardShow, m_paizeList.RankingReward);
        UIEventManager.instance.RemoveEvent(UIEventEnum.RechargeRankingListRefresh, m_rankingList.RefreshRanking);
        UIEventManager.instance.RemoveEvent<int>(UIEventEnum.RechargeRankingRewardStateChange, m_paizeList.StateChange);
    }
    private void OnEnable()
    {
        m_data = ActivityManager.instance.GetActivity(Activity_Type.RechargeRanking) as RechargeRankingActivityData;
        m_curChargeNum.text = string.Format(Helpers.Language(80000074), RechargeRankingManager.instance.m_myMoney);
        if (null != m_data)
        {
            m_activityDes.text = m_data.content;
            m_condiction.text = string.Format(Helpers.Language(80000075), m_data.args);
            m_activityTime.text = m_data.activityTime;
            // When no time is left, the ended text is shown and no timer starts.
            if (m_data.endTime - Helpers.serverTime <= 0)
            {
                m_countTime.text = Helpers.Language(904057);
            }
            else
            {
                // Runs for the remaining time, ignoring time scale, with an update each interval
                // of 1. For example, endTime 5000 and serverTime 4000 give a run of 1000. Each
                // update writes the rounded remaining time as text.
                m_timer = SingleInstance.MonoSingleInstanceDontDestroy<SmartTimer>.instance.Subscribe(m_data.endTime - Helpers.serverTime, false, TimeEventType.IngoreTimeScale)
                .SetIntervalTime(1, null)
                .OnUpdate(x =>
                {
                    m_countTime.text = TimeUtility.TimeToChineseString((long)x.surplusTimeRound);
                }).Start();
            }
        }
        // The list event goes first. The reward event then reaches PrizeList.RankingReward, which
        // loads the prize data.
        UIEventManager.instance.OnEvent(UIEventEnum.RechargeRankingListRefresh);
        UIEventManager.instance.OnEvent(UIEventEnum.RechargeRankingRewardShow);
    }

    // The countdown started in OnEnable is stopped here; the next OnEnable starts a new one.
    private void OnDisable()
    {
        if (m_timer != null)
        {
            m_timer.Reset();
            m_timer = null;
        }
    }
}
