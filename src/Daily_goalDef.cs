/// <summary>
/// Holds one row of thirteen values keyed by m_id. LoadPublicData reads Int32 values and
/// length-prefixed strings in declaration order.
/// </summary>
public class Daily_goalDef
{
	public int m_id;
	public int m_name;
	public int m_goal_cnt;
	public string m_head;
	public int m_time;
	public int m_taskID;
	public int m_liveness;
	public int m_openType;
	public string m_uiName;
	public string m_command;
	public int m_mapID;
	public int m_posX;
	public int m_posY;

	public Daily_goalDef()
	{
	}
	/// <summary>
	/// The read order is three Int32, a string, four Int32, two strings and three Int32. Any change
	/// here must match the file byte for byte.
	/// </summary>
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadInt32();
		m_goal_cnt = reader.ReadInt32();
		m_head = reader.ReadString();
		m_time = reader.ReadInt32();
		m_taskID = reader.ReadInt32();
		m_liveness = reader.ReadInt32();
		m_openType = reader.ReadInt32();
		m_uiName = reader.ReadString();
		m_command = reader.ReadString();
		m_mapID = reader.ReadInt32();
		m_posX = reader.ReadInt32();
		m_posY = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}
}
