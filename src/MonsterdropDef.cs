/*
 * One monster drop row: an id and three length-prefixed strings, read in that order by
 * LoadPublicData; the strings are kept unparsed.
 */
using System.IO;

public class MonsterdropDef
{
	public int m_id;
	public string m_randItems;
	public string m_num;
	public string m_item;
	
	public MonsterdropDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_randItems = reader.ReadString();
		m_num = reader.ReadString();
		m_item = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
