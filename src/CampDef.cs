/// <summary>
/// Holds one camp row: three Int32 values and then a string, read in that order, keyed by m_iD.
/// </summary>
public class CampDef
{
	public int m_iD;
	public int m_campType;
	public int m_name;
	public string m_icon;

	public CampDef()
	{
	}
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_iD = reader.ReadInt32();
		m_campType = reader.ReadInt32();
		m_name = reader.ReadInt32();
		m_icon = reader.ReadString();
	}

	public int GetKey()
	{
		return m_iD;
	}
}
