/*
 * Describes one entry read from a binary record laid out as four ints, two strings, an int and a
 * string. The read order must match that layout exactly, because each ReadString consumes a length
 * prefix before its text.
 */
using System.IO;

public class SevenactiveDef
{

	public int m_id;
	public int m_day;
	public int m_tab;
	public int m_type;
	public string m_condition1;
	public string m_condition2;
	public int m_conditionDes;
	public string m_reward;

	public SevenactiveDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_day  = reader.ReadInt32();
		m_tab  = reader.ReadInt32();
		m_type  = reader.ReadInt32();
		m_condition1  = reader.ReadString();
		m_condition2  = reader.ReadString();
		m_conditionDes  = reader.ReadInt32();
		m_reward  = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

}
