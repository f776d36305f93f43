/*
 * One payment row: seven Int32 values (28 bytes) then two length-prefixed strings, m_name and
 * m_appproductID, keyed by m_id. The field order in LoadPublicData must match the file exactly.
 */
using System.IO;

public class PayDef
{
	public int m_id;
	public int m_type;
	public int m_realMoney;
	public int m_gameMoney;
	public int m_firstPayAward;
	public int m_extraAward;
	public int m_isBind;
	public string m_name;
	public string m_appproductID;
	
	public PayDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_type = reader.ReadInt32();
		m_realMoney = reader.ReadInt32();
		m_gameMoney = reader.ReadInt32();
		m_firstPayAward = reader.ReadInt32();
		m_extraAward = reader.ReadInt32();
		m_isBind = reader.ReadInt32();
		m_name = reader.ReadString();
		m_appproductID = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
