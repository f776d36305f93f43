/*
 * One offline-exp row: two Int32 fields, m_id and m_level, then two length-prefixed strings, read
 * in that order.
 */
using System.IO;

public class OfflineExpDef
{
	public int m_id;
	public int m_level;
	public string m_items;
	public string m_cost;
	
	public OfflineExpDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_level = reader.ReadInt32();
		m_items = reader.ReadString();
		m_cost = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
