/*
 * One level-experience row: four Int32 values, m_id, m_exp, m_easyExp and m_offlineExp, 16 bytes
 * per record.
 */
using System.IO;

public class PlayerExpDef
{
	public int m_id;
	public int m_exp;
	public int m_easyExp;
	public int m_offlineExp;
	
	public PlayerExpDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_exp = reader.ReadInt32();
		m_easyExp = reader.ReadInt32();
		m_offlineExp = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
