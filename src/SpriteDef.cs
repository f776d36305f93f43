/*
 * Pairs an int id with a length-prefixed sprite name string, read in that order, with m_id as the
 * dictionary key.
 */
using System.IO;

public class SpriteDef
{

	public int m_id;
	public string m_spriteName;

	public SpriteDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_spriteName  = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

}
