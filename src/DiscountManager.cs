/*
 * Holds the discount shop state received from the server. DiscountDatas copies one shop slot from
 * a discount_item_info message and looks up its item definition. The DiscountManager singleton
 * reads the refresh price from global definition 1 and the DiscountMall activity when it is
 * constructed. Init rebuilds the slot list from a shop message and stores refresh_time in time.
 * Discount.Open adds that value as seconds to Helpers.GMT to get the refresh deadline.
 */
using System.Collections.Generic;
using ProtoBuf;

public class DiscountDatas
{
    public ItemDef m_def;
    //格子
    public int m_index;
    //物品id
    public int m_itemId;
    //数量
    public int m_num;
    //是否绑定
    public int m_bind;
    //物品价格
    public int m_price;
    //折后价格
    public int m_sellPrice;
    //折扣
    public int m_discount;
    //购买状态
    public int m_state;
    /// <summary>
    /// The ItemDef is looked up by item id at copy time, so m_def reflects the definitions loaded
    /// when the message arrives.
    /// </summary>
    public void Init(ProtoNetWorkMessage.discount_item_info item)
    {
        m_itemId = item.item_data_id;
        m_def = ItemDefManager.instance.GetDataByID(m_itemId);
        m_index = item.index;
        m_num = item.num;
        m_bind = item.binded;
        m_price = item.price;
        m_sellPrice = item.new_price;
        m_discount = item.discount;
        m_state = item.state;
    }
}

public class DiscountManager : SingleInstance.SingleInstance<DiscountManager>
{
    public int time;

    List<DiscountDatas> m_list;
    private int m_boughtNum;
    public int money;
    public bool BDiscountIsOpen;
    public DiscountMallActivityData active;

    public DiscountManager()
    {
        // Gold price of one shop refresh, which Discount compares with the player's gold.
        money = GlobalVariableDefManager.instance.GetDataByID(1).m_refresh_shop;
        active = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.DiscountMall) as DiscountMallActivityData;
        BDiscountIsOpen = false;
    }

    public int boughtNum
    {
        get
        {
            return m_boughtNum;
        }
        set
        {
            m_boughtNum = value;
        }
    }
    public List<DiscountDatas> discountList
    {
        get
        {
            return m_list;
        }
        set
        {
            m_list = value;
        }
    }
    /// <summary>
    /// Replaces the whole list on every message rather than merging, so slots missing from mes
    /// disappear.
    /// </summary>
    public void Init(ProtoNetWorkMessage.gs2c_discount_shop_op mes)
    {
        m_list = new List<DiscountDatas>();
        foreach (var item in mes.items)
        {
            DiscountDatas discount = new DiscountDatas();
            discount.Init(item);
            m_list.Add(discount);
        }
        time = mes.refresh_time;
    }
}
