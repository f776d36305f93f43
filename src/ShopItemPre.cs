/*
 * Fills one shop list entry from item data and reports clicks on it. SetData(ShopItemData) shows
 * an item for buying: it uses the buy price and currency type and hides the bind marker.
 * SetData(Item) shows an owned item for selling: it adds the stack count and shows the bind marker
 * when Bind is nonzero. Both overloads keep the shown item in m_Item. A click raises
 * ShopItemCallBack with this entry, and Toggle and SetToggle let callers read, set and show the
 * selection check.
 */
using UnityEngine;
using SingleInstance;

public class ShopItemPre : MonoBehaviour
{

    //icon
    [SerializeField]
    private UISprite m_icon;
    //品质
    [SerializeField]
    private UISprite m_quality;
    //名字
    [SerializeField]
    private UILabel m_name;
    //装备等级基础等级
    [SerializeField]
    private UILabel m_level;
    //出售价格
    [SerializeField]
    private UILabel m_currencyValue;
    //数量
    [SerializeField]
    private UILabel m_numValue;
    //强化等级
    [SerializeField]
    private UILabel m_strenLv;
    //销售的时候显示是否绑定
    [SerializeField]
    private GameObject m_lock;
    //优惠卷或者绑定元宝
    [SerializeField]
    private UISprite m_GoldType;
    //勾
    [SerializeField]
    private UIToggle m_Toggle;
    //绑定15级才能购买的黄金
    [SerializeField]
    private GameObject m_LockGold;
    //物品信息
    public Item m_Item;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(gameObject).onClick = ItemCallBack;
    }


    public void SetData(ShopItemData data)
    {
        // Clears any count left by an earlier SetData(Item) call, since the buy view shows none.
        m_numValue.text = string.Empty;
        // int.Parse throws if StrongLevel is null or not an integer. A level of 0 or below shows
        // no text, while a level of 5 shows "+5".
        if (int.Parse(data.m_Item.StrongLevel) > 0)
        {
            this.m_strenLv.text = "+" + data.m_Item.StrongLevel;
        }
        else
        {
            this.m_strenLv.text = string.Empty; 
        }
        m_name.text = SingleInstance<Helpers>.instance.GetStringByQuality(data.m_Item.Name, data.m_Item.Quality);
        // The career text is appended in parentheses after the name, which GetStringByQuality has
        // already formatted by quality.
        m_name.text = m_name.text + "(" + SingleInstance<Helpers>.instance.GetOccupationString(data.m_Item.UseCareer) + ")";

        m_level.text = data.m_Item.EquipLevel.ToString();
        // Types 1 and 3 share one currency sprite and types 2 and 4 share the other; only type 4
        // shows m_LockGold. Any other value leaves the sprite and m_LockGold as an earlier call
        // set them.
        if (data.m_Item.BuyType == 1 || data.m_Item.BuyType == 3)
        {
            this.m_GoldType.spriteName = "1icon_jingbi";
            this.m_LockGold.SetActive(false);
        }
        else if (data.m_Item.BuyType == 2)
        {
            this.m_GoldType.spriteName = "1icon_yuanbao";
            this.m_LockGold.SetActive(false);
        }
        else if (data.m_Item.BuyType == 4)
        {
            this.m_GoldType.spriteName = "1icon_yuanbao";
            this.m_LockGold.SetActive(true);
        }
        // The scale is set after MakePixelPerfect, so the currency icon ends at 80% of its native
        // sprite size.
        this.m_GoldType.MakePixelPerfect();
        this.m_GoldType.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        m_currencyValue.text = data.m_Item.BuyValue.ToString();
        m_icon.spriteName = data.m_Item.Icon;
        m_quality.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(data.m_Item.Quality);
		
        m_Item = data.m_Item;
        // An item shown for buying never shows the bind marker.
        this.m_lock.SetActive(false);
    }

    //销售设置数据
    public void SetData(Item data)
    {
        m_name.text = SingleInstance<Helpers>.instance.GetStringByQuality(data.Name, data.Quality) ;
        m_numValue.text = data.number.ToString();
        if (int.Parse(data.StrongLevel) > 0)
        {
            this.m_strenLv.text = "+" + data.StrongLevel;
        }
        else
        {
            this.m_strenLv.text = string.Empty;
        }
       m_name.text = m_name.text +  "("+SingleInstance<Helpers>.instance.GetOccupationString(data.UseCareer)+")";
        m_level.text = data.EquipLevel.ToString();
        // Uses the same currency mapping as the buy overload, but keyed on SellType, with
        // SellValue as the price.
        if (data.SellType == 1 || data.SellType == 3)
        {
            this.m_GoldType.spriteName = "1icon_jingbi";
            this.m_LockGold.SetActive(false);
        }
        else if (data.SellType == 2)
        {
            this.m_GoldType.spriteName = "1icon_yuanbao";
            this.m_LockGold.SetActive(false);
        }
        else if (data.SellType == 4)
        {
            this.m_GoldType.spriteName = "1icon_yuanbao";
            this.m_LockGold.SetActive(true);
        }
        this.m_GoldType.MakePixelPerfect();
        this.m_GoldType.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        m_currencyValue.text = data.SellValue.ToString();
        m_icon.spriteName = data.Icon;
        m_quality.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(data.Quality);
		m_icon.MakePixelPerfect();
        m_Item = data;
        // Any nonzero Bind, such as 1 or -1, shows the marker; 0 hides it.
        m_lock.SetActive(data.Bind != 0 ? true : false);
    }


    /// <summary>
    /// Only shows or hides the check; its value stays unchanged.
    /// </summary>
    public void SetToggle(bool b)
    {
        m_Toggle.gameObject.SetActive(b);
    }

    private void ItemCallBack(GameObject sender)
    {
       // The entry passes itself, so listeners can read m_Item and Toggle from the sender.
       SingleInstance<UIEventManager>.instance.OnEvent<ShopItemPre>(UIEventEnum.ShopItemCallBack, this);
    }
    public bool Toggle
    {
        get
        {
            return m_Toggle.value;
        }
        set
        {
            m_Toggle.value = value;
        }
    }
}
