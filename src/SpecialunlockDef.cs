/*
 * One unlock record: an int id, two strings, two ints and a final string, read in declaration
 * order and keyed by m_id. m_level and m_unlocktype are kept as raw strings, and m_name is an int.
 */
using System.IO;

public class SpecialunlockDef
{

	public int m_id;
	public string m_unlocktype;
	public string m_level;
	public int m_selecttype;
	public int m_name;
	public string m_iconname;

	public SpecialunlockDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_unlocktype  = reader.ReadString();
		m_level  = reader.ReadString();
		m_selecttype  = reader.ReadInt32();
		m_name  = reader.ReadInt32();
		m_iconname  = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

}
