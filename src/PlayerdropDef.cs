/*
 * One player drop row of three Int32 values, m_id, m_rate and m_num, 12 bytes per record.
 */
using System.IO;

public class PlayerdropDef
{
	public int m_id;
	public int m_rate;
	public int m_num;
	
	public PlayerdropDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_rate = reader.ReadInt32();
		m_num = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
