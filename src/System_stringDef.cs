/*
 * Five ints, then the length-prefixed m_color string, then m_times, read in that order and keyed
 * by m_id.
 */
using System.IO;

public class System_stringDef
{

	public int m_id;
	public int m_languageID;
	public int m_displayType;
	public int m_channelType;
	public int m_range;
	public string m_color;
	public int m_times;

	public System_stringDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_languageID  = reader.ReadInt32();
		m_displayType  = reader.ReadInt32();
		m_channelType  = reader.ReadInt32();
		m_range  = reader.ReadInt32();
		m_color  = reader.ReadString();
		m_times  = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}

}
