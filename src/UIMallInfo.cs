/*
 * Shows the details of the selected mall item and lets the player choose a quantity and buy it. A
 * Mall_ItemSelete event from UIMallNode.OnSelete hands the MallData to Ref, which stores it,
 * resets the count to 1 and works out m_maxCount; Mall_Ref redraws the stored item. AddCount,
 * SubCount, OnChange, Submit and MaxBtnCallBack change m_count within its limits and call
 * ShowNumber to update the count and total labels. Buy checks the currency and sends
 * c2gs_shop_buy. The count and buy methods read m_data, so an item must have been selected first.
 */
using System;
using UnityEngine;

public class UIMallInfo : MonoBehaviour
{
    #region 成员字段

    [SerializeField] private UILabel m_name;
    [SerializeField] private UILabel m_info;
    [SerializeField] private UILabel m_nameR;
    [SerializeField] private UILabel m_level;
    [SerializeField] private UILabel m_num;
    [SerializeField] private UISprite m_icon;
    [SerializeField] private UISprite m_qua;

    [SerializeField]
    private UIButton m_maxBtn;
    [SerializeField] private UILabel m_price;
    [SerializeField] private UILabel m_countLabel;
    [SerializeField] private UILabel m_total;
    [SerializeField] private UISprite m_priceTypeSprite;
    [SerializeField] private UISprite m_TypeSprite;

    [SerializeField] private UIInput m_input;
    [SerializeField] private UIButton m_add;
    [SerializeField] private UIButton m_sub;
    [SerializeField] private UIButton m_buy;

    [SerializeField] private GameObject m_buyPanel;

    /// <summary>
    /// Chosen quantity, kept between 1 and m_maxCount by the buttons and the input, or 0 when a
    /// limited item has nothing left.
    /// </summary>
    private int m_count;
    private int m_minCount;
    /// <summary>
    /// Upper bound for m_count, set in Ref: at most 99, and for limited items no more than the
    /// purchases left.
    /// </summary>
    private int m_maxCount;

    private MallData m_data;

    #endregion

    #region 生命周期

    void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<MallData>(UIEventEnum.Mall_ItemSelete, Ref);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Mall_Ref, Ref);

        UIEventListener.Get(m_maxBtn.gameObject).onClick = MaxBtnCallBack;

        m_count = 1;
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<MallData>(UIEventEnum.Mall_ItemSelete, Ref);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Mall_Ref, Ref);
    } 
    #endregion

    #region 显示方法

    private void Ref()
    {
        Ref(m_data);
    }

    public void Ref(MallData data)
    {
        // A null item clears only the text labels and leaves the sprites; m_input is cleared in
        // both branches.
        if (data == null)
        {
            m_data = null;
            m_name.text = string.Empty;
            m_info.text = string.Empty;
            m_price.text = string.Empty;
            m_total.text = string.Empty;
            m_countLabel.text = string.Empty;
            m_nameR.text = string.Empty;
            m_level.text = string.Empty;
            m_num.text = string.Empty;
        }
        else
        {
            m_data = data;
            m_count = 1;

            m_name.text = data.m_def.m_name;
            m_nameR.text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(data.m_def.m_name, data.m_def.m_quality);
            m_info.text = data.m_def.m_description;
            m_level.text = data.m_def.m_uselevel.ToString();
            m_price.text = data.m_sellPrice.ToString();

            m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(data.m_def.m_quality);
            m_icon.spriteName = data.m_def.m_bagicon;

            // m_mallType 1 marks a limited item: remaining = m_limit - m_boughtCount[m_order - 1],
            // with m_order 1-based, e.g. limit 5 with 3 bought shows 2. m_maxCount is that
            // remainder capped at 99; other items allow up to 99.
            if (data.m_mallType == 1)
            {
                m_num.gameObject.SetActive(true);
                m_num.text =
                    (data.m_limit -
                     SingleInstance.SingleInstance<MallManager>.instance.m_boughtCount[m_data.m_order - 1]).ToString();

                m_maxCount = data.m_limit -
                             SingleInstance.SingleInstance<MallManager>.instance.m_boughtCount[m_data.m_order - 1];
                m_maxCount = Math.Min(m_maxCount, 99);

            }
            else
            {
                m_num.gameObject.SetActive(false);
                m_maxCount = 99;
            }


            m_countLabel.text = m_count.ToString();
            // Price type 2 hides both currency sprites; every other type shows them.
            if(data.m_priceType == 2)
            {
                m_priceTypeSprite.gameObject.SetActive(false);
                m_TypeSprite.gameObject.SetActive(false);
            }
            else
            {
                m_priceTypeSprite.gameObject.SetActive(true);
                m_TypeSprite.gameObject.SetActive(true);
            }


            // With nothing left to buy the buy button is disabled, and the count also drops to 0,
            // which makes Buy return at once.
            if (m_maxCount == 0)
            {
                BuyButton(false);
            }
            else
            {
                BuyButton(true);
            }

            if (m_data.m_mallType == 1
                && m_maxCount == 0)
            {
                m_count = 0;
            }

            ShowNumber();
        }

        m_input.value = string.Empty;
    }

    #endregion

    #region
    private void MaxBtnCallBack(GameObject go)
    {
        // Price type 2 is paid from m_gold, any other type from m_bindGold. The count is how many
        // whole units the balance covers, capped at m_maxCount, e.g. 250 gold at price 60 gives 4;
        // it is not raised to 1, so a balance below one unit gives 0.
        if(m_data.m_priceType == 2)
        {
            m_count = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_gold / m_data.m_sellPrice;
            if(m_count > m_maxCount)
            {
                m_count = m_maxCount;
            }
        }
        else
        {
            m_count = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindGold / m_data.m_sellPrice;
            if(m_count > m_maxCount)
            {
                m_count = m_maxCount;
            }
        }
        ShowNumber();
    }

    #region 按钮回调


    public void AddCount()
    {
        // Capped at m_maxCount, so for a sold-out limited item the count stays 0.
        m_count++;

        m_count = m_count <= m_maxCount ? m_count : m_maxCount;

        ShowNumber();
    }

    public void SubCount()
    {
        m_count--;

        // Floor of 1, except 0 for a limited item with nothing left.
        m_count = m_count >= 1 ? m_count : 1;

        if (m_data.m_mallType == 1
                && m_maxCount == 0)
            {
            m_count = 0;
        }

        ShowNumber();
    }

    public void OnChange()
    {
        var count = 0;
        // Reads the number from m_countLabel, clamps it to 1..m_maxCount (0 when a limited item is
        // sold out) and writes it back to m_input; text that is not a number is ignored.
        if (int.TryParse(m_countLabel.text, out count))
        {
            m_count = count <= m_maxCount ? count : m_maxCount;

            m_count = m_count >= 1 ? m_count : 1;

            if (m_data.m_mallType == 1
                && m_maxCount == 0)
            {
                m_count = 0;
            }
            m_input.value = m_count.ToString();

            ShowNumber();
        }
    }

    public void Submit()
    {
        var count = 0;
        // Applies the same parse and clamp as OnChange.
        if (int.TryParse(m_countLabel.text, out count))
        {
            m_count = count <= m_maxCount ? count : m_maxCount;

            m_count = m_count >= 1 ? m_count : 1;

            if (m_data.m_mallType == 1
                && m_maxCount == 0)
            {
                m_count = 0;
            }
            m_input.value = m_count.ToString();

            ShowNumber();
        }
    }

    /// <summary>
    /// 购买
    /// </summary>
    public void Buy()
    {
        // A zero count, from a sold-out limited item or from the max button with too little money,
        // sends nothing.
        if (m_count == 0)
        {
            return;
        }

        // Total = m_count * m_sellPrice, e.g. 3 at 60 is 180; it is checked against m_gold for
        // price type 2 and against m_bindGold otherwise, with the matching notice when the balance
        // is short.
        var all = m_count * m_data.m_sellPrice;
        //判断够不够钱
        if (m_data.m_priceType == 2)
        {
            if (all > SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_gold)
            {
                UIHelper.ShowNoGold();
                return;
            }
        }
        else
        {
            if (all > SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindGold)
            {
                UIHelper.ShowNoPoint();
                return;
            }
        }

        var m = new ProtoNetWorkMessage.c2gs_shop_buy();
        m.shop_id = m_data.m_id;
        m.num = m_count;

        // The buy panel closes right after sending, without waiting for a reply.
        SingleInstance.SingleInstance<MapServer>.instance.Send(m, ProtoNetWorkMessage.GameCode.cmd_c2gs_shop_buy);

        m_buyPanel.SetActive(false);
    }

    /// <summary>
    /// 显示数量
    /// </summary>
    private void ShowNumber()
    {
        m_countLabel.text = m_count.ToString();

        // The total turns red through NGUI color tags [FF0000]...[-] when the balance in the
        // item's currency is below it, e.g. 180 against 150 gold.
        var all = m_count * m_data.m_sellPrice;

        if (m_data.m_priceType == 2)
        {
            if (SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_gold >= all)
            {
                m_total.text = all.ToString();
            }
            else
            {
                m_total.text = "[FF0000]" + all + "[-]";
            }
        }
        else
        {
            if (SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindGold >= all)
            {
                m_total.text = all.ToString();
            }
            else
            {
                m_total.text = "[FF0000]" + all + "[-]";
            }
        }
    }
    #endregion


    /// <summary>
    /// Turns the UIButton component on or off and sets the matching Normal or Disabled look.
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
