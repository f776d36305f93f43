/*
 * Holds one auction-house listing on the client: its ID, owner name, unit price, total price,
 * expire value and the listed Item. It can be built from separate values or straight from a
 * network auction_info message, and every field can be changed afterwards through its property.
 */
using ProtoNetWorkMessage;
using UnityEngine;

/// <summary>
/// 拍卖行、交易行数据
/// </summary>
public sealed class Auction_Info
{
    private long m_id;
    private string m_owner_name;
    private int m_price;
    private int m_total_price;
    private int m_expire;
    private Item m_item;

    public Auction_Info(long _ID, string _OwnerName, int _Price, int _TotalPrice, int _Expire, item_info _Item) 
    {
        m_id = _ID;
        m_owner_name = _OwnerName;
        m_price = _Price;
        m_total_price = _TotalPrice;
        m_item = new Item(_Item);
        m_expire = _Expire;
    }

    /// <summary>
    /// Copies each field of the network message. The item part is wrapped in a new Item instead of
    /// being stored as the message's item_info.
    /// </summary>
    public Auction_Info(auction_info _Info)
    {
        m_id = _Info.id;
        m_owner_name = _Info.owner_name;
        m_price = _Info.price;
        m_total_price = _Info.total_price;
        m_item = new Item(_Info.item);
        m_expire = _Info.expire;
    }

    public long ID
    {
        get { return m_id; }
        set { m_id = value; }
    }

    public string OwnerName
    {
        get { return m_owner_name; }
        set { m_owner_name = value; }
    }

    public int Price
    {
        get { return m_price; }
        set { m_price = value; }
    }

    public int TotalPrice 
    { 
        get { return m_total_price; } 
        set { m_total_price = value; } 
    }

    public int Expire
    {
        get { return m_expire; }
        set { m_expire = value; }
    }

    /// <summary>
    /// 向拍卖行上架的物品
    /// </summary>
    public Item AuctionItem
    {
        get { return m_item; }
        set { m_item = value; }
    }


}
