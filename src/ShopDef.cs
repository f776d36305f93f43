/*
 * Holds one shop entry, read field by field from a binary stream, and returns its id as the key.
 */
using System.IO;

public class ShopDef
{
    public int    m_id;
    public int    m_itemId;
    public int    m_overlaycnt;
    public int    m_item_type;
    public int    m_price_type;
    public int    m_price;
    public string m_sellprice;
    public int    m_limit_total;
    public int    m_limit;
    public int    m_viplevel;


    /// <summary>
    /// Reads the fields in a fixed order that must match the stream's layout, because reordering
    /// the reads would misassign every field after the change.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id          = reader.ReadInt32();
        m_itemId      = reader.ReadInt32();
        m_overlaycnt  = reader.ReadInt32();
        m_item_type   = reader.ReadInt32();
        m_price_type  = reader.ReadInt32();
        m_price       = reader.ReadInt32();
        // This is a length-prefixed string, unlike the 32-bit integers around it.
        m_sellprice   = reader.ReadString();
        m_limit_total = reader.ReadInt32();
        m_limit       = reader.ReadInt32();
        m_viplevel    = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}
