/*
 * Fills and handles one goods row in the auction browse list. SetData writes the item's icon,
 * quality, level, name and count plus the unit and total prices into the labels. A click on the
 * row raises Auction_BrowseCheak with the row object, and a click on the icon opens the goods tips
 * for the stored item.
 */
using UnityEngine;
using SingleInstance;

public class BrowseGoodItem : MonoBehaviour
{
    #region INSPECTOR
    [SerializeField]
    protected UISprite m_Icon = null;
    [SerializeField]
    protected UISprite m_Que = null;

    [SerializeField]
    protected UILabel m_Num = null;
    [SerializeField]
    protected UILabel m_name = null;
    [SerializeField]
    protected UILabel m_Level = null;
    [SerializeField]
    protected UILabel m_Unit = null;
    [SerializeField]
    protected UILabel m_Total = null;

    #endregion
    #region MEMBER
    private Item m_CurrentItem;
    #endregion
    #region PROPERTY
    public int Unit
    {
        get;
        set;
    }
    public int Total
    {
        get;
        set;
    }
    public long ID
    {
        get;
        set;
    }
    #endregion


    /// <summary>
    /// Handlers are attached here rather than in SetData, so each row sets them once.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = GoodItemCallBack;
        UIEventListener.Get(this.m_Icon.gameObject).onClick = GoodIconCallBack;
    }

    /// <summary>
    /// A null item updates only the prices and ID; the icon, name and m_CurrentItem keep whatever
    /// an earlier call set.
    /// </summary>
    public void SetData(Item _item, int _unit, int _total, long _id)
    {
        Unit = _unit;
        Total = _total;

        if (_item != null)
        {
            m_CurrentItem = _item;
            m_Icon.spriteName = _item.Icon;
            m_Que.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(_item.Quality);
            m_Level.text = _item.EquipLevel.ToString();
            // StrongLevel is parsed as an int, so it must hold digits; a value of 3 appends +3 to
            // the quality-colored name.
            if (int.Parse(_item.StrongLevel) > 0)
            {
                m_name.text = SingleInstance<Helpers>.instance.GetStringByQuality(_item.Name, _item.Quality) + "+" + _item.StrongLevel;
            }
            else
            {
                m_name.text = SingleInstance<Helpers>.instance.GetStringByQuality(_item.Name, _item.Quality);
            }
            m_Num.text = m_CurrentItem.number.ToString();
        }
        m_Unit.text = Unit.ToString();
        m_Total.text = Total.ToString();
        ID = _id;
    }

    private void GoodItemCallBack(GameObject sender)
    {
        SingleInstance<UIEventManager>.instance.OnEvent<GameObject>(UIEventEnum.Auction_BrowseCheak, sender);
    }
    private void GoodIconCallBack(GameObject sender)
    {
        if (m_CurrentItem != null)
        {
            SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_CurrentItem, false);
        }
    }
}
