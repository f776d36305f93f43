/*
 * Renders one row of the player's own listings. SetData fills in the icon, quality frame, name,
 * level, count, unit and total price and a coarse time label, and it keeps the Item, the prices
 * and the listing ID for later use. Clicking the row raises Auction_ShelfCheak with the row's
 * GameObject so the shelf panel can select it. Clicking the icon opens a goods tip for the stored
 * item.
 */
using UnityEngine;

public class ShelfGoodItem : MonoBehaviour {


    //物品的icon
    [SerializeField]
    protected UISprite m_Icon;
    //物品的品质
    [SerializeField]
    protected UISprite m_Que;
    //物品的个数
    [SerializeField]
    protected UILabel m_Num;
    //物品的名字
    [SerializeField]
    protected UILabel m_name;
    //物品的等级
    [SerializeField]
    protected UILabel m_Level;
    //物品的单价
    [SerializeField]
    protected UILabel m_Unit;
    //物品的总价
    [SerializeField]
    protected UILabel m_Total;
    //物品的时间
    [SerializeField]
    protected UILabel m_Time;
    //物品
    private Item m_CurrentItem = null;    
    //物品的单价
    public int Unit
    {
        get;
        set;
    }
    //物品的总价
    public int Total
    {
        get;
        set;
    }
    //交易行物品的唯一ID
    public long ID
    {
        get;
        set;
    }

    void Start()
    {
        //事件监听
        UIEventListener.Get(gameObject).onClick = GoodItemCallBack;
        // The icon has its own click handler for the goods tip, separate from the row's selection
        // handler.
        UIEventListener.Get(m_Icon.gameObject).onClick = GoodIconCallBack;
    }

	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// 设置物品信息
    /// </summary>
    /// <param name="_item">物品</param>
    /// <param name="_unit">单价</param>
    /// <param name="_total">总价</param>
    /// <param name="_id">唯一ID</param>
    /// <param name="_time">上架时间</param>
    public void SetData(Item _item,int _unit,int _total,long _id ,int _time)
    {
        // Prices and ID are stored even when _item is null. Only the item-specific visuals are
        // skipped, so they keep whatever an earlier SetData wrote.
        Unit = _unit;
        Total = _total;
        if(_item != null)
        {
            m_CurrentItem = _item;
            m_Icon.spriteName = _item.Icon;
            m_Que.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(_item.Quality);
            m_Level.text = _item.EquipLevel.ToString();
            //根据强度和品质返回字符串
            if (int.Parse(_item.StrongLevel) > 0)
            {
                m_name.text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(_item.Name, _item.Quality) + "+" + _item.StrongLevel;
            }
            else
            {
                m_name.text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(_item.Name, _item.Quality);
            }

            m_Num.text = m_CurrentItem.number.ToString();
        }
        m_Unit.text = Unit.ToString();
        m_Total.text = Total.ToString();
        ID = _id;
        m_Time.text = TimeShow(_time);
    }




    #region---事件响应区
    /// <summary>
    /// 物品的回调 显示选择框
    /// </summary>
    /// <param name="sender"></param>
    private void GoodItemCallBack(GameObject sender)
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Auction_ShelfCheak, sender);
    }
    /// <summary>
    /// 物品icon的回调 显示物品信息
    /// </summary>
    /// <param name="sender"></param>
    private void GoodIconCallBack(GameObject sender)
    {
        // Does nothing until SetData has supplied a non-null item.
        if(m_CurrentItem != null)
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_CurrentItem, false);
        }
    }

    /// <summary>
    /// 刷新时间
    /// </summary>
    /// <param name="_time"></param>
    private string TimeShow(int _time)
    {
        // _time / 3600 is integer division done before the result is stored in the float. So 7,199
        // gives 1 and lands in the first band, while 7,200 gives 2 and lands in the second. Values
        // from 176,400 (49 hours) upward match no band and return an empty string.
        string Timestr = string.Empty;

        float time = _time / 3600;
        if(time <= 1)
        {
            Timestr = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(300071);
        }
        else if(1 < time && time <= 6)
        {
            Timestr = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(300072);
        }
        else if(6 < time && time <= 12)
        {
            Timestr = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(300073);
        }
        else if(12 < time && time <=24)
        {
            Timestr = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(300074);
        }
        else if(24 < time && time <= 48)
        {
            Timestr = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(300075);
        }
        return Timestr;
    }
    #endregion
}
