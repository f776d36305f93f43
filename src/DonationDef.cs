/// <summary>
/// Holds one row of an Int32, a string and five Int32 values, read in declaration order. GetKey
/// returns m_iD as the dictionary key.
/// </summary>
public class DonationDef
{
	public int m_iD;
	public string m_icon;
	public int m_cost;
	public int m_costtype;
	public int m_name;
	public int m_get1;
	public int m_get2;

	public DonationDef()
	{
	}
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_iD = reader.ReadInt32();
		m_icon = reader.ReadString();
		m_cost = reader.ReadInt32();
		m_costtype = reader.ReadInt32();
		m_name = reader.ReadInt32();
		m_get1 = reader.ReadInt32();
		m_get2 = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_iD;
	}
}
