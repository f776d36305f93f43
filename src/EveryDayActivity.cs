/*
 * Shows a daily purchase activity with a day-based countdown and three prize packages, and drives
 * buying them. Refresh fills or creates the EveryDayItem rows, whose clicks come back through the
 * ActivityEveryDay event to OnClickCall. If a package's prerequisite is missing, OnClickCall
 * offers to send the player to recharge. Otherwise it stores the package's pay id in cur_payID and
 * asks the server for the pay type. The answer arrives as a PaidByType broadcast, which PaidType
 * handles while the panel is enabled, routing the purchase for cur_payID by that type.
 */
using System.Collections;
using System.Collections.Generic;
using SingleInstance;
using UnityEngine;

public class EveryDayActivity : ActivityPanelBase
{
    [SerializeField]
    private GameObject m_countdownObj;

    [SerializeField]
    private UILabel m_noOpent;

    [SerializeField]
    private UILabel m_countdownTitle;

    [SerializeField]
    private UILabel m_countdownContent;

    [SerializeField]
    private GameObject m_child;

    [SerializeField]
    private UIGrid m_grid;

    private EveryDayActivityData m_data;

    /// <summary>
    /// Rows reused across refreshes. Refresh appends each newly created row here, so later
    /// refreshes reuse it.
    /// </summary>
    [SerializeField]
    private List<EveryDayItem> m_prizes;
    [SerializeField]
    private GameObject pre;
    /// <summary>
    /// Pay id of the last package clicked. OnClickCall sets it before the pay-type request, and
    /// PaidType reads it when the reply arrives.
    /// </summary>
    private int cur_payID;

    private void Awake()
    {
        // This listener lasts for the panel's lifetime, while the pay-type listener is only
        // attached while the panel is enabled. A pay-type reply that arrives while the panel is
        // disabled is therefore not handled here.
        SingleInstance<UIEventManager>.instance.AddEvent<int, PrizeData>(UIEventEnum.ActivityEveryDay, OnClickCall);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<int, PrizeData>(UIEventEnum.ActivityEveryDay, OnClickCall);
    }

    private void OnEnable()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<int>(VIPBroadcast.PaidByType, PaidType);
    }
    private void OnDisable()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<int>(VIPBroadcast.PaidByType, PaidType);
    }

    public override int activityId
    {
        get
        {
            return m_data != null ? m_data.id : 0;
        }
    }

    private string countdown
    {
        get
        {
            // Remaining seconds, clamped at zero, are split into days, hours, minutes and seconds:
            // 90061 gives 1, 1, 1, 1.
            long num = m_data.endTime - Helpers.serverTime;
            num = num <= 0 ? 0 : num;
            long num2 = num / 86400;
            num %= 86400;
            long num3 = num / 3600;
            num %= 3600;
            long num4 = num / 60;
            long num5 = num % 60;
            return string.Format(Helpers.Language(730005), new object[]
			{
				num2,
				num3,
				num4,
				num5
			});
        }
    }

    protected override void Start()
    {
        base.Start();
        m_noOpent.text = Helpers.Language(900201);
        m_countdownTitle.text = Helpers.Language(730004);
    }

    public override void Init(ActivityDataBase data)
    {
        base.Init(data);
        m_data = (data as EveryDayActivityData);
        if (m_data != null)
        {
            m_activityTimeContent.text = m_data.activityTime;
            m_activityExplainContent.text = m_data.content;
            // The whole countdown block is hidden for data without a countdown, regardless of the
            // state toggles below.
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
            // Stopping first keeps an earlier Refresh run from finishing after the new one starts.
            StopCoroutine("Refresh");
            StartCoroutine("Refresh");
        }
    }

    private IEnumerator Refresh()
    {
        foreach (EveryDayItem item in m_prizes)
        {
            item.gameObject.SetActive(false);
        }
        // Exactly three packages are shown, so m_data.prize must hold at least three entries.
        // Existing rows are reused in order, and missing ones are instantiated from pre under the
        // grid.
        for (int i = 0; i < 3; i++)
        {
            if (i < m_prizes.Count)
            {
                m_prizes[i].SetData(m_data, m_data.prize[i], i);
                m_prizes[i].gameObject.SetActive(true);
            }
            else
            {
                GameObject itemObj = Instantiate(pre) as GameObject;
                if (itemObj != null)
                {
                    itemObj.name = Helpers.DeleteClone(itemObj.name);
                    itemObj.transform.parent = m_grid.transform;
                    itemObj.transform.localPosition = Vector3.zero;
                    itemObj.transform.localScale = Vector3.one;
                    EveryDayItem getItem = itemObj.GetComponent<EveryDayItem>();
                    getItem.SetData(m_data, m_data.prize[i], i);
                    itemObj.SetActive(true);
                    m_prizes.Add(getItem);
                }   
            }
        }
        // The container is shown and the grid repositioned one frame after the rows are set.
        yield return 0;
        m_child.SetActive(true);
        m_grid.Reposition();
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
        // Re-runs Init with the bound data when the panel opens, which refreshes the labels and
        // restarts Refresh.
        Init(m_data);
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Only the prize rows are rebuilt; labels and countdown visibility wait for the next Init.
    /// </summary>
    public override void StateChange()
    {
        StopCoroutine("Refresh");
        StartCoroutine("Refresh");
    }

    private void OnClickCall(int index, PrizeData prData)
    {
        // Indexes 0 and 1 check the two month-card purchase flags, and index 2 checks VIP level
        // against the prize condition. When a check fails, a hint offers to open recharge and the
        // method returns without buying.
        PointCardActivityDataBase monethCard = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
        switch (index)
        {
            case 0:
                if (!monethCard.isBuy)
                {
                    // The confirm callback opens recharge through JLBtnCallBack and then closes
                    // the hint; the other callback only closes the hint.
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.NULL, string.Format(Helpers.Language(952351), Helpers.Language(952108)),
                        SingleInstance<LanguageManager>.instance.GetValueById(70002),
                        () => {
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                            return;
                        },
                        Helpers.Language(40002),
                        () =>
                        {
                            JLBtnCallBack(index);
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                            return;
                        });
                    return;
                }
                break;
            case 1:
                if (!monethCard.isBuy2)
                {
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.NULL, string.Format(Helpers.Language(952351), Helpers.Language(952109)),
                        SingleInstance<LanguageManager>.instance.GetValueById(70002),
                        () => {
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                            return;
                        },
                        Helpers.Language(40002),
                        () =>
                        {
                            JLBtnCallBack(index);
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                            return;
                        });
                    return;
                }
                break;
            case 2:
                if (Helpers.playerData.m_vipLevel < prData.condition)
                {
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.NULL, string.Format(Helpers.Language(952354), prData.condition),
                        SingleInstance<LanguageManager>.instance.GetValueById(70002),
                        () => {
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                            return;
                        },
                        Helpers.Language(952357),
                        () =>
                        {
                            JLBtnCallBack(index);
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                            return;
                        });
                    return;
                }
                break;
        }
        // Reached when the prerequisite is met or the index is outside 0 to 2.
        cur_payID = prData.param1;
        ButtonOnClick();
    }

    public void JLBtnCallBack(int index)
    {
        // The reward panel is closed and the UI state cleared before recharge opens; index is not
        // used.
        SingleInstance<UIManager>.instance.Close<UIRewardActivity>();
        SingleInstance<UIManager>.instance.ClearState();
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance<Helpers>.instance.OpenRecharge(string.Empty);
    }

    public void ButtonOnClick()
    {
        // Sends an empty pay-type request. The answer comes back as the PaidByType broadcast,
        // which PaidType handles.
        ProtoNetWorkMessage.c2gs_pay_type c2gs_pay_type = new ProtoNetWorkMessage.c2gs_pay_type();
        SingleInstance<MapServer>.instance.Send(c2gs_pay_type, ProtoNetWorkMessage.GameCode.cmd_c2gs_pay_type);
    }

    private void PaidType(int type)
    {
        // The package is resolved from cur_payID, which OnClickCall set.
        PayDef dataByID = SingleInstance<PayDefManager>.instance.GetDataByID(cur_payID);
        // Type 0 shows a message, 1 sends the purchase through GoogleAIPManager, 2 through
        // TimePay, and 3 as a pay_buy message to the map server; other values do nothing.
        switch (type)
        {
            case 0:
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950102));
                break;
            case 1:
                {
                    // The MD5 hash of the current local time's binary form is passed as the third
                    // argument of SendPayMsg.
                    long dvalue = System.DateTime.Now.ToBinary();
                    string md5String = Helpers.GetMD5(dvalue.ToString());
                    MonoSingleInstanceDontDestroy<GoogleAIPManager>.instance.SendPayMsg(dataByID.m_appproductID, dataByID.m_name, md5String, dataByID.m_realMoney);
                    break;
                }
            case 2:
                {
                    TimePay timePay = new TimePay();
                    timePay.Connection(dataByID);
                    break;
                }
            case 3:
                {
                    ProtoNetWorkMessage.c2gs_pay_buy c2gs_pay_buy = new ProtoNetWorkMessage.c2gs_pay_buy();
                    c2gs_pay_buy.id = dataByID.m_id;
                    SingleInstance<MapServer>.instance.Send(c2gs_pay_buy, ProtoNetWorkMessage.GameCode.cmd_c2gs_pay_buy);
                    break;
                }
        }
    }
}
