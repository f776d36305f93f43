/*
 * Shows today's lottery results as a scrolling list with a date heading and a total. OnShow
 * activates the panel, zeroes the total and sends a c2gs_get_result request. The
 * Lottery_TodayResultRefresh event then triggers RefreshShow, which restarts the ShowItem
 * coroutine. ShowItem resets the scroll view, reads the lottery activity data and fills rows one
 * at a time, cloning the first row when more rows are needed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using SingleInstance;

public class LotteryTodayResult : MonoBehaviour 
{
    [SerializeField]
    UILabel m_timeYearMonthDay;
    [SerializeField]
    UILabel m_tips;
    [SerializeField]
    UILabel m_orderTitle;
    [SerializeField]
    UILabel m_timeTitle;
    [SerializeField]
    UILabel m_periodsTitle;
    [SerializeField]
    UILabel m_playWayTitle;
    [SerializeField]
    UILabel m_goldTitle;
    [SerializeField]
    UILabel m_resultTitle;
    [SerializeField]
    UIScrollView m_view;
    [SerializeField]
    UIGrid m_grid;
    [SerializeField]
    UILabel m_awardTitle;
    [SerializeField]
    UILabel m_award;

    /// <summary>
    /// A row pool that grows at runtime; element 0 is the template for new rows, so the list must
    /// not be empty.
    /// </summary>
    [SerializeField]
    List<LotteryTodayResultItem> m_item;

    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Lottery_TodayResultRefresh, RefreshShow);
    }
    
    void Start()
    {
        m_tips.text = Helpers.Language(Define.ID_Lottery_ResultTips);
        m_orderTitle.text = Helpers.Language(Define.ID_Lottery_OrderTitle);
        m_timeTitle.text = Helpers.Language(Define.ID_Lottery_ResultOpenAwardTime);
        m_periodsTitle.text = Helpers.Language(Define.ID_Lottery_ResultPeriods);
        m_playWayTitle.text = Helpers.Language(Define.ID_Lottery_ResultPlayWayTitle);
        m_goldTitle.text = Helpers.Language(Define.ID_Lottery_ResultGoldTitle);
        m_resultTitle.text = Helpers.Language(Define.ID_Lottery_ResultTodayTitle);
        m_awardTitle.text = Helpers.Language(Define.ID_Lottery_ResultTodayAward);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Lottery_TodayResultRefresh, RefreshShow);
    }

    public void OnShow()
    {
        gameObject.SetActive(true);
        m_award.text = "0";

        c2gs_get_result msg = new c2gs_get_result();
        SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_get_result);
    }

    public void OnHide()
    {
        gameObject.SetActive(false);
    }

    void RefreshShow()
    {
        // Refresh events that arrive while the panel is hidden are ignored; the next OnShow sends
        // a new request.
        if (gameObject.activeInHierarchy)
        {
            // Stopping by name works only because the coroutine is also started by name, which
            // keeps a single fill pass running.
            StopCoroutine("ShowItem");
            StartCoroutine("ShowItem");
        }
    }

    IEnumerator ShowItem()
    {
        m_view.transform.localPosition = Vector3.zero;
        m_view.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        // Removing any SpringPanel stops a running spring animation from moving the view away from
        // the reset position.
        SpringPanel sp = m_view.GetComponent<SpringPanel>();
        if (sp != null)
        {
            DestroyImmediate(sp);
        }
        yield return new WaitForSeconds(0.02f);

        LotteryActivityData data = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;
        if (data != null)
        {
            // The heading uses the first result's time, or server time when there are no results;
            // both are seconds added to Helpers.GMT.
            long _time = data.todayResult.Count > 0 ? data.todayResult[0].time : Helpers.serverTime;
            DateTime time = Helpers.GMT.AddSeconds(_time);
            m_timeYearMonthDay.text = string.Format(Helpers.Language(Define.ID_Lottery_ResultBigTime), time.Year, time.Month, time.Day);
            // Rows beyond the result count are hidden rather than destroyed, so later refreshes
            // can reuse them.
            for (int i = data.todayResult.Count; i < m_item.Count; i++)
            {
                m_item[i].UnInit();
            }
            int count = 0;
            // The total is a plain sum, so results of 10, -5 and 20 show 25.
            for (int i = 0; i < data.todayResult.Count; i++)
            {
                count += data.todayResult[i].result;
            }
            m_award.text = count.ToString();
            yield return new WaitForSeconds(0.02f);
            for (int i = 0; i < data.todayResult.Count; i++)
            {
                if (i >= m_item.Count)
                {
                    LotteryTodayResultItem item = Instantiate(m_item[0]) as LotteryTodayResultItem;
                    item.transform.parent = m_item[0].transform.parent;
                    item.transform.localScale = Vector3.one;
                    item.transform.localRotation = Quaternion.identity;
                    m_item.Add(item);
                }
                // The last row is passed true so that its divider line is hidden.
                m_item[i].Init(data.todayResult[i], i == data.todayResult.Count - 1);
                // Rows are laid out by hand, downward: with a cellHeight of 60, the third row (i =
                // 2) sits at y = -120.
                m_item[i].transform.localPosition = Vector3.down * m_grid.cellHeight * i;
                yield return new WaitForSeconds(0.02f);
            }
        }
        yield return 0;
    }
}
