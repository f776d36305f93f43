/*
 * Shows a new-server login activity: its header text, a live close countdown and a scrollable grid
 * of NewServiceLoginPrizeItem entries built from the activity's prize list. Init caches the data,
 * sets header and visibility from the activity state, restarts the Refresh coroutine and scrolls
 * the panel back to its origin. Open and Close both re-run Init on the cached data. Update
 * rewrites the countdown text every frame while the activity is Open. Server results come back
 * through ReceivePrizeFail and PrizeRefresh, which find items by prize index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新服登入活動
/// </summary>
public class NewServiceLoginActivityPanel : ActivityPanelBase
{
    [SerializeField]
    private GameObject m_countdownObj; //顯示關閉時間物件   
    [SerializeField]
    private UILabel m_noOpent; // 未开启提示
    [SerializeField]
    private UILabel m_countdownTitle; // 关闭倒计时标题
    [SerializeField]
    private UILabel m_countdownContent; // 关闭倒计时

    [SerializeField]
    private GameObject m_child; // 充值道具子节点
    [SerializeField]
    private UIPanel m_panel; // UIPanel
    [SerializeField]
    private UIGrid m_grid; // 充值道具网格
    [SerializeField]
    private List<NewServiceLoginPrizeItem> m_prizes; // 充值道具

    /// <summary>
    /// Set by each Init; null until the first Init or when the passed data is not a
    /// RewardUsualActivityDataBase, and then Update writes no countdown.
    /// </summary>
    private RewardUsualActivityDataBase m_data;

    /// <summary>
    /// 活动ID
    /// </summary>
    public override int activityId { get { return m_data == null ? 0 : m_data.id; } }

    /// <summary>
    /// 计时文字
    /// </summary>
    private string countdown
    {
        get
        {
            // Remaining seconds, floored at zero so an expired activity shows all zeros. For
            // example, 90061 seconds left splits into 1 day, 1 hour, 1 minute and 1 second.
            long time = m_data.endTime - Helpers.serverTime;
            time = time <= 0L ? 0L : time;

            long dayValue = time / 86400;
            time = time % 86400;
            long hourValue = time / 3600;
            time = time % 3600;
            long minuteValue = time / 60;
            long secondValue = time % 60;
            return string.Format(Helpers.Language(730005), dayValue, hourValue, minuteValue, secondValue);
        }
    }

    /// <summary>
    /// 开始
    /// </summary>
    protected override void Start()
    {
        base.Start();
        m_noOpent.text = Helpers.Language(900201);
        m_countdownTitle.text = Helpers.Language(730004);
        // Puts the countdown value directly to the right of its title by shifting it by the
        // title's width.
        m_countdownContent.transform.localPosition = m_countdownTitle.transform.localPosition + Vector3.right * m_countdownTitle.width;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init(ActivityDataBase data)
    {
        base.Init(data);
        m_data = data as RewardUsualActivityDataBase;
        if (m_data != null)
        {
            m_activityTimeContent.text = m_data.activityTime;
            m_activityExplainContent.text = m_data.content;

            // Countdown container visibility follows the data flag, while the switch below picks
            // between the countdown and the not-open hint; any state other than Open or Close
            // leaves those widgets as they were.
            m_countdownObj.SetActive(m_data.isHaveCountdown);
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

            // Both calls use the string overload, so stopping first keeps two rebuild passes from
            // running at once when Init is called again.
            StopCoroutine("Refresh");
            StartCoroutine("Refresh");

            if (m_panel != null)
            {
                // Resets the scroll view to the top: position, clip offset and any SpringPanel
                // target all go to zero, so a spring still in motion does not pull the list back
                // to its old offset.
                m_panel.transform.localPosition = Vector3.zero;
                m_panel.clipOffset = Vector2.zero;
                SpringPanel springPanel = m_panel.GetComponent<SpringPanel>();
                if (springPanel != null)
                {
                    springPanel.target = Vector3.zero;
                }
            }
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    /// <returns></returns>
    private IEnumerator Refresh()
    {
        // Hides the list while it is rebuilt.
        m_child.SetActive(false);
        Helpers.Constitute(ref m_prizes, m_data.prize.Count);
        // Walks the whole item list after Constitute: item i gets prize i, and any entry beyond
        // the prize count is hidden through UnInit, so item order matches prize order.
        for (int i = 0; i < m_prizes.Count; ++i)
        {
            if (i < m_data.prize.Count)
            {
                m_prizes[i].Init(m_data, m_data.prize[i]);
            }
            else
            {
                m_prizes[i].UnInit();
            }
        }
        // Waits one frame before laying out the grid, so the items' activation changes from this
        // pass are in place when Reposition runs.
        yield return 0;
        m_grid.Reposition();
        m_child.SetActive(true);
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void Update()
    {
        // Refreshes only while Open; in any other state the label keeps its last text.
        if (m_data != null && m_data.state == ActivityState_Type.Open) // 倒计时
        {
            m_countdownContent.text = countdown;
        }
    }

    /// <summary>
    /// 打开
    /// </summary>
    public override void Open()
    {
        base.Open();
        // Re-applies the cached data so the panel shows current state each time it is shown or
        // hidden.
        Init(m_data);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public override void Close()
    {
        base.Close();
        Init(m_data);
    }

    /// <summary>
    /// 状态修改
    /// </summary>
    public override void StateChange()
    {
        // Rebuilds only the prize list; header text and scroll position are left as they are.
        StopCoroutine("Refresh");
        StartCoroutine("Refresh");
    }

    /// <summary>
    /// 领取奖励失败
    /// </summary>
    public override void ReceivePrizeFail(int prizeIndex)
    {
        // Forwards the failure to every item with a matching index, which re-enables its button.
        for (int i = 0; i < m_prizes.Count; ++i)
        {
            if (m_prizes[i].prizeIndex == prizeIndex)
            {
                m_prizes[i].ReceivePrizeFail();
            }
        }
    }

    /// <summary>
    /// 奖励刷新
    /// </summary>
    /// <param name="prizeIndex"> 奖励下标 </param>
    public override void PrizeRefresh(int prizeIndex)
    {
        // Rebuilds only when the panel is visible; a hidden panel is brought up to date by the
        // next Open.
        if (gameObject.activeInHierarchy) // 判断为了性能考虑
        {
            for (int i = 0; i < m_prizes.Count; ++i)
            {
                if (m_prizes[i].prizeIndex == prizeIndex)
                {
                    // Uses the item's list position to pick its prize, which holds because Refresh
                    // fills item i from prize i; stops at the first match.
                    m_prizes[i].Init(m_data, m_data.prize[i]);
                    break;
                }
            }
        }
    }
}
