/*
 * Collects what the buy panel needs to show (item definition, price, shop id, spend icon, maximum
 * quantity and max-button state) and then opens UIBuy, which reads these values back through the
 * read-only properties. Each Buy overload overwrites only the fields it takes, so a field it skips
 * keeps the value from the previous call. The onActive callback is raised by UIBuy whenever the
 * panel shows or hides.
 */
using System;
using ProtoNetWorkMessage;
using UIWidgets;
public class BuyManager : SingleInstance.SingleInstance<BuyManager>
{
    public delegate void OnSureBuy(int value);

    public OnSureBuy onSureBuy;

    private ItemDef m_def;

    private string m_spendIcon = string.Empty;

    private int m_maxBuyNumber;

    private int m_price;

    private int m_shopId;

    private bool m_maxState = false;

    public System.Action<bool> onActive;


    public ItemDef current
    {
        get
        {
            return m_def;
        }
    }

    public string spendIcon
    {
        get 
        {
            return m_spendIcon;
        }
    }

    public int maxBuyNumber
    {
        get
        {
            return m_maxBuyNumber;
        }
    }

    public int price
    {
        get
        {
            return m_price;
        }
    }

    public int shopId
    {
        get
        {
            return m_shopId;
        }
    }

    public bool maxBtnState
    {
        get
        {
            return m_maxState;
        }
    }

    public void Buy(int itemId, int price, int shopID = 0, bool maxState = false)
    {
        // Clears the confirm callback so that a callback from an earlier buy cannot fire for this
        // purchase.
        instance.onSureBuy = null;
        m_def = ItemDefManager.instance.GetDataByID(itemId);
        // A price of zero or less becomes 1, which keeps the gold division below from dividing by
        // zero.
        m_price = price <= 0 ? 1 : price;
        
        m_shopId = shopID;
        m_spendIcon = string.Empty;
        // Integer division floors the result: 250 gold at price 30 gives 8. An unknown item gives
        // 0.
        m_maxBuyNumber = m_def == null ? 0 : (Helpers.playerData.m_gold / m_price);
        m_maxState = maxState;
        UIManager.instance.OpenUI<UIBuy>(PanelShowStyle.Nomal);
    }

    public void Buy(int itemId, int maxBuyNumber, string spendIcon, OnSureBuy onsurebuy = null, bool maxState = false)
    {
        onSureBuy = onsurebuy;
        m_def = ItemDefManager.instance.GetDataByID(itemId);
        m_spendIcon = (!string.IsNullOrEmpty(spendIcon)) ? spendIcon : string.Empty;

        // This overload leaves m_price and m_shopId as the previous call set them.
        m_maxBuyNumber = maxBuyNumber;
        m_maxState = maxState;
        UIManager.instance.OpenUI<UIBuy>(PanelShowStyle.Nomal);
    }

    public void Buy(int itemId, int maxBuyNumber, int _price, string spendIcon, OnSureBuy onsurebuy = null, bool maxState = false)
    {
        onSureBuy = onsurebuy;
        m_def = ItemDefManager.instance.GetDataByID(itemId);
        m_spendIcon = (!string.IsNullOrEmpty(spendIcon)) ? spendIcon : string.Empty;

        m_maxBuyNumber = maxBuyNumber;
        // Stored as given, without the clamp to at least 1 that the first overload applies.
        m_price = _price;
        m_maxState = maxState;
        UIManager.instance.OpenUI<UIBuy>(PanelShowStyle.Nomal);
    }
}
