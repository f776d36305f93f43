/*
 * A record of an id, a string, an int and a second string, read in that order and keyed by m_id.
 */
using System.IO;

public class SignInActivityDef
{

	public int m_id;
	public string m_awardItems;
	public int m_vip_double;
	public string m_c_awardItems;

	public SignInActivityDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_awardItems  = reader.ReadString();
		m_vip_double  = reader.ReadInt32();
		m_c_awardItems  = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

}
