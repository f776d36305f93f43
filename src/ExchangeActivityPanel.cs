/*
 * Panel for an exchange activity. It shows the time and explanation texts, an open or not-open
 * header with a live countdown to the end, and a list of ExchangePrizeItem rows built by the
 * Refresh coroutine. Init caches the data, switches the header by state, restarts Refresh and
 * scrolls the clipped panel back to its origin. Open, Close and a successful claim all call Init
 * again with the cached data, while claim failures and single-prize refreshes go to the row whose
 * prizeIndex matches.
 */
using SingleInstance;
using System.Collections;
using System.Collections.Generic;
using UIInterfaces;
using UnityEngine;

// 兑换活动面板
public class ExchangeActivityPanel : ActivityPanelBase
{
    [SerializeField]
    private UILabel m_noOpent;

    [SerializeField]
    private UILabel m_countdownTitle;

    [SerializeField]
    private UILabel m_countdownContent;

    [SerializeField]
    private GameObject m_child;

    [SerializeField]
    private UIPanel m_panel;

    [SerializeField]
    private UIGrid m_grid;

    [SerializeField]
    private List<ExchangePrizeItem> m_prizes;

    /// <summary>
    /// Null when Init is given data of another type; activityId then returns 0 and the rest of Init
    /// is skipped.
    /// </summary>
    private ExchangeActivityData m_data;

    public override int activityId
    {
        get { return m_data == null ? 0 : m_data.id; }
    }

    // 倒计时
    private string countdown
    {
        get
        {
            // Seconds until endTime, clamped at 0, are split into days, hours, minutes and
            // seconds; e.g. 90061 left gives 1, 1, 1 and 1.
            long time = m_data.endTime - Helpers.serverTime;
            time = time <= 0 ? 0 : time;
            long day = time / 86400L;
            time = time % 86400L;
            long hour = time / 3600L;
            time = time % 3600L;
            long minute = time / 60L;
            long second = time % 60L;
            return string.Format(Helpers.Language(730005), day, hour, minute, second);
        }
    }

    protected override void Start()
    {
        base.Start();

        m_noOpent.text = Helpers.Language(900201);

        m_countdownTitle.text = Helpers.Language(730004);

        // Places the countdown value just to the right of the title, using the title's width after
        // its text is set.
        m_countdownContent.transform.localPosition = m_countdownTitle.transform.localPosition + Vector3.right * m_countdownTitle.width;
    }

    public override void Init(ActivityDataBase data)
    {
        base.Init(data);

        m_data = data as ExchangeActivityData;
        if (m_data != null)
        {
            m_activityTimeContent.text = m_data.activityTime;

            m_activityExplainContent.text = m_data.content;

            switch (m_data.state)
            {
                case ActivityState_Type.Open:
                    m_noOpent.gameObject.SetActive(false);
                    m_countdownTitle.gameObject.SetActive(true);
                    m_countdownContent.gameObject.SetActive(true);
                    break;
                case ActivityState_Type.Close:
                    m_noOpent.gameObject.SetActive(true);
                    m_countdownTitle.gameObject.SetActive(false);
                    m_countdownContent.gameObject.SetActive(false);
                    break;
            }
            // Stopping by name before starting means a second Init restarts the list build instead
            // of running two builds side by side.
            StopCoroutine("Refresh");
            StartCoroutine("Refresh");

            // 重置UIPanel位置
            if (m_panel != null)
            {
                // The clip offset and any SpringPanel target are zeroed as well, so the spring
                // does not pull the view back to its old scroll position.
                m_panel.transform.localPosition = Vector3.zero;
                m_panel.clipOffset = Vector2.zero;
                SpringPanel spring = m_panel.GetComponent<SpringPanel>();
                if (spring != null)
                {
                    spring.target = Vector3.zero;
                }
            }
        }
    }

    private IEnumerator Refresh()
    {
        // The list stays hidden while the rows are built, and is shown only after the grid is
        // repositioned.
        m_child.SetActive(false);

        Helpers.Constitute(ref m_prizes, m_data.prize.Count, true);
        for (int i = 0; i < m_prizes.Count; i++)
        {
            // Yields one frame before each row, so n rows take n frames to fill.
            yield return 0;

            if (i < m_data.prize.Count)
            {
                m_prizes[i].Init(m_data, m_data.prize[i]);
            }
            else
            {
                m_prizes[i].UnInit();
            }
        }
        m_grid.Reposition();

        m_child.SetActive(true);
    }

    private void Update()
    {
        if (m_data != null && m_data.state == ActivityState_Type.Open)
        {
            m_countdownContent.text = countdown;
        }
    }

    public override void Open()
    {
        base.Open();

        // Rebuilds the whole view from the cached data; Close below does the same.
        Init(m_data);
    }

    public override void Close()
    {
        base.Close();

        Init(m_data);
    }

    /// <summary>
    /// 状态改变
    /// </summary>
    public override void StateChange()
    {
        StopCoroutine("Refresh");
        StartCoroutine("Refresh");
    }

    public override void ReceivePrizeSuccess(int prizeIndex)
    {
        // A successful claim rebuilds the whole panel from the cached data, not only the claimed
        // row.
        Init(m_data);
    }

    public override void ReceivePrizeFail(int prizeIndex)
    {
        for (int i = 0; i < m_prizes.Count; i++)
        {
            if (m_prizes[i].prizeIndex == prizeIndex)
            {
                m_prizes[i].ReceivePrizeFail();
            }
        }
    }

    /// <summary>
    /// 刷新奖励
    /// </summary>
    public override void PrizeRefresh(int prizeIndex)
    {
        // Skipped while the panel is inactive; otherwise the matched row is set up again from the
        // data entry at its own list position.
        if (gameObject.activeInHierarchy)
        {
            for (int i = 0; i < m_prizes.Count; i++)
            {
                if (m_prizes[i].prizeIndex == prizeIndex)
                {
                    m_prizes[i].Init(m_data, m_data.prize[i]);
                    break;
                }
            }
        }
    }
}
