/*
 * A record whose fixed part is six ints plus the 64-bit m_buyTime, 32 bytes in all. A
 * length-prefixed m_itemId string sits between m_day and m_sell, so the total size varies with
 * that string.
 */
using System.IO;

public class Sevenactive_shopDef
{

	public int m_id;
	public int m_day;
	public string m_itemId;
	public int m_sell;
	public int m_buyCount;
	public int m_levelLimit;
	public int m_vipLimit;
	public long m_buyTime;

	public Sevenactive_shopDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_day  = reader.ReadInt32();
		m_itemId  = reader.ReadString();
		m_sell  = reader.ReadInt32();
		m_buyCount  = reader.ReadInt32();
		m_levelLimit  = reader.ReadInt32();
		m_vipLimit  = reader.ReadInt32();
		m_buyTime  = reader.ReadInt64();
	}

	public int GetKey()
	{
		return m_id;
	}

}
