/*
 * Panel for a growth fund. It shows the fund text, the required VIP level, a buy button or a
 * bought marker, and a list of ActivityPrizeItem reward rows built by Refresh. The buy button's
 * look follows the player's VIP level against the required level, both in Init and whenever
 * ActivityVipChange fires. A click with too low a level offers a recharge hint; otherwise it sends
 * a pay-type request, and the PaidByType broadcast, handled only while the panel is enabled,
 * chooses how the purchase is made. Reward claim results are routed to rows by prizeIndex.
 */
using System.Collections;
using System.Collections.Generic;
using SingleInstance;
using UnityEngine;
using UIInterfaces;

// 成长基金
public class GrowthFundActivityPanel : ActivityPanelBase
{
    /// <summary> 活动内容 </summary>
    [SerializeField]
    private UILabel m_content;

    /// <summary> vip等级提示 </summary>
    [SerializeField]
    private UILabel m_vipTips;

    /// <summary> 购买按钮 </summary>
    [SerializeField]
    private UIButton m_button;

    /// <summary> 按钮背景 </summary>
    [SerializeField]
    private UISprite m_buttonSprite;

    /// <summary> 按钮文字 </summary>
    [SerializeField]
    private UILabel m_buttonText;

    /// <summary> 已经购买 </summary>
    [SerializeField]
    private GameObject m_yetBuy;

    /// <summary> 子对象 </summary>
    [SerializeField]
    private GameObject m_child;

    /// <summary> 所属面板 </summary>
    [SerializeField]
    private UIPanel m_panel;

    /// <summary> 格子对象 </summary>
    [SerializeField]
    private UIGrid m_grid;

    /// <summary> 精灵数组 </summary>
    [SerializeField]
    private SpriteArray m_array;

    /// <summary> 奖励子对象 </summary>
    [SerializeField]
    private List<ActivityPrizeItem> m_prizes;

    /// <summary>
    /// Null when Init is given another data type; activityId then reports 0.
    /// </summary>
    private GrowthFundActivityData m_data;

    public override int activityId
    {
        get { return m_data == null ? 0 : m_data.id; }
    }

    // 倒计时
    private string countdown
    {
        get
        {
            // Same split as in the exchange panel: 3661 seconds left gives 0 days, 1 hour, 1
            // minute and 1 second.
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

    private void Awake()
    {
        // This listener lives from Awake to OnDestroy, so VipChange can fire while the panel is
        // hidden; VipChange checks activeInHierarchy itself.
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityVipChange, VipChange);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityVipChange, VipChange);
    }

    private void OnEnable()
    {
        // The payment listener is attached only while the panel is enabled, so a PaidByType
        // broadcast that arrives while it is disabled is not handled here.
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<int>(VIPBroadcast.PaidByType, PaidType);
    }

    private void OnDisable()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<int>(VIPBroadcast.PaidByType, PaidType);
    }

    public override void Init(ActivityDataBase data)
    {
        base.Init(data);

        m_data = data as GrowthFundActivityData;
        if (m_data != null)
        {
            // content and details are format strings from the data: content takes price and gold,
            // details takes the required VIP level.
            m_content.text = string.Format(m_data.content, m_data.price, m_data.gold);

            m_vipTips.text = string.Format(m_data.details, m_data.vipLevel);

            // Below the required level, the button gets the not-reached sprite and text, but its
            // enabled flag is not changed; ButtonOnClick then shows the recharge hint.
            if (Helpers.playerData.m_vipLevel < m_data.vipLevel)
            {
                m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                m_buttonText.text = Helpers.Language(730010);
            }
            else
            {
                m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeReachButton];
                m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeReachButton];
                m_buttonText.text = Helpers.Language(10030);
            }
            // The button and the bought marker exclude each other: once isBuy is set, only the
            // marker shows.
            m_button.gameObject.SetActive(!m_data.isBuy);
            m_yetBuy.SetActive(m_data.isBuy);

            StopCoroutine("Refresh");
            StartCoroutine("Refresh");

            // 重置UIPanel位置
            if (m_panel != null)
            {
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

    /// <summary>
    /// Unlike the exchange panel, all rows are set up in one frame; the single yield waits one
    /// frame before the grid is repositioned and the list is shown.
    /// </summary>
    private IEnumerator Refresh()
    {
        m_child.SetActive(false);

        Helpers.Constitute(ref m_prizes, m_data.prize.Count, true);
        for (int i = 0; i < m_prizes.Count; i++)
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

        yield return 0;

        m_grid.Reposition();
        m_child.SetActive(true);
    }

    public override void Open()
    {
        base.Open();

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
        // Reapplies the button look for the stored VIP level, then rebuilds the reward rows.
        VipChange(Helpers.playerData.m_vipLevel);

        StopCoroutine("Refresh");
        StartCoroutine("Refresh");
    }

    public override void ReceivePrizeFail(int prizeIndex)
    {
        for (int i = 0; i < m_prizes.Count; i++)
        {
            if (m_prizes[i].prizeIndex == prizeIndex)
            {
                // Re-enables the button of each row whose prizeIndex matches the failed claim.
                m_prizes[i].ReceivePrizeFail();
            }
        }
    }

    /// <summary>
    /// 刷新奖励
    /// </summary>
    public override void PrizeRefresh(int prizeIndex)
    {
        // Skipped while the panel is inactive; the matched row is set up again from the data entry
        // at its own list position.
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

    /// <summary>
    /// VIP等级改变
    /// </summary>
    private void VipChange(int vipLevel)
    {
        // Ignored while the panel is inactive, since Open calls Init again anyway; the level
        // passed in is compared, not the stored player level.
        if (gameObject.activeInHierarchy)
        {
            if (vipLevel < m_data.vipLevel)
            {
                m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeNotReachedButton];
                m_buttonText.text = Helpers.Language(730010);
            }
            else
            {
                m_button.normalSprite = m_array[UIRewardActivitySprite.PrizeReachButton];
                m_buttonSprite.spriteName = m_array[UIRewardActivitySprite.PrizeReachButton];
                m_buttonText.text = Helpers.Language(10030);
            }
            m_button.gameObject.SetActive(!m_data.isBuy);
            m_yetBuy.SetActive(m_data.isBuy);
        }
    }

    public void ButtonOnClick()
    {
        // The check reads the stored player level, not the button's current look.
        if (Helpers.playerData.m_vipLevel < m_data.vipLevel)
        {
            // The hint's first button only closes it; the second closes the hint and the reward
            // activity window, then opens recharge.
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OkCancel, string.Format(Helpers.Language(902153), m_data.vipLevel), Helpers.Language(70002), delegate()
            {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, Helpers.Language(70339), delegate()
            {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                SingleInstance<UIManager>.instance.CloseUI<UIRewardActivity>(PanelShowStyle.Nomal);
                SingleInstance<Helpers>.instance.OpenRecharge(string.Empty);
            });
        }
        else
        {
            ProtoNetWorkMessage.c2gs_pay_type message = new ProtoNetWorkMessage.c2gs_pay_type();
            // Sends a pay-type request with no fields set; PaidType handles the PaidByType
            // broadcast.
            SingleInstance<MapServer>.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_pay_type);
        }
    }

    /// <summary>
    /// 支付
    /// </summary>
    private void PaidType(int type)
    {
        // The pay definition is looked up for every type, including 0, which only posts a message.
        PayDef value = SingleInstance<PayDefManager>.instance.GetDataByID(101);

        switch (type)
        {
            case 0:     // 关闭
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage,
                    SingleInstance<Helpers>.instance.GetLanguageString(950102));
                break;
            case 1:     // 1-内购
                {
                    // 生成订单标识
                    long ticks = System.DateTime.Now.ToBinary();
                    // The local time's binary form is hashed to build the order string sent with
                    // the purchase.
                    string str = Helpers.GetMD5(ticks.ToString());

                    // 发送内购请求
                    MonoSingleInstanceDontDestroy<GoogleAIPManager>.instance.SendPayMsg(value.m_appproductID, value.m_name, str, value.m_realMoney);
                }
                break;
            case 2:     // 2-时间点计费
                {
                    // 发送时间点计费请求
                    TimePay te = new TimePay();
                    // TimePay is handed the whole pay definition.
                    te.Connection(value);
                }
                break;
            case 3:     // 3-运营平台计费
                {
                    // 发送充值请求
                    ProtoNetWorkMessage.c2gs_pay_buy message = new ProtoNetWorkMessage.c2gs_pay_buy();
                    message.id = value.m_id;// 充值Id
                    SingleInstance<MapServer>.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_pay_buy);
                }
                break;
        }
    }
}
