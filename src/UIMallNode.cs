/*
 * Draws one mall item in the list and handles its selection. SetMallData stores the MallData and
 * picks a layout from m_mallType: the day type fills both price blocks, a remaining-purchase
 * count, a discount badge and a sold-out mark, while the other types fill only the gold block. The
 * static m_seleteNode is shared by every node and records the last one clicked, so OnSelete can
 * move the highlight. A click also opens the buy panel and sends the item to UIMallInfo through
 * Mall_ItemSelete, and each node redraws its stored item on Mall_Ref.
 */
using UnityEngine;



public class UIMallNode : MonoBehaviour
{
    #region 成员字段

    [SerializeField]private UISprite m_icon;

    [SerializeField]private UISprite m_qua;

    [SerializeField]private UILabel m_name;

    [SerializeField]private UISprite m_priceTypeIconDay;

    [SerializeField]private UISprite m_priceTypeIconGold;

    [SerializeField]private UISprite m_sellOver;

    [SerializeField]private UISprite m_off;
    [SerializeField]private UILabel m_offText;
    [SerializeField]private GameObject m_dayMode;
    [SerializeField]private GameObject m_goldMode;

    [SerializeField]private UILabel m_dayModeLimit;
    [SerializeField]private UILabel m_dayModePrice;
    [SerializeField]private UILabel m_goldModePrice;

    [SerializeField] private UISprite m_selete;

    [SerializeField] private GameObject m_buyPanel;

    private MallData m_data;

    /// <summary>
    /// Shared by every UIMallNode; it stays set until another node is clicked.
    /// </summary>
    private static UIMallNode m_seleteNode;

    #endregion




    void Awake()
    {

        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Mall_Ref, Ref);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Mall_Ref, Ref);
    } 

    #region 显示方法

    private void Ref()
    {
        SetMallData(m_data);
    }

    public void SetMallData(MallData data)
    {
        m_data = data;

        m_icon.spriteName = data.m_def.m_bagicon;
        m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(data.m_def.m_quality);
        m_name.text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(data.m_def.m_name, data.m_def.m_quality);

        // Once any node has been selected, each redraw hides this node's highlight; m_seleteNode
        // keeps pointing at the last clicked node.
        if (m_seleteNode != null)
        {
            m_selete.gameObject.SetActive(false);
        }

        switch ((CommonEnum.MallItemType)data.m_mallType)
        {
            #region 精华商店

            case CommonEnum.MallItemType.DayType:
                {
                    m_goldMode.SetActive(true);
                    m_dayMode.SetActive(true);

                    m_dayModePrice.text = data.m_price.ToString();
                    m_goldModePrice.text = data.m_sellPrice.ToString();
                    // Remaining = m_limit - m_boughtCount[m_order - 1], with m_order a 1-based
                    // index into MallManager's arrays, e.g. limit 10 with 4 bought shows 6.
                    m_dayModeLimit.text =
                        (data.m_limit -
                         SingleInstance.SingleInstance<MallManager>.instance.m_boughtCount[m_data.m_order - 1]).ToString();

                    SetPriceIcon(m_priceTypeIconDay, data.m_priceType);
                    SetPriceIcon(m_priceTypeIconGold, data.m_priceType);

                    // Either sprite may be unset on a node; the null checks then skip its block.
                    if (m_off != null)
                    {
                        // The badge value is m_sellPrice / m_price * 10 as a float, e.g. price 100
                        // sold at 75 gives 7.5, passed to the format string of language entry
                        // 70365; equal prices hide the badge and the original price label.
                        if (data.m_price != data.m_sellPrice)
                        {
                            m_off.gameObject.SetActive(true);
                            var str = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70365);
                            m_offText.text= string.Format(str, data.m_sellPrice / (float)data.m_price * 10);
                        }
                        else
                        {
                            m_off.gameObject.SetActive(false);
                            m_dayModePrice.gameObject.SetActive(false);
                        }
                    }

                    if (m_sellOver != null)
                    {
                        // A zero in m_mallTotals for this item shows the sold-out mark.
                        if (SingleInstance.SingleInstance<MallManager>.instance.m_mallTotals[data.m_order - 1] == 0)
                        {
                            m_sellOver.gameObject.SetActive(true);
                        }
                        else
                        {
                            m_sellOver.gameObject.SetActive(false);
                        }
                    }
                    
                }
                break;

            #endregion

            #region 金币商店
            // The non-day types show only the gold block, with m_price rather than m_sellPrice.
            case CommonEnum.MallItemType.GoldType:
                {
                    m_goldMode.SetActive(true);
                    m_dayMode.SetActive(false);

                    m_goldModePrice.text = data.m_price.ToString();

                    SetPriceIcon(m_priceTypeIconGold, data.m_priceType);
                }
                break;
            #endregion

            #region 特权商店
            case CommonEnum.MallItemType.PointType:
                {
                    m_goldMode.SetActive(true);
                    m_dayMode.SetActive(false);

                    m_goldModePrice.text = data.m_price.ToString();

                    SetPriceIcon(m_priceTypeIconGold, data.m_priceType);
                }
                break;
            #endregion

            #region 药剂商店
            case CommonEnum.MallItemType.DrugType:
                {
                    m_goldMode.SetActive(true);
                    m_dayMode.SetActive(false);

                    m_goldModePrice.text = data.m_price.ToString();

                    SetPriceIcon(m_priceTypeIconGold, data.m_priceType);
                }
                break;
            #endregion

            #region 特殊商店
            case CommonEnum.MallItemType.GemsType:
                {
                    m_goldMode.SetActive(true);
                    m_dayMode.SetActive(false);

                    SetPriceIcon(m_priceTypeIconGold, data.m_priceType);

                    m_goldModePrice.text = data.m_price.ToString();
                }
                break;
                #endregion
        }
    }

    #endregion

    #region 按钮回调

    public void OnSelete()
    {
        m_buyPanel.SetActive(true);
        // UIMallInfo.Ref receives this item and resets its count.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<MallData>(UIEventEnum.Mall_ItemSelete, m_data);
        m_selete.gameObject.SetActive(true);

        // The previous node's highlight is turned off unless it is this node; this node then
        // becomes the shared selection.
        if (m_seleteNode != null && m_seleteNode != this)
        {
            m_seleteNode.m_selete.gameObject.SetActive(false);
        }

        m_seleteNode = this;
    }

    #endregion
    /// <summary>
    /// 设置价格图标
    /// </summary>
    /// <param name="s"></param>
    /// <param name="type"></param>
    private void SetPriceIcon(UISprite s, int type)
    {
        // Price type 4 shows the currency icon; every other type hides it.
        if (type == 4)
        {
            s.gameObject.SetActive(true);
        }
        else
        {
            s.gameObject.SetActive(false);
        }
    }
}
