/*
 * One NPC row read from a binary table, keyed by m_id: four Int32 fields, one Single and seven
 * length-prefixed strings.
 */
using System.IO;

public class NpcDef
{
	public int m_id;
	public string m_name;
	public string m_body_id;
	public int m_npchead;
	public string m_talk;
	public string m_function;
	public string m_sell;
	public int m_map;
	public string m_des;
	public string m_uiname;
	public float m_nameOffset;
	public int m_type;
	
	public NpcDef()
	{
		
	}
	
	/// <summary>
	/// Fixed part is 4×4 + 4 = 20 bytes; the seven strings make up the rest, read in the order
	/// shown.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadString();
		m_body_id = reader.ReadString();
		m_npchead = reader.ReadInt32();
		m_talk = reader.ReadString();
		m_function = reader.ReadString();
		m_sell = reader.ReadString();
		m_map = reader.ReadInt32();
		m_des = reader.ReadString();
		m_uiname = reader.ReadString();
		m_nameOffset = reader.ReadSingle();
		m_type = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
