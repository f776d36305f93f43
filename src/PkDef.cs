/*
 * One PK row of two Int32 values, m_id and m_lost_exp: 8 bytes per record.
 */
using System.IO;

public class PkDef
{
	public int m_id;
	public int m_lost_exp;
	
	public PkDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_lost_exp = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
