/// <summary>
/// Holds one row of an Int32 id and two length-prefixed strings, read in that order, keyed by m_id.
/// </summary>
public class DefaultSkillDef
{
	public int m_id;
	public string m_actively;
	public string m_passivity;

	public DefaultSkillDef()
	{
	}
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_actively = reader.ReadString();
		m_passivity = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}
}
