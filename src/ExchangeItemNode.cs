using UnityEngine;

// Second copy of ExchangeData, left out of the build: ExchangeData.cs is the one its users fit.
#if false
/// <summary>
/// 兑换节点数据
/// </summary>
public class ExchangeData
{
    /// <summary>
    /// 兑换道具ID
    /// </summary>
    public readonly int exchangeID;
    /// <summary>
    /// 兑换道具信息
    /// </summary>
    public readonly Exchang_ItemDef exchangDef;
    /// <summary>
    /// 卡牌兑换道具ID
    /// </summary>
    public readonly int card;
    /// <summary>
    /// 兑换道具图标
    /// </summary>
    public readonly string exIconName;
    /// <summary>
    /// 兑换道具名称
    /// </summary>
    public readonly string exName;
    /// <summary>
    /// 该项需要消耗道具ID
    /// </summary>
    public readonly int payID;
    /// <summary>
    /// 该项需要消耗道具Data
    /// </summary>
    public readonly PropData payDef;
    /// <summary>
    /// 该项需要消耗数量
    /// </summary>
    public readonly int payNum;
    /// <summary>
    /// 兑换该项需要消耗的寻宝积分
    /// </summary>
    public readonly int costIntegral;

    /// <summary>
    /// 兑换节点数据
    /// </summary>
    /// <param name="info">通信包消息</param>
    public ExchangeData(ProtoNetWorkMessage.treasure_exchange_info info)
    {
        // exchangeID is always set from the packet, even when no exchange definition is found for
        // it.
        exchangeID = info.exchange_id;
        exchangDef = SingleInstance.SingleInstance<MapDataManager>.instance.GetExchangItemDef(exchangeID);
        // With no definition, card stays 0 and the icon and name stay null, so the node shows an
        // empty sprite and label.
        if (exchangDef != null)
        {
            card = exchangDef.m_ItemId;
            exIconName = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(exchangDef.m_Icon, exchangDef.m_Quality);
            exName = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(exchangDef.m_Name, exchangDef.m_Quality);
        }
        payID = info.pay_id;
        // A pay_id of -1 or less means the exchange costs only hunt points; payDef then stays null
        // and payNum stays 0.
        if (payID > -1)
        {
            // The quantity of 1 here only builds a definition for the name and quality; the real
            // amount needed is payNum.
            payDef = new PropData(this.payID, 1, false, PropType.item_package);
            payNum = info.pay_num;
        }
        costIntegral = info.cost_integral;
    }
}
#endif

/// <summary>
/// 单个兑换实例
/// </summary>
public class ExchangeItemNode : MonoBehaviour
{
    /// <summary>
    /// 兑换道具图标
    /// </summary>
    [SerializeField]
    private UISprite m_icon;
    /// <summary>
    /// 兑换道具名称
    /// </summary>
    [SerializeField]
    private UILabel m_name;
    /// <summary>
    /// 兑换消耗
    /// </summary>
    [SerializeField]
    private UILabel m_costs;
    /// <summary>
    /// 兑换按钮
    /// </summary>
    [SerializeField]
    private UIButton m_convertBtn;

    /// <summary>
    /// Set by SetData; SeekInfo and ConvertBtnCallBack read it, so they must not run before
    /// SetData.
    /// </summary>
    private ExchangeData m_data;

    private void Start()
    {
        // The cost event can fire before SetData has run; RefreshCostLabel then returns without
        // changing the button.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.TreasueHunt_ExchangeCostRef, RefreshCostLabel);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.TreasueHunt_ExchangeCostRef, RefreshCostLabel);
    }

    public void SetData(ExchangeData data)
    {
        m_data = data;
        m_icon.spriteName = data.exIconName;
        m_name.text = data.exName;
        // A points-only exchange fills one format slot; an item exchange fills three: item name,
        // item count, then points.
        if (data.payDef == null)
            m_costs.text = string.Format(Helpers.Language(901572), data.costIntegral);
        else
            m_costs.text = string.Format(Helpers.Language(901569), SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(data.payDef.m_name, data.payDef.m_quality), data.payNum, data.costIntegral);
        // The button state depends on the current item count, so it is refreshed with the label on
        // every SetData.
        RefreshCostLabel();
    }

    public void SeekInfo()
    {
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_data.exchangDef, false);
    }

    private void RefreshCostLabel()
    {
        if (m_data == null)
            return;
        // Only the item cost disables the button here; a shortage of points is checked later, on
        // click.
        if (m_data.payDef != null && Helpers.GetPileNumber(m_data.payDef.m_id) < m_data.payNum)
        {
            m_convertBtn.isEnabled = false;
            m_convertBtn.transform.GetComponentInChildren<UISprite>().spriteName = "button_liaotian1-2";
            m_convertBtn.transform.GetComponentInChildren<UILabel>().text = Helpers.Language(901586);
        }
        else
        {
            m_convertBtn.isEnabled = true;
            m_convertBtn.transform.GetComponentInChildren<UISprite>().spriteName = "button_liaotian1-3";
            m_convertBtn.transform.GetComponentInChildren<UILabel>().text = Helpers.Language(901585);
        }
    }

    public void ConvertBtnCallBack()
    {
        // Points are checked on the client before any request is sent; the item count is checked
        // only through the button state.
        if (SingleInstance.SingleInstance<TreasureHuntManager>.instance.Integral < m_data.costIntegral)
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmAndCancel, Helpers.Language(901560), Helpers.Language(70002), () =>
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, Helpers.Language(70001), () =>
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                // The second option closes the hint and switches the window to the hunt panel,
                // where more points can be earned.
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TreasueHunt_Show,Treasure_UIType.Treasure);
            });
        }
        else
        {
            // Only the exchange ID is sent; the server decides the cost and the result.
            ProtoNetWorkMessage.c2gs_treasure_exchange pkg = new ProtoNetWorkMessage.c2gs_treasure_exchange();
            pkg.exchange_id = m_data.exchangeID;
            SingleInstance.SingleInstance<MapServer>.instance.Send(pkg, ProtoNetWorkMessage.GameCode.cmd_c2gs_treasure_exchange);
        }
    }
}
