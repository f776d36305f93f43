/*
 * A cost record of eleven 32-bit ints, 44 bytes with no strings, read in declaration order. Its
 * key field is m_iD, with a capital D, which GetKey returns.
 */
using System.IO;

public class Strength_costDef
{

	public int m_iD;
	public int m_coin;
	public int m_itemid;
	public int m_num;
	public int m_value;
	public int m_rate;
	public int m_rate_item_id;
	public int m_rate_item_add;
	public int m_rate_item_limit;
	public int m_strong_limit;
	public int m_gold;

	public Strength_costDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		// Because the record size is fixed, a 132-byte stream holds exactly three records. A
		// length that is not a multiple of 44 ends in EndOfStreamException.
		m_iD  = reader.ReadInt32();
		m_coin  = reader.ReadInt32();
		m_itemid  = reader.ReadInt32();
		m_num  = reader.ReadInt32();
		m_value  = reader.ReadInt32();
		m_rate  = reader.ReadInt32();
		m_rate_item_id  = reader.ReadInt32();
		m_rate_item_add  = reader.ReadInt32();
		m_rate_item_limit  = reader.ReadInt32();
		m_strong_limit  = reader.ReadInt32();
		m_gold  = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_iD;
	}

}
