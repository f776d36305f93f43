/*
 * One recast row: Int32 m_id and m_max_lock, then four length-prefixed strings (m_cost, m_cost2,
 * m_item, m_props) kept unparsed.
 */
using System.IO;

public class RecastDef
{
	public int m_id;
	public int m_max_lock;
	public string m_cost;
	public string m_cost2;
	public string m_item;
	public string m_props;
	
	public RecastDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_max_lock = reader.ReadInt32();
		m_cost = reader.ReadString();
		m_cost2 = reader.ReadString();
		m_item = reader.ReadString();
		m_props = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
