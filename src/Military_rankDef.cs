/*
 * Holds one military rank row: eight 32-bit integers and two length-prefixed strings, filled by
 * LoadPublicData in file order and keyed by m_id.
 */
using System.IO;

public class Military_rankDef
{
	public int m_id;
	public int m_camp_type;
	public int m_name;
	public string m_icon;
	public int m_level;
	public int m_type;
	public int m_title_id;
	public int m_feats_value;
	public int m_feats_rank;
	public string m_add_attribute;
	
	public Military_rankDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_camp_type = reader.ReadInt32();
		// m_name is read as a 4-byte integer, not a string, so the file must store a number in
		// this column.
		m_name = reader.ReadInt32();
		m_icon = reader.ReadString();
		m_level = reader.ReadInt32();
		m_type = reader.ReadInt32();
		m_title_id = reader.ReadInt32();
		m_feats_value = reader.ReadInt32();
		m_feats_rank = reader.ReadInt32();
		m_add_attribute = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
