/*
 * Drives a lucky-turntable activity panel: Init fills the labels, spin buttons and prize cells
 * from TurntableActivityData, and Update keeps the countdown ticking while the activity is open. A
 * spin button sends a c2gs_lucky_turntable request and disables both buttons. The reply arrives
 * through UIEventManager events subscribed in Awake. On success the result is stored and a
 * selection frame is animated across the prize cells before PopProp shows the won items. On
 * failure the buttons are re-enabled. m_isNeedReceivePrize links these steps: it marks a running
 * animation whose None-type request is still owed, sent either when the animation ends or when the
 * panel is disabled first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;

public class TurntableActivityPanel : ActivityPanelBase
{
    /// <summary>
    /// Reports 0 until Init has received a TurntableActivityData, then the data's id.
    /// </summary>
    public override int activityId { get { return (m_data == null) ? 0 : m_data.id; } }

    [SerializeField]
    private UILabel m_noOpent;      // 没有开启
    [SerializeField]
    private UILabel m_countdownTitle;       // 倒计时标题
    [SerializeField]
    private UILabel m_countdownContent;     // 倒计时内容
    [SerializeField]
    private UILabel m_freeTimeText;     // 单次免费次数
    [SerializeField]
    private UILabel m_onceSpend;        // 单次消费
    [SerializeField]
    private UILabel m_onceButtonText;  // 单次按钮文字
    [SerializeField]
    private UILabel m_ticketNum;   // 福运券数量
    [SerializeField]
    private UIButton m_onceButton;      // 单次按钮  
    [SerializeField]
    private UILabel m_tenTimeSpend;        // 十次消费
    [SerializeField]
    private UILabel m_tenTimeButtonText;   // 十次按钮文字
    [SerializeField]
    private UIButton m_tenTimeButton;      // 十次按钮  
    [SerializeField]
    private GameObject m_select;    // 选中框
    [SerializeField]
    private GameObject m_success;   // 随机完成后显示内容
    [SerializeField]
    private UILabel m_tipsTitle;      // 说明标题
    [SerializeField]
    private UILabel m_tips;       // 说明文字
    [SerializeField]
    private UILabel m_winning;      // 中奖名单文字
    [SerializeField]
    private UIGrid m_prizeGrid;           // 奖励Grid
    [SerializeField]
    private List<Prop> m_prop;           // 奖励
    [SerializeField]
    private List<Prop> m_prize;         // 获得的奖励
    [SerializeField]
    private UILabel m_count;

    /// <summary>
    /// Set when a spin animation starts and cleared once its None-type request has gone out, so
    /// that request is sent once whether the animation finishes or the panel is disabled.
    /// </summary>
    private bool m_isNeedReceivePrize;

    private string countdown
    {
        get
        {
            // Remaining seconds, clamped at zero after the end time, are split into days, hours,
            // minutes and seconds; for example 90061 seconds gives 1, 1, 1, 1.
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

    private TurntableActivityData m_data;

    private void Awake()
    {
        // Subscribed in Awake rather than Start so spin results are received even before the panel
        // is first shown; OnDestroy removes the handlers.
        UIEventManager.instance.AddEvent<IList<lucky_turntable_item>>(UIEventEnum.TurntableSuccess, TurntableSuccess);
        UIEventManager.instance.AddEvent(UIEventEnum.TurntableCountOrRankingChange, TurntableCountOrRankingChange);
        UIEventManager.instance.AddEvent(UIEventEnum.TurntableFail, TurntableFail);
    }

    protected override void Start()
    {
        base.Start();
        m_noOpent.text = Helpers.Language(900201);
        m_countdownTitle.text = Helpers.Language(730004);
        // Puts the countdown value right after the title by offsetting it by the title's width;
        // this runs once, so a later change to the title text won't move it.
        m_countdownContent.transform.localPosition = m_countdownTitle.transform.localPosition + Vector3.right * m_countdownTitle.width;
        m_tenTimeButtonText.text = Helpers.Language(10079);
        m_tipsTitle.text = Helpers.Language(900286);
        m_tips.text = Helpers.Language(10095);
        m_winning.text = Helpers.Language(900287);
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<IList<lucky_turntable_item>>(UIEventEnum.TurntableSuccess, TurntableSuccess);
        UIEventManager.instance.RemoveEvent(UIEventEnum.TurntableCountOrRankingChange, TurntableCountOrRankingChange);
        UIEventManager.instance.RemoveEvent(UIEventEnum.TurntableFail, TurntableFail);
    }

    private void OnDisable()
    {
        // Disabling the object stops the animation coroutine, so PopProp would never send the
        // pending request; it is sent here instead.
        if (m_isNeedReceivePrize)
        {
            m_isNeedReceivePrize = false;
            SendTurntable(Turntable_Type.None);
        }
    }

    private void TurntableSuccess(IList<lucky_turntable_item> itemIds)
    {
        m_data.itemIds = itemIds;
        // An empty result skips the animation and only refreshes the ticket count.
        if (m_data.itemIds.Count > 0)
        {
            // When the panel is hidden no animation can run, so the None-type request is sent at
            // once.
            if (gameObject.activeInHierarchy)
            {
                // The frame's path is four full laps over the prize cells and then a partial lap
                // that stops on the first cell matching the first returned item by id and count.
                // With 8 cells and a match at index 2 the path has 32 + 3 = 35 steps. If nothing
                // matches, the partial lap covers every cell.
                List<Prop> list = new List<Prop>();
                for (int j = 0; j < 4; j++)
                {
                    for (int i = 0; i < m_prop.Count; i++)
                    {
                        list.Add(m_prop[i]);
                    }
                }
                for (int i = 0; i < m_prop.Count; i++)
                {
                    list.Add(m_prop[i]);
                    if (m_prop[i].prop.def.m_id == m_data.itemIds[0].item_data_id && m_prop[i].prop.number == m_data.itemIds[0].cnt)
                    {
                        break;
                    }
                }
                m_isNeedReceivePrize = true;
                // StopCoroutine by name only stops coroutines started by name, so both calls use
                // the string; a new result restarts the animation from its first step.
                StopCoroutine("TurntableStart");
                StartCoroutine("TurntableStart", list);
            }
            else
            {
                SendTurntable(Turntable_Type.None);
            }
        }
        TurntableTicketNumberChange();
    }

    /// <summary>
    /// Moves the selection frame to each cell in the path in turn, playing a sound per step, and
    /// shows the prizes through PopProp when the path ends.
    /// </summary>
    private IEnumerator TurntableStart(List<Prop> list)
    {
        int number = 6;
        m_select.SetActive(true);
        float time = 0.05f;
        for (int i = 0; i < list.Count; i++)
        {
            AudioPlayHelper.PlaySFX(4016);
            m_select.transform.localPosition = list[i].transform.localPosition;
            if (i < number)
            {
                // The first six steps speed up: 0.41 s at step 0, 0.37 s at step 1, down to 0.05 s
                // at step 5. Step 0 subtracts 0 rather than 1 squared.
                time = 0.05f + 0.01f * (Mathf.Pow(number, 2) - (i == 0 ? 0 : Mathf.Pow(i + 1, 2)));
            }
            else if (i > list.Count - number)
            {
                int count = i + number - list.Count;
                time = 0.05f + 0.038f * Mathf.Pow(count, 2);
            }
            yield return new WaitForSeconds(time);
        }
        PopProp();
    }

    /// <summary>
    /// 弹出奖励
    /// </summary>
    private void PopProp()
    {
        // Nothing is shown if no result has been stored.
        if (m_data.itemIds!=null)
        {
            // Clearing the flag here keeps OnDisable from sending a second request for the same
            // spin.
            if (m_isNeedReceivePrize)
            {
                m_isNeedReceivePrize = false;
                SendTurntable(Turntable_Type.None);
            }
            // After m_prize is built for the result count, each cell within the results shows that
            // item and count, and any other cell is reset.
            Helpers.Constitute(ref m_prize, m_data.itemIds.Count);
            for (int i = 0; i < m_prize.Count; i++)
            {
                if (i < m_data.itemIds.Count)
                {
                    m_prize[i].Set(new PropData(m_data.itemIds[i].item_data_id, m_data.itemIds[i].cnt));
                }
                else
                {
                    m_prize[i].Reset();
                }
            }
            m_prizeGrid.repositionNow = true;
            m_success.SetActive(true);
            AudioPlayHelper.PlaySFX(4017);
        }
    }

    /// <summary>
    /// 转盘失败
    /// </summary>
    private void TurntableFail()
    {
        // Both buttons were disabled when the request was sent. A success leaves them disabled
        // until Init runs again, for example from IKnowButtonOnClick.
        m_onceButton.isEnabled = true;
        m_tenTimeButton.isEnabled = true;
        UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(900262));
    }

    /// <summary>
    /// Also resets the spin view each time it runs: buttons enabled, selection frame and result
    /// overlay hidden. Data of another type leaves the panel untouched.
    /// </summary>
    public override void Init(ActivityDataBase data)
    {
        base.Init(data);
        m_data = data as TurntableActivityData;
        if (m_data != null)
        {
            m_onceButton.isEnabled = true;
            m_tenTimeButton.isEnabled = true;
            m_activityTimeContent.text = m_data.activityTime;
            m_activityExplainContent.text = m_data.content;
            m_ticketNum.text = Helpers.GetPileNumber(20000204).ToString();
            // Any state other than Close or Open leaves these three labels as they were.
            switch (m_data.state)
            {
                case ActivityState_Type.Close:
                    m_noOpent.gameObject.SetActive(true);
                    m_countdownTitle.gameObject.SetActive(false);
                    m_countdownContent.gameObject.SetActive(false);
                    break;
                case ActivityState_Type.Open:
                    m_noOpent.gameObject.SetActive(false);
                    m_countdownTitle.gameObject.SetActive(true);
                    m_countdownContent.gameObject.SetActive(true);
                    break;
            }
            // While free spins remain, the single button shows the free count instead of a price.
            switch (m_data.freeTime > 0)
            {
                case true:
                    m_freeTimeText.gameObject.SetActive(true);
                    m_onceSpend.gameObject.SetActive(false);
                    m_freeTimeText.text = string.Format(Helpers.Language(10080), m_data.freeTime);
                    m_onceButtonText.text = Helpers.Language(10077);
                    break;
                case false:
                    m_freeTimeText.gameObject.SetActive(false);
                    m_onceSpend.gameObject.SetActive(true);
                    m_onceButtonText.text = Helpers.Language(10078);
                    m_onceSpend.text = m_data.onceSpend.ToString();
                    break;
            }
            m_tenTimeSpend.text = m_data.tenTimeSpend.ToString();
            // Prize cells past the data's prop list are reset, and props beyond m_prop.Count have
            // no cell.
            for (int i = 0; i < m_prop.Count; i++)
            {
                if (i < m_data.props.Count)
                {
                    m_prop[i].Set(m_data.props[i]);
                }
                else
                {
                    m_prop[i].Reset();
                }
            }
            m_select.SetActive(false);
            m_success.SetActive(false);
            TurntableCountOrRankingChange();
        }
    }

    private void Update()
    {
        // The countdown text is refreshed every frame, but only while the activity is open.
        if (m_data != null && m_data.state == ActivityState_Type.Open)
        {
            m_countdownContent.text = countdown;
        }
    }

    public void OnceButtonOnClick()
    {
        // Checks run in order: free spins first, then the item counted under 20000204 (the same
        // count m_ticketNum shows) behind a confirmation dialog, then gold against onceSpend,
        // which opens a recharge dialog when short. Each path that sends a request disables both
        // buttons.
        switch (m_data.state==ActivityState_Type.Open)
        {
            case true:
                switch (m_data.freeTime > 0)
                {
                    case true:
                        SendTurntable(Turntable_Type.Free);
                        m_onceButton.isEnabled = false;
                        m_tenTimeButton.isEnabled = false;
                        break;
                    case false:
                        if (UIHelper.GetItemNumber(20000204) > 0)
                        {
                            UICommonHint commonHint1 = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
                            commonHint1.SetHint(HintType.HintTypeTowButton, Helpers.Language(40048), Helpers.Language(70002), () =>
                            {
                                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            }, Helpers.Language(70001), () =>
                            {
                                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                                SendTurntable(Turntable_Type.Once);
                                m_onceButton.isEnabled = false;
                                m_tenTimeButton.isEnabled = false;
                            });
                        }
                        else if (Helpers.playerData.m_gold < m_data.onceSpend)
                        {
                            string content = Helpers.Language(100016);
                            UICommonHint commonHint1 = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
                            commonHint1.SetHint(HintType.HintTypeTowButton, content, Helpers.Language(70002), () =>
                            {
                                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            }, Helpers.Language(70339), () =>
                            {
                                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                                Helpers.instance.OpenRecharge(string.Empty);
                            });
                        }
                        else
                        {
                            SendTurntable(Turntable_Type.Once);
                            m_onceButton.isEnabled = false;
                            m_tenTimeButton.isEnabled = false;
                        }
                        break;
                }
                break;
            case false:
                // When the activity isn't open a message is posted and nothing is sent.
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70352));
                break;
        }
    }

    public void TenTimeButtonOnClick()
    {
        switch (m_data.state==ActivityState_Type.Open)
        {
            case true:
                // Unlike the single spin, this skips the free and item checks and only compares
                // gold with tenTimeSpend.
                if (Helpers.playerData.m_gold < m_data.tenTimeSpend)
                {
                    string content = Helpers.Language(100016);
                    UICommonHint commonHint1 = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
                    commonHint1.SetHint(HintType.HintTypeTowButton, content, Helpers.Language(70002), () =>
                    {
                        UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    }, Helpers.Language(70339), () =>
                    {
                        UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        Helpers.instance.OpenRecharge(string.Empty);
                    });
                }
                else
                {
                    SendTurntable(Turntable_Type.TenTime);
                    m_onceButton.isEnabled = false;
                    m_tenTimeButton.isEnabled = false;
                }
                break;
            case false:
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70352));
                break;
        }
    }

    public void IKnowButtonOnClick()
    {
        // Re-applying the current data hides the result overlay and selection frame and re-enables
        // both spin buttons.
        Init(m_data);
    }

    private void SendTurntable(Turntable_Type type)
    {
        // Every server request from this panel goes through here, with the type sent as its int
        // value.
        c2gs_lucky_turntable proto = new c2gs_lucky_turntable();
        proto.type = (int)type;
        MapServer.instance.Send(proto, GameCode.cmd_c2gs_lucky_turntable);
    }

    private void TurntableCountOrRankingChange()
    {
        // Skipped while hidden; Init calls it again so the count catches up.
        if (gameObject.activeInHierarchy)
        {
            m_count.text = string.Format(Helpers.Language(901117), m_data.count);
        }
    }

    private void TurntableTicketNumberChange()
    {
        // Runs after every success event, including empty results.
        m_ticketNum.text = Helpers.GetPileNumber(20000204).ToString();
    }
}
