/*
 * Holds one fixed-size row. LoadPublicData reads six 32-bit integers in declaration order, so each
 * record is exactly 24 bytes, and GetKey exposes m_id as the dictionary key.
 */
using System.IO;

public class Score_shopDef
{

	public int m_id;
	public int m_item_data_id;
	public int m_binded;
	public int m_num;
	public int m_score;
	public int m_limit_times;

	public Score_shopDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_item_data_id  = reader.ReadInt32();
		m_binded  = reader.ReadInt32();
		m_num  = reader.ReadInt32();
		m_score  = reader.ReadInt32();
		m_limit_times  = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}

}
