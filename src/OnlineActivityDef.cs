/*
 * One online-activity row: Int32 id, Int32 m_time and the m_awardItems string kept as read.
 */
using System.IO;

public class OnlineActivityDef
{
	public int m_id;
	public int m_time;
	public string m_awardItems;
	
	public OnlineActivityDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_time = reader.ReadInt32();
		m_awardItems = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
