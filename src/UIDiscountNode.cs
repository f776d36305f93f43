/*
 * Draws one discount offer in the list and turns a click into either a notice or a selection.
 * SetData stores the DiscountDatas in m_data and fills the node. OnSelete then either posts a
 * NewMessage when the offer is already bought, or opens the buy panel and raises DiscountSelecte
 * so UIDiscountInfo shows the same offer.
 */
using UnityEngine;

/// <summary>
/// One entry in the discount list; it draws its item again on every DiscountBuy event.
/// </summary>
public class UIDiscountNode : MonoBehaviour
{
    #region 成员字段

    [SerializeField] private UISprite m_icon;

    [SerializeField] private UISprite m_qua;

    [SerializeField] private UILabel m_name;

    [SerializeField] private UILabel m_num;

    [SerializeField] private UILabel m_price;
    [SerializeField] private UILabel m_sellPrice;
    [SerializeField] private UILabel m_discount;

    [SerializeField] private GameObject m_bought;

    [SerializeField] private GameObject m_buyPanel;

    private DiscountDatas m_data;

    #endregion

    #region 生命周期




    /// <summary>
    /// Registered in Start; the redraw reuses m_data, so SetData must have run before any
    /// DiscountBuy arrives.
    /// </summary>
    void Start()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.DiscountBuy, Ref);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.DiscountBuy, Ref);
    }

    #region 显示方法

    private void Ref()
    {
        SetData(m_data);
    }

    /// <summary>
    /// Draws the offer; data must not be null.
    /// </summary>
    public void SetData(DiscountDatas data)
    {
        m_data = data;

        m_icon.spriteName = data.m_def.m_bagicon;
        m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(data.m_def.m_quality);
        m_name.text = data.m_def.m_name;
        m_num.text = data.m_num.ToString();
        m_price.text = data.m_price.ToString();
        m_sellPrice.text = data.m_sellPrice.ToString();
        var str = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70365);
        // The language entry is used as a format string with one number, (10 - m_discount) * 10,
        // e.g. m_discount 3 gives 70.
        m_discount.text = string.Format(str, (10 - data.m_discount) * 10);


        // m_state 1 marks the offer as bought and shows the m_bought overlay; any other value
        // hides it.
        if (data.m_state == 1)
        {
            m_bought.SetActive(true);
        }
        else
        {
            m_bought.SetActive(false);
        }
    }

    #endregion

    #endregion

    #region 按钮回调


    public void OnSelete()
    {
        // A bought offer only posts the text of language entry 950087 and leaves the buy panel
        // closed.
        if (m_data.m_state == 1)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950087));
        }
        else
        {
            m_buyPanel.SetActive(true);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.DiscountSelecte, m_data);
        }
    }

    #endregion
}
