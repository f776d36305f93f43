/*
 * Shows the details of the discount offer chosen in the list and sends the buy request for it. A
 * DiscountSelecte event, raised by UIDiscountNode.OnSelete, delivers the chosen DiscountDatas to
 * Ref, which stores it in m_data and fills the labels and sprites. Buy then reads m_data, so an
 * offer must have been selected first. The event is registered in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class UIDiscountInfo : MonoBehaviour
{
    #region 成员字段

    [SerializeField] private UILabel m_name;
    [SerializeField] private UILabel m_info;
    [SerializeField] private UILabel m_nameR;
    [SerializeField] private UILabel m_level;
    [SerializeField] private UILabel m_num;
    [SerializeField] private UISprite m_icon;
    [SerializeField] private UISprite m_qua;
    [SerializeField] private UILabel m_price;
    [SerializeField] private UILabel m_sellPrice;

    [SerializeField] private UIButton m_buy;
    [SerializeField] private GameObject m_buyPanel;

    /// <summary>
    /// Offer currently shown; set to null by Ref(null).
    /// </summary>
    private DiscountDatas m_data;

    #endregion




    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<DiscountDatas>(UIEventEnum.DiscountSelecte, Ref);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<DiscountDatas>(UIEventEnum.DiscountSelecte, Ref);
    }
    
    #region 显示方法

    /// <summary>
    /// Redraws from the stored m_data without a new selection.
    /// </summary>
    private void Ref()
    {
        Ref(m_data);
    }

    public void Ref(DiscountDatas data)
    {
        if (data == null)
        {
            // Clearing empties only the text labels; the icon and quality sprites keep the
            // previous offer's images.
            m_data = null;
            m_name.text = string.Empty;
            m_info.text = string.Empty;
            m_price.text = string.Empty;
            m_sellPrice.text = string.Empty;
            m_nameR.text = string.Empty;
            m_level.text = string.Empty;
            m_num.text = string.Empty;
        }
        else
        {
            m_data = data;

            m_name.text = data.m_def.m_name;
            m_nameR.text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(data.m_def.m_name, data.m_def.m_quality);
            m_info.text = data.m_def.m_description;
            m_level.text = data.m_def.m_uselevel.ToString();
            m_price.text = data.m_price.ToString();
            m_sellPrice.text = data.m_sellPrice.ToString();

            m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(data.m_def.m_quality);
            m_icon.spriteName = data.m_def.m_bagicon;

            m_num.text = data.m_num.ToString();
        }
    }


    #endregion

    #region 购买


    public void Buy()
    {
        // Only the discounted m_sellPrice is compared with gold, e.g. sellPrice 80 with 50 gold
        // shows the no-gold notice and sends nothing.
        if (m_data.m_sellPrice > SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_gold)
        {
            UIHelper.ShowNoGold();
            return;
        }

        var p = new ProtoNetWorkMessage.c2gs_discount_shop_buy();
        p.index = m_data.m_index;
        SingleInstance.SingleInstance<MapServer>.instance.Send(p, ProtoNetWorkMessage.GameCode.cmd_c2gs_discount_shop_buy);

        // The buy panel closes as soon as the request is sent, without waiting for a reply.
        m_buyPanel.SetActive(false);
    }

    /// <summary>
    /// Enables the buy button with its Normal look when b is true, otherwise disables it and sets
    /// its Disabled look.
    /// </summary>
    private void BuyButton(bool b)
    {
        if (b)
        {
            m_buy.enabled = true;
            m_buy.SetState(UIButtonColor.State.Normal, true);
        }
        else
        {
            m_buy.enabled = false;
            m_buy.SetState(UIButtonColor.State.Disabled, false);
        }
    }

    #endregion

    #region 回调

    public void CloseCallBack()
    {
        m_buyPanel.SetActive(false);
    }



    #endregion
}
