/*
 * Drives a purchase dialog. Each time it is enabled it reads the item, the price, the spend icon,
 * the purchase cap and whether the Max button shows from the BuyManager singleton, and it resets
 * the quantity to 1. The quantity is kept both in the input text and in m_number. The -/+ handlers
 * and the repeat coroutine write the text, and NumberChange parses it back, clamps it to
 * 1..m_maxBuyNumber and recomputes the total. BuyOnClick then passes the quantity to a callback,
 * shows a top-up hint, or sends a shop-buy request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;

public class Buy : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_nameOf;
    [SerializeField]
    private UILabel m_contentOf;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_levelTag;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_numberTag;
    [SerializeField]
    private UILabel m_unitPriceTag;
    [SerializeField]
    private UILabel m_unitPrice;
    [SerializeField]
    private UILabel m_totalPriceTag;
    [SerializeField]
    private UILabel m_totalPrice;
    [SerializeField]
    private UILabel m_buy;
    [SerializeField]
    private UIInput m_input;
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_quality;
    [SerializeField]
    private GameObject m_subButton;
    [SerializeField]
    private GameObject m_addButton;
    [SerializeField]
    private UISprite m_unitSpendIcon;
    [SerializeField]
    private UISprite m_totalSpendIcon;
    [SerializeField]
    private GameObject m_maxBtn;

    /// <summary>
    /// 数据
    /// </summary> 
    private ItemDef m_data;
    /// <summary>
    /// 数量
    /// </summary>
    private int m_number;
    /// <summary>
    /// 可购买资源最大量
    /// </summary>
    private int m_maxBuyNumber;
    /// <summary>
    /// 物品价格
    /// </summary>
    private int m_price;
    /// <summary> 
    /// 物价图标 
    /// </summary>
    private string m_spendIcon;
    /// <summary>
    /// 快速访问标志
    /// </summary>
    private bool m_quickAccess;

    /// <summary>
    /// Saves the sprite name set on the unit-price icon in the scene as the fallback spend icon.
    /// Unity runs Awake before OnEnable, and OnEnable overwrites that sprite, so the name has to be
    /// saved here first.
    /// </summary>
    private void Awake()
    {
        m_input.defaultText= "1";

        m_spendIcon=m_unitSpendIcon.spriteName;

    }

    /// <summary>
    /// Fills the fixed captions from language IDs. The -/+ buttons get press handlers rather than
    /// click handlers, so holding a button can drive auto-repeat.
    /// </summary>
    private void Start()
    {
        m_title.text = Helpers.Language(40002);
        m_levelTag.text = Helpers.Language(300008);
        m_numberTag.text = Helpers.Language(300018);
        m_unitPriceTag.text = Helpers.Language(100036);
        m_totalPriceTag.text = Helpers.Language(300010);
        m_buy.text = Helpers.Language(40002);

        UIEventListener.Get(m_subButton).onPress = SubOnPress;
        UIEventListener.Get(m_addButton).onPress = AddOnPress;
    }

    private void OnDestroy()
    {

    }
    private void OnEnable()
    {
        // Every time the dialog opens, the quantity restarts at the default "1" and all item and
        // price data is read again from BuyManager. BuyManager therefore has to be filled before
        // the panel is enabled.
        m_input.value = m_input.defaultText;
        int.TryParse(m_input.value, out m_number);
        m_data = SingleInstance.SingleInstance<BuyManager>.instance.current;
        m_maxBuyNumber= SingleInstance.SingleInstance<BuyManager>.instance.maxBuyNumber;
        // An empty spendIcon from BuyManager falls back to the icon saved in Awake. The
        // total-price icon always copies the unit-price icon.
        m_unitSpendIcon.spriteName = !string.IsNullOrEmpty(SingleInstance.SingleInstance<BuyManager>.instance.spendIcon) ? SingleInstance.SingleInstance<BuyManager>.instance.spendIcon : m_spendIcon;
        m_totalSpendIcon.spriteName = m_unitSpendIcon.spriteName;
        m_price= SingleInstance.SingleInstance<BuyManager>.instance.price;
        m_maxBtn.SetActive(SingleInstance.SingleInstance<BuyManager>.instance.maxBtnState);
        if (m_data != null)
        {
            m_nameOf.text = m_data.m_name;
            m_contentOf.text = m_data.m_description.Replace("/n", "\n");
            m_icon.spriteName = m_data.m_bagicon;
            m_quality.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_data.m_quality);
            m_name.text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(m_data.m_name, m_data.m_quality);
            m_level.text = m_data.m_uselevel.ToString();
            // A price of 0 means BuyManager gave no override, so the item's own buy price is used.
            // The total is computed as a long, so 3,000,000 × 1,000 shows as 3,000,000,000 instead
            // of overflowing int.
            if (m_price.Equals(0))
            {
                m_unitPrice.text = m_data.m_buyprice.ToString();
                m_totalPrice.text = ((long)m_data.m_buyprice * m_number).ToString();
            }
            else
            {
                m_unitPrice.text = m_price.ToString();
                m_totalPrice.text = ((long)m_price * m_number).ToString();
            }
        }

        m_unitPrice.color = m_maxBuyNumber >= m_number ? Color.white : Color.red;
        m_totalPrice.color = m_maxBuyNumber >= m_number ? Color.white : Color.red;

    }

    /// <summary>
    /// 数量改变
    /// </summary>
    public void NumberChange()
    {
        // Parses the typed quantity and clamps it. Below 1 becomes 1; above the cap becomes the
        // cap, or 1 when the cap is 0. Hitting either bound also stops any running auto-repeat.
        // Example: with cap 5, typing 9 gives the text "5" and a total of 5 × price.
        if (m_data != null)
        {
            int.TryParse(m_input.value, out m_number);
            if (m_number < 1)
            {
                m_input.value = "1";
                int.TryParse(m_input.value, out m_number);
                m_quickAccess = false;
                StopCoroutine("ContinuedOnPress");
            }
            else if (m_maxBuyNumber < m_number)
            {
                m_input.value =m_maxBuyNumber!=0? m_maxBuyNumber.ToString():"1";
                int.TryParse(m_input.value, out m_number);
                m_quickAccess = false;
                StopCoroutine("ContinuedOnPress");
            }

            if (m_price.Equals(0))
            {
                m_totalPrice.text = ((long)m_data.m_buyprice * m_number).ToString();
            }
            else
            {
                m_totalPrice.text = ((long)m_price * m_number).ToString();
            }

            // With a cap of 0 the quantity is forced to 1, which is still above the cap, so both
            // prices stay red.
            m_unitPrice.color =m_maxBuyNumber >= m_number ? Color.white : Color.red;
            m_totalPrice.color = m_maxBuyNumber >= m_number ? Color.white : Color.red;

        }

    }

    /// <summary>
    /// 数量减回调
    /// </summary>
    private void SubOnPress(GameObject sender, bool state)
    {
        // On press, applies one immediate step of -1 and restarts the repeat coroutine. On
        // release, clears m_quickAccess and stops the coroutine, which ends its loop.
        if (state)
        {
            m_input.value = (m_number-1).ToString();
            m_quickAccess = false;
            StopCoroutine("ContinuedOnPress");
            StartCoroutine("ContinuedOnPress", "-");

        }
        else
        {
            m_quickAccess = false;
            StopCoroutine("ContinuedOnPress");
        }     
    }
    /// <summary>
    /// 数量加回调
    /// </summary>
    private void AddOnPress(GameObject sender, bool state)
    {
        if (state)
        {
            m_input.value = (m_number + 1).ToString();
            m_quickAccess = false;
            StopCoroutine("ContinuedOnPress");
            StartCoroutine("ContinuedOnPress", "+");

        }
        else
        {
            m_quickAccess = false;
            StopCoroutine("ContinuedOnPress");
        }
    }

    /// <summary>
    /// 连续点击
    /// </summary>
    /// <param name="o"></param>
    /// <returns></returns>
    private IEnumerator ContinuedOnPress(object o)
    {
        // time is taken before the initial 0.38 s wait, so the elapsed seconds below include that
        // hold delay.
        float time = Time.realtimeSinceStartup;
        int increment = 0;
        yield return new WaitForSeconds(0.38f);

        m_quickAccess = true;

        switch (o.ToString())
        {
            case "-":
                while (m_quickAccess)
                {
                    yield return new WaitForSeconds(0.02f);
                    increment = (int)(Time.realtimeSinceStartup - time);
                    // The extra step grows with whole seconds held and levels off below 12. After
                    // 2 s, 12×2/4 = 6, so each 0.02 s tick writes m_number ± 7; after 10 s the
                    // step is 10. Each value is computed from m_number, not from the text last
                    // written.
                    increment = (int)(12f * increment / (increment + 2));
                    m_input.value = (m_number - 1- increment).ToString();
                }
                break;
            case "+":
                while (m_quickAccess)
                {
                    yield return new WaitForSeconds(0.02f);
                    increment = (int)(Time.realtimeSinceStartup - time);
                    increment = (int)(12f * increment / (increment + 2));
                    m_input.value = (m_number + 1 + increment).ToString();
                }
                break;
        }
    }

    /// <summary>
    /// 最大按钮点击回调
    /// </summary>
    public void MaxBtnOnClick()
    {
        m_input.value = m_maxBuyNumber.ToString();
        m_number = m_maxBuyNumber;
    }

    /// <summary>
    /// 购买
    /// </summary>
    public void BuyOnClick()
    {
        // When BuyManager supplies onSureBuy, the quantity goes to that callback and the dialog
        // closes. Neither the cap check nor the shop request is made.
        if (SingleInstance.SingleInstance<BuyManager>.instance.onSureBuy!=null)
        {
            SingleInstance.SingleInstance<BuyManager>.instance.onSureBuy(m_number);
            ExitOnClick();
            return;
        }

        // Above the cap (for example cap 0 with the quantity forced to 1), a two-button hint opens
        // instead of a purchase. Confirming closes the hint, this dialog and
        // UISuperLuckyBigTurntable, then opens recharge with that panel's type name.
        if (m_number > m_maxBuyNumber)
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HT_DOUBLE_HINT_FREE_BTN, Helpers.Language(100016), Helpers.Language(70339), () =>
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

                ExitOnClick();
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISuperLuckyBigTurntable>(PanelShowStyle.Nomal);
                SingleInstance.SingleInstance<Helpers>.instance.OpenRecharge(typeof(UISuperLuckyBigTurntable).ToString());

            });
            return;
        }
        // Otherwise the BuyManager shop ID and the quantity are sent to the map server, and the
        // dialog closes without waiting for a reply.
        c2gs_shop_buy item = new c2gs_shop_buy();
        item.shop_id = SingleInstance.SingleInstance<BuyManager>.instance.shopId;
        item.num = m_number;
        SingleInstance.SingleInstance<MapServer>.instance.Send(item, GameCode.cmd_c2gs_shop_buy);
        ExitOnClick();
    }

    /// <summary>
    /// 退出
    /// </summary>
    public void ExitOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIBuy>(PanelShowStyle.Nomal);
    }
}
