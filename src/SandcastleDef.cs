/*
 * One sandcastle reward row: an Int32 id then six length-prefixed strings, three rewards and three
 * preheat rewards split into warrior, master and taoist columns, read in that order by
 * LoadPublicData; GetKey returns m_id.
 */
using System.IO;

public class SandcastleDef
{
	public int m_id;
	public string m_reward_warrior;
	public string m_reward_master;
	public string m_reward_taoist;
	public string m_preheat_reward_warrior;
	public string m_preheat_reward_master;
	public string m_preheat_reward_taoist;
	
	public SandcastleDef()
	{
		
	}
	
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_reward_warrior = reader.ReadString();
		m_reward_master = reader.ReadString();
		m_reward_taoist = reader.ReadString();
		m_preheat_reward_warrior = reader.ReadString();
		m_preheat_reward_master = reader.ReadString();
		m_preheat_reward_taoist = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
