/// <summary>
/// Keeps client-side copies of guild auction lots and guild members, with each constructor filling
/// the fields from one received network message.
/// </summary>
public class GuildAuctionInfo
{
    public long m_id;		//拍卖id
    public Item m_item;				
    public string m_drop;
    public int m_bidding;
    public int m_total;
    public int m_timeout;	//超时

    public GuildAuctionInfo(ProtoNetWorkMessage.league_auction_item _info)
    {
        m_id = _info.id;
        m_item = new Item(_info.item_data_id, _info.num);
        m_drop = _info.boss_name;
        // m_bidding comes from the message's my_price, and m_total comes from its price.
        m_bidding = _info.my_price;
        m_total = _info.price;
        m_timeout = _info.last_time;
    }
}

public class GuildMemberInfo
{
    public long m_id;
    public string m_name = string.Empty;
    public int m_level;
    public int m_career;
    public int m_fight;
    public int m_role;
    public int m_totalDevote;
    public int m_online;

    public GuildMemberInfo(ProtoNetWorkMessage.league_member msg)
    {
        m_id = msg.id;
        // The empty default is overwritten here with the name exactly as the message carries it.
        m_name = msg.name;
        m_level = msg.level;
        m_career = msg.career;
        m_fight = msg.fight;
        m_role = msg.role;
        m_totalDevote = msg.total_devote;
        m_online = msg.online;
    }
}
