/*
 * One record of two ints followed by two length-prefixed strings, read in that order by
 * LoadPublicData and keyed by m_id.
 */
using System.IO;

public class Sevenactive_allDef
{

	public int m_id;
	public int m_liveness;
	public string m_awardItems;
	public string m_boxItemId;

	public Sevenactive_allDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_liveness  = reader.ReadInt32();
		m_awardItems  = reader.ReadString();
		m_boxItemId  = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

}
