/*
 * Drives a reward panel from the HighAwardsManager singleton. SetInfo(day) loads one day's reward
 * data into Prop slots, SetDay7ExtraInfo loads a separate extra set, and RefreshInfo toggles the
 * claim button and countdown from the current day's state. Awake subscribes these three to
 * UIEventManager events and wires both claim buttons, and OnDestroy removes the same
 * subscriptions. While the countdown label is active, Update counts down to m_dt; when the target
 * is reached it moves the target one day on and shows the claim button.
 */
using SingleInstance;
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;


public class HighAwards : MonoBehaviour
{

    [SerializeField]
    private UILabel m_coutDown;

    [SerializeField]
    private UILabel m_day;

    [SerializeField]
    private UILabel m_text1;

    [SerializeField]
    private UILabel m_text2;

    [SerializeField]
    private List<Prop> m_awards;

    [SerializeField]
    private List<Prop> m_day7Awards;

    [SerializeField]
    private GameObject m_getDailyBtn;

    [SerializeField]
    private GameObject m_getDay7Btn;

    [SerializeField]
    private UIGrid m_grid;

    [SerializeField]
    private UIGrid m_gird7;

    /// <summary>
    /// Target moment for the countdown: the base time from Helpers.GMT plus the manager's m_time
    /// offset in seconds, moved one day later each time Update sees it pass.
    /// </summary>
    private DateTime m_dt;

    private HighAwardsData m_awardsData;
    private HighAwardsData day7extra;

    /// <summary>
    /// Day last passed to SetInfo. The daily claim request sends it as order, so it stays 0 until
    /// SetInfo has run.
    /// </summary>
    private int curdayprize;

    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.HighAwards_RefreshInfo, SetInfo);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.HighAwards_RefreshLabInfo, RefreshInfo);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.HighAwards_SetInfo, SetDay7ExtraInfo);

        UIEventListener.Get(m_getDailyBtn).onClick = GetRewardsCallBack;
        UIEventListener.Get(m_getDay7Btn).onClick = GetExtraREwardsCallBack;

        m_dt = Helpers.GMT;
        m_dt = m_dt.AddSeconds(SingleInstance<HighAwardsManager>.instance.m_time);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.HighAwards_RefreshInfo, SetInfo);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.HighAwards_RefreshLabInfo, RefreshInfo);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.HighAwards_SetInfo, SetDay7ExtraInfo);
    }

    void Update()
    {
        if (m_coutDown.gameObject.activeSelf)
        {
            DateTime current = Helpers.GMT;
            current = current.AddSeconds(Helpers.serverTime);
            DateTime source = m_dt.ToUniversalTime();
            long ticks = source.Ticks - current.ToUniversalTime().Ticks;
            if (ticks > 0L)
            {
                TimeSpan ts = new TimeSpan(ticks);
                // Literal "/n" sequences in the language string become newlines. The string is
                // then formatted with the span's Hours, Minutes and Seconds, e.g. 5400 seconds
                // left gives 1, 30, 0.
                string str = SingleInstance<LanguageManager>.instance.GetValueById(902007).Replace("/n", "\n");
                m_coutDown.text = string.Format(str, ts.Hours, ts.Minutes, ts.Seconds);
               
            }
            else
            {
                // Target reached: the next target is the base time plus m_time plus one day.
                // Hiding the countdown stops Update from entering this block until RefreshInfo
                // shows the countdown again.
                m_dt = Helpers.GMT;
                m_dt = m_dt.AddSeconds(SingleInstance<HighAwardsManager>.instance.m_time);
                m_dt = m_dt.AddDays(1);
                m_coutDown.gameObject.SetActive(false);
                m_getDailyBtn.SetActive(true);
            }

        }
    }

    private void SetInfo(int day)
    {
        curdayprize = day;
        // stateList is indexed by m_day - 1, so m_day counts from 1. If the current day is in
        // state Yet and day is below 7, the next entry ids[day] is shown with m_text1; e.g. day 3
        // loads ids[3] rather than ids[2]. Every other case loads ids[day - 1] and shows m_text2.
        if (SingleInstance<HighAwardsManager>.instance.stateList[SingleInstance<HighAwardsManager>.instance.m_day - 1] == HighAwardState_Type.Yet && day < 7)
        {
            m_awardsData = new HighAwardsData(SingleInstance<HighAwardsManager>.instance.ids[day]);
            m_text1.gameObject.SetActive(true);
            m_text2.gameObject.SetActive(false);
        }
        else if (SingleInstance<HighAwardsManager>.instance.stateList[SingleInstance<HighAwardsManager>.instance.m_day - 1] == HighAwardState_Type.Yet)
        {
            m_awardsData = new HighAwardsData(SingleInstance<HighAwardsManager>.instance.ids[day - 1]);
            m_text1.gameObject.SetActive(false);
            m_text2.gameObject.SetActive(true);
        }
        else
        {
            m_awardsData = new HighAwardsData(SingleInstance<HighAwardsManager>.instance.ids[day - 1]);
            m_text1.gameObject.SetActive(false);
            m_text2.gameObject.SetActive(true);
        }

        // The loop below still checks i against props.Count, so any slot past the reward count is
        // Reset instead of keeping an earlier reward.
        Helpers.Constitute<Prop>(ref m_awards, m_awardsData.props.Count, false);
        for (int i = 0; i < m_awards.Count; i++)
        {
            if (i < m_awardsData.props.Count)
            {
                m_awards[i].Set(m_awardsData.props[i]);
            }
            else
            {
                m_awards[i].Reset();
            }
        }
        m_grid.Reposition();
        m_grid.gameObject.SetActive(true);
        RefreshInfo();
    }

    private void RefreshInfo()
    {
        m_getDailyBtn.SetActive(SingleInstance<HighAwardsManager>.instance.stateList[SingleInstance<HighAwardsManager>.instance.m_day - 1] == HighAwardState_Type.Can);
        // The countdown appears only for state Yet before day 7. The claim button appears only for
        // state Can, so on day 7 in state Yet neither is shown.
        m_coutDown.gameObject.SetActive(SingleInstance<HighAwardsManager>.instance.stateList[SingleInstance<HighAwardsManager>.instance.m_day - 1] == HighAwardState_Type.Yet && SingleInstance<HighAwardsManager>.instance.m_day < 7);
        m_day.text = string.Format(Helpers.Language(902006), SingleInstance<HighAwardsManager>.instance.NumOfDay());
    }
    private void SetDay7ExtraInfo()
    {
        // ids[7] holds the extra set. SetInfo's ids[day] branch reads at most ids[6], because it
        // requires day to be below 7.
        this.day7extra = new HighAwardsData(SingleInstance<HighAwardsManager>.instance.ids[7]);
        if (this.day7extra != null)
        {
            Helpers.Constitute<Prop>(ref m_day7Awards, day7extra.props.Count, false);
            for (int i = 0; i < m_day7Awards.Count; i++)
            {
                if (i < day7extra.props.Count)
                {
                    m_day7Awards[i].Set(day7extra.props[i]);
                }
                else
                {
                    m_day7Awards[i].Reset();
                }
            }
            m_gird7.Reposition();
            m_gird7.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The extra claim always sends id 38 with order 8, independent of curdayprize; the daily claim
    /// below sends the same id with curdayprize as order.
    /// </summary>
    private void GetExtraREwardsCallBack(GameObject go)
    {
        c2gs_get_active_award getExtraRewards = new c2gs_get_active_award();
        getExtraRewards.id = 38;
        getExtraRewards.order = 8;
        SingleInstance<MapServer>.instance.Send(getExtraRewards, GameCode.cmd_c2gs_get_active_award);
    }

    private void GetRewardsCallBack(GameObject go)
    {
        c2gs_get_active_award extraRewards = new c2gs_get_active_award();
        extraRewards.id = 38;
        extraRewards.order = curdayprize;
        SingleInstance<MapServer>.instance.Send(extraRewards, GameCode.cmd_c2gs_get_active_award);
    }

    public void ExitCallBack()
    {
        SingleInstance<UIManager>.instance.CloseUI<UIHighAwards>(PanelShowStyle.Nomal);
    }
}
