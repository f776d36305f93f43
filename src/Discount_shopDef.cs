/// <summary>
/// Holds one row of four Int32 values followed by a string, read in that order. GetKey returns
/// m_id.
/// </summary>
public class Discount_shopDef
{
	public int m_id;
	public int m_num;
	public int m_binded;
	public int m_price;
	public string m_discount;

	public Discount_shopDef()
	{
	}
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_num = reader.ReadInt32();
		m_binded = reader.ReadInt32();
		m_price = reader.ReadInt32();
		m_discount = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}
}
