/*
 * One row read as int, string, three ints, string, int, string. Because the strings sit between
 * fixed fields, a wrong read order misaligns every later field of this record and of the ones
 * after it.
 */
using System.IO;

public class ShabakeDef
{

	public int m_id;
	public string m_equips;
	public int m_winx;
	public int m_winy;
	public int m_title;
	public string m_statues;
	public int m_max_statue;
	public string m_pos;

	public ShabakeDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_equips  = reader.ReadString();
		m_winx  = reader.ReadInt32();
		m_winy  = reader.ReadInt32();
		m_title  = reader.ReadInt32();
		m_statues  = reader.ReadString();
		m_max_statue  = reader.ReadInt32();
		m_pos  = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

}
