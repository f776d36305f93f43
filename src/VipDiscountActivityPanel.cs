/*
 * Shows a VIP discount activity as a scrollable list of VipDiscountPrizeItem entries built from
 * VipDiscountActivityData. Init fills the texts and the countdown and state visibility, restarts
 * the Refresh coroutine and scrolls the list back to its start. Refresh rebuilds the entries while
 * their parent is hidden, then repositions the grid a frame later. Open and Close re-run Init with
 * the stored data, StateChange only rebuilds the list, and prize results are passed to entries
 * matching a prizeIndex.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VipDiscountActivityPanel : ActivityPanelBase
{
    /// <summary>
    /// Reports 0 until Init has received a VipDiscountActivityData.
    /// </summary>
    public override int activityId { get { return (m_data == null) ? 0 : m_data.id; } }

    [SerializeField]
    private GameObject m_countdownObj;    // 倒计时节点
    [SerializeField]
    private UILabel m_noOpent;      // 没有开启
    [SerializeField]
    private UILabel m_countdownTitle;       // 倒计时标题
    [SerializeField]
    private UILabel m_countdownContent;     // 倒计时内容
    [SerializeField]
    private GameObject m_child;
    [SerializeField]
    private UIPanel m_panel;       //控制Panel
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private List<VipDiscountPrizeItem> m_prizes;       //折扣列表

    private string countdown
    {
        get
        {
            // Same clamped day, hour, minute and second split as the turntable panel.
            long time = m_data.endTime - Helpers.serverTime;
            time = (time <= 0) ? 0 : time;
            long d = time / 86400;
            time %= 86400;
            long h = time / 3600;
            time %= 3600;
            long m = time / 60;
            long s = time % 60;
            return string.Format(Helpers.Language(730005), d, h, m, s);
        }
    }

    private VipDiscountActivityData m_data;

    protected override void Start()
    {
        base.Start();
        m_noOpent.text = Helpers.Language(900201);
        m_countdownTitle.text = Helpers.Language(730004);
        // Offsets the countdown value by the title's width so it follows the title.
        m_countdownContent.transform.localPosition = m_countdownTitle.transform.localPosition + Vector3.right * m_countdownTitle.width;
    }

    public override void Init(ActivityDataBase data)
    {
        base.Init(data);
        m_data = data as VipDiscountActivityData;
        if (m_data != null)
        {
            m_activityTimeContent.text = m_data.activityTime;
            m_activityExplainContent.text = m_data.content;
            // The countdown node follows the data's flag, separately from the open/closed labels
            // below.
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
            // Restarting by name drops any rebuild still waiting for its frame.
            StopCoroutine("Refresh");
            StartCoroutine("Refresh");
            if (m_panel != null)
            {
                //修正拖拽后的错误现象
                m_panel.transform.localPosition = Vector3.zero;
                m_panel.clipOffset = Vector2.zero;
                // An active SpringPanel would keep moving the list toward its old target, so the
                // target is zeroed too.
                SpringPanel spring = m_panel.GetComponent<SpringPanel>();
                if (spring != null)
                    spring.target = Vector3.zero;
            }
        }
    }
    private IEnumerator Refresh()
    {
        // The parent stays hidden while entries are filled, so a half-built list is not shown.
        m_child.SetActive(false);
        // Entries are sized to the prize count, and any position past the data is uninitialised.
        Helpers.Constitute(ref m_prizes, m_data.prize.Count, true);
        for (int i = 0; i < m_prizes.Count; i++)
        {
            if(i < m_data.prize.Count)
            {
                m_prizes[i].Init(m_data , m_data.prize[i]);
            }  
            else
            {
                m_prizes[i].UnInit();
            }    
        }
        // Waiting one frame before Reposition lets the entry changes take effect first.
        yield return 0;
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
        // Opening and closing both rebuild the panel from the stored data.
        Init(m_data);
    }

    public override void Close()
    {
        base.Close();
        Init(m_data);
    }

    public override void StateChange()
    {
        StopCoroutine("Refresh");
        StartCoroutine("Refresh");
    }

    public override void ReceivePrizeFail(int prizeIndex)
    {
        // Every entry with a matching prizeIndex is told, not just the first.
        for (int i = 0; i < m_prizes.Count; i++)
        {
            if (m_prizes[i].prizeIndex == prizeIndex)
            {
                m_prizes[i].ReceivePrizeFail();
            }
        }
    }

    public override void PrizeRefresh(int prizeIndex)
    {
        // Skipped while hidden, since Refresh rebuilds every entry anyway.
        if (gameObject.activeInHierarchy)
        {
            for (int i = 0; i < m_prizes.Count; i++)
            {
                if (m_prizes[i].prizeIndex == prizeIndex)
                {
                    // The first matching entry is re-initialised with the prize at its own list
                    // position.
                    m_prizes[i].Init(m_data, m_data.prize[i]);
                    break;
                }
            }
        }
    }
}
