/*
 * Shows the player's camp statistics, all read from CampManager: kill counts for today, yesterday,
 * this week, last week and overall, honor for this week, last week and overall, the honor rank,
 * and experience as both a slider fill and a label. Nothing is cached here, so the labels change
 * only when UICampMeshControl calls Ref in response to Camp_Ref.
 */
using UnityEngine;
using UIWidgets;
public class UICampCountInterFace : MonoBehaviour 
{
    [SerializeField]
    private UILabel m_today;

    [SerializeField]
    private UILabel m_yesterday;

    [SerializeField]
    private UILabel m_week;

    [SerializeField]
    private UILabel m_lastWeek;

    [SerializeField]
    private UILabel m_total;

    [SerializeField]
    private UILabel m_exploitWeekTotal;

    [SerializeField]
    private UILabel m_exploitLastWeekTotal;

    [SerializeField]
    private UILabel m_exploitTotal;

    /// <summary>
    /// Receives m_honorRank, the player's rank by honor.
    /// </summary>
    [SerializeField]
    private UILabel m_exploitIndex;

    [SerializeField]
    private UILabel m_per;

    [SerializeField]
    private UISlider m_slider;
    /// <summary>
    /// 刷新
    /// </summary>
    public void Ref()
    {
        /// <summary>
        /// 战绩数据
        /// </summary>
        m_today.text = SingleInstance.SingleInstance<CampManager>.instance.m_todayKill.ToString();
        // Each value is written with ToString, so the label shows the raw number with no
        // formatting.
        m_yesterday.text = SingleInstance.SingleInstance<CampManager>.instance.m_yesterdayKill.ToString();
        m_week.text = SingleInstance.SingleInstance<CampManager>.instance.m_thisWeekKill.ToString();
        m_lastWeek.text = SingleInstance.SingleInstance<CampManager>.instance.m_lastWeekKill.ToString();
        m_total.text = SingleInstance.SingleInstance<CampManager>.instance.m_totalKill.ToString();

        /// <summary>
        /// 功勋数据
        /// </summary>
        m_exploitWeekTotal.text = SingleInstance.SingleInstance<CampManager>.instance.m_thisWeekHonor.ToString();
        m_exploitLastWeekTotal.text = SingleInstance.SingleInstance<CampManager>.instance.m_lastWeekHonor.ToString();
        m_exploitTotal.text = SingleInstance.SingleInstance<CampManager>.instance.m_honor.ToString();
        m_exploitIndex.text = SingleInstance.SingleInstance<CampManager>.instance.m_honorRank.ToString();

        /// <summary>
        /// 经验
        /// </summary>
        m_slider.value = SingleInstance.SingleInstance<CampManager>.instance.GetExpPer();
        // The slider takes GetExpPer and the label takes GetExpString, so the two are computed
        // separately by CampManager.
        m_per.text = SingleInstance.SingleInstance<CampManager>.instance.GetExpString();
    }
}
