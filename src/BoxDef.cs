/// <summary>
/// Holds one box row from a binary table. LoadPublicData reads two Int32 values and then four
/// length-prefixed strings in a fixed order, and GetKey returns m_id as the row's dictionary key.
/// </summary>
public class BoxDef
{
	public int m_id;
	public int m_type;
	public string m_awardItems;
	public string m_zhanShiRandAwardItems;
	public string m_faShiRandAwardItems;
	public string m_daoShiRandAwardItems;

	public BoxDef()
	{
	}
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_type = reader.ReadInt32();
		m_awardItems = reader.ReadString();
		m_zhanShiRandAwardItems = reader.ReadString();
		m_faShiRandAwardItems = reader.ReadString();
		m_daoShiRandAwardItems = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}
}
