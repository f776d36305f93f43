/*
 * Shows the history of lottery draws. OnShow activates the view and sends a request for results.
 * When Lottery_ResultRefresh fires while the view is active, the ShowItem coroutine resets the
 * scroll view, sets a date header and rebuilds one row per result from a reusable pool, waiting
 * 0.02 s between steps. Rows are positioned by hand one grid cell height apart.
 */
using SingleInstance;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;

public class LotteryResult : MonoBehaviour
{
    [SerializeField]
    UILabel m_timeYearMonthDay = null;
    [SerializeField]
    UILabel m_tips = null;
    [SerializeField]
    UILabel m_periodsTitle = null;
    [SerializeField]
    UILabel m_timeTitle = null;
    [SerializeField]
    UILabel m_numberTitle = null;
    [SerializeField]
    UILabel m_countTitle = null;
    [SerializeField]
    UILabel m_bigOrSmallTitle = null;
    [SerializeField]
    UILabel m_singleOrDoubleTitle = null;

    [SerializeField]
    UIScrollView m_view = null;
    [SerializeField]
    UIGrid m_grid = null;
    /// <summary>
    /// Row pool in which element 0 is the template cloned for extra rows, so the list must not be
    /// empty when results outnumber it.
    /// </summary>
    [SerializeField]
    List<LotteryResultItem> m_item = null;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Lottery_ResultRefresh, RefreshShow);
    }

    private void Start()
    {
        m_tips.text = Helpers.Language(Define.ID_Lottery_ResultTips);
        m_periodsTitle.text = Helpers.Language(Define.ID_Lottery_ResultPeriods);
        m_timeTitle.text = Helpers.Language(Define.ID_Lottery_ResultOpenAwardTime);
        m_numberTitle.text = Helpers.Language(Define.ID_Lottery_ResultOpenNumber);
        m_countTitle.text = Helpers.Language(Define.ID_Lottery_ResultCount);
        m_bigOrSmallTitle.text = Helpers.Language(Define.ID_Lottery_ResultBigSamll);
        m_singleOrDoubleTitle.text = Helpers.Language(Define.ID_Lottery_ResultSingleDouble);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Lottery_ResultRefresh, RefreshShow);
    }

    /// <summary>
    /// Only sends the result request. The rows are rebuilt later by RefreshShow when
    /// Lottery_ResultRefresh fires, not here.
    /// </summary>
    public void OnShow()
    {
        this.gameObject.SetActive(true);

        c2gs_open_result open = new c2gs_open_result();
        SingleInstance.SingleInstance<MapServer>.instance.Send(open, GameCode.cmd_c2gs_open_result);
    }

    public void OnHide()
    {
        this.gameObject.SetActive(false);
    }

    void RefreshShow()
    {
        // Skipped while inactive. Restarting by name keeps only one build running at a time.
        if (this.gameObject.activeInHierarchy)
        {
            StopCoroutine("ShowItem");
            StartCoroutine("ShowItem");
        }
    }

    IEnumerator ShowItem()
    {
        // Moves the list back to the top and removes any SpringPanel so an ongoing spring motion
        // does not move it again.
        m_view.transform.localPosition = Vector3.zero;
        m_view.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        SpringPanel sp = m_view.GetComponent<SpringPanel>();
        if (sp != null)
            DestroyImmediate(sp);

        yield return new WaitForSeconds(0.02f);

        LotteryActivityData data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;
        if (data != null)
        {
            // The date header uses the first result's time, or the current server time when there
            // are no results. That value is added as seconds to Helpers.GMT before year, month and
            // day are read.
            long time = data.resultData.Count <= 0 ? Helpers.serverTime : data.resultData[0].time ;
            DateTime dt = Helpers.GMT.AddSeconds((double)time);
            m_timeYearMonthDay.text = string.Format(Helpers.Language(Define.ID_Lottery_ResultBigTime), dt.Year, dt.Month, dt.Day);

            // Rows beyond the result count are hidden but kept for reuse.
            for (int i = data.resultData.Count; i < m_item.Count; i++)
            {
                m_item[i].UnInit();
            }

            for (int i = 0; i < data.resultData.Count; i++)
            {
                if (i >= m_item.Count)
                {
                    LotteryResultItem item = Instantiate(m_item[0]) as LotteryResultItem;
                    item.transform.parent = m_item[0].transform.parent;
                    item.transform.localScale = Vector3.one;
                    item.transform.localRotation = Quaternion.identity;
                    m_item.Add(item);
                }

                m_item[i].Init(data.resultData[i], i == (data.resultData.Count - 1));

                // Row i sits at y = -cellHeight * i, so with cellHeight 40, row 2 is at -80.
                m_item[i].transform.localPosition = Vector3.down * m_grid.cellHeight * i;

                yield return new WaitForSeconds(0.02f);
            }
        }

        yield return 0;
    }
}
