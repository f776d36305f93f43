/// <summary>
/// Holds one row of twenty-four fields, mixing Int32 values and length-prefixed strings, keyed by
/// m_id. LoadPublicData reads them strictly in declaration order, so the binary layout and this
/// field list must stay in step.
/// </summary>
public class Copy_infoDef
{
	public int m_id;
	public int m_cd_Id;
	public int m_mapID;
	public int m_mapType;
	public int m_type;
	public string m_bgIcon;
	public int m_name;
	public int m_info;
	public int m_enterLevel;
	public int m_bossName;
	public string m_suggestCount;
	public int m_free_cd;
	public string m_buy_price;
	public string m_bind_buy_price;
	public string m_vip_BuyCount;
	public string m_boss_id;
	public int m_complete;
	public string m_lucky_items;
	public string m_items_zs;
	public string m_items_fs;
	public string m_items_ds;
	public string m_rewardItems;
	public int m_difficulty;
	public string m_days;

	public Copy_infoDef()
	{
	}
	/// <summary>
	/// The read order is five Int32, one string, four Int32, one string, one Int32, four strings,
	/// one Int32, five strings, one Int32 and one string. A single mismatch misaligns this record
	/// and every record after it.
	/// </summary>
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_cd_Id = reader.ReadInt32();
		m_mapID = reader.ReadInt32();
		m_mapType = reader.ReadInt32();
		m_type = reader.ReadInt32();
		m_bgIcon = reader.ReadString();
		m_name = reader.ReadInt32();
		m_info = reader.ReadInt32();
		m_enterLevel = reader.ReadInt32();
		m_bossName = reader.ReadInt32();
		m_suggestCount = reader.ReadString();
		m_free_cd = reader.ReadInt32();
		m_buy_price = reader.ReadString();
		m_bind_buy_price = reader.ReadString();
		m_vip_BuyCount = reader.ReadString();
		m_boss_id = reader.ReadString();
		m_complete = reader.ReadInt32();
		m_lucky_items = reader.ReadString();
		m_items_zs = reader.ReadString();
		m_items_fs = reader.ReadString();
		m_items_ds = reader.ReadString();
		m_rewardItems = reader.ReadString();
		m_difficulty = reader.ReadInt32();
		m_days = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}
}
