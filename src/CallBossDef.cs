/// <summary>
/// Holds one boss-summoning row made of seven Int32 values read in order. GetKey returns m_itemid
/// rather than a separate row id, so rows are indexed by that item.
/// </summary>
public class CallBossDef
{
	public int m_itemid;
	public int m_mapid;
	public int m_monsterid;
	public int m_gold;
	public int m_bindgold;
	public int m_is_broadcast;
	public int m_time;

	public CallBossDef()
	{
	}
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_itemid = reader.ReadInt32();
		m_mapid = reader.ReadInt32();
		m_monsterid = reader.ReadInt32();
		m_gold = reader.ReadInt32();
		m_bindgold = reader.ReadInt32();
		m_is_broadcast = reader.ReadInt32();
		m_time = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_itemid;
	}
}
