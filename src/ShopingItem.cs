/*
 * Shows one shop entry and handles its purchase click. SetData caches the price, purchase limit
 * and bought count from ShopingData, and derives the remaining count and the sold-out mark. The
 * click checks stock and points, works out the largest affordable quantity and hands it to
 * BuyManager. BuyManager's callback, SureBuy, then sends the purchase to IntegralDataMgr.
 */
using System.Linq;
using System;
using System.Runtime;
using DBDataType;
using LitJson;
using P31RestKit;
using SimpleFramework;
using SimpleFramework.Http;
using SimpleFramework.Image;
using UILib;
using SimpleFramework.Controller;
using SimpleFramework.UI;
using Utility;
using UnityEngine;
using SingleInstance;

/// <summary>
/// 积分商城的item
/// </summary>
public class ShopingItem : MonoBehaviour
{
    #region 成员变量

    [SerializeField]
    protected UISprite m_Icon;
    [SerializeField]
    protected UISprite m_Qua;
    [SerializeField]
    protected UILabel m_ItemName;
    [SerializeField]
    protected UILabel m_Num;
    [SerializeField]
    protected UILabel m_Price;

    [SerializeField]
    protected UISprite m_Shouqing;
    [SerializeField]
    protected UILabel m_Number;

    private ShopingData m_data;
    private int price;
    private int limit_buy_Item;
    private int buy_num;
    #endregion

    #region UnityMethod
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = OnClickCallBack;
    }

    void OnDestroy()
    {
    }

    void Update()
    {
    }
#endregion

    #region Method
    public void SetData(ShopingData _data)
    {
        if (_data == null)
            return;
        m_data = _data;

        price = m_data.Score;
        limit_buy_Item = m_data.limit_buy_Item;
        buy_num = m_data.buy_Item;

        Item item = new Item(m_data.ItemID);
        if (item != null)
        {
            m_Icon.spriteName = item.Icon;
            m_Qua.spriteName = Helpers.instance.GetQualityIconName(item.Quality);
            m_ItemName.text = item.Name;
        }
        // Remaining = limit_buy_Item - buy_num, for example 5 - 2 = 3. The sold-out sprite shows
        // when this value is 0 or less.
        m_Num.text = (limit_buy_Item - buy_num).ToString();
        m_Price.text = price.ToString();
        m_Number.text = m_data.Num.ToString();

        m_Shouqing.gameObject.SetActive(((limit_buy_Item - buy_num) > 0) ? false : true);
    }

    /// <summary>
    /// 点击购买
    /// </summary>
    /// <param name="sender"></param>
    public void OnClickCallBack(GameObject sender)
    {
        if (m_data == null)
            return;

        int count = limit_buy_Item - buy_num;
        // Both failure branches post a message, open the goods tips for the item and stop without
        // buying.
        if (count <= 0)
        {//购买个数已经为0了
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950048));

            UIManager.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, new Item(m_data.ItemID), false);
            return;
        }
        int all = IntegralDataMgr.instance.shopingAllScore;
        if (all <= 0 || all < price)
        {//积分不足
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950049));

            UIManager.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, new Item(m_data.ItemID), false);
            return;
        }
        int max = 0;
        // This finds the largest quantity allowed: the whole remaining stock if the points exceed
        // its total price, otherwise as many as the points cover. With price 50 and 3 left, 200
        // points give 3 and 120 points give 120 / 50 = 2. A price of 0 always takes the first
        // branch because all > 0 here, so the division never sees 0.
        if (all > price * (limit_buy_Item - buy_num))
        {
            max = limit_buy_Item - buy_num;
        }
        else
        {
            max = all / price;
        }
        BuyManager.instance.Buy(m_data.ItemID, max, price, "fra_jifenbi", SureBuy);
    }

    private void SureBuy(int value)
    {
        // A quantity of 0 or less ends with a message and sends nothing.
        if (value <= 0)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950161));
            return;
        }

        IntegralDataMgr.instance.SendScoreShopBuy(m_data.Index, value);
    }
    #endregion
}
