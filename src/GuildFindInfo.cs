/*
 * Holds one guild entry from a server league list, copying its id, name, level, leader, camp,
 * limit and member counts when constructed.
 */
using ProtoNetWorkMessage;

public class GuildFindInfo
{
	public long m_id;

	public string m_name = string.Empty;

	public int m_level;

	public int m_camp;

	public int m_limit;

	public int m_count;

	public int m_maxcount;

	public string m_leaderName = string.Empty;

	public GuildFindInfo(league msg)
	{
		m_id = msg.id;
		m_name = msg.name;
		m_level = msg.level;
		m_leaderName = msg.leader;
		m_camp = msg.camp;
		m_limit = msg.limit;
		m_count = msg.count;
		m_maxcount = msg.max_count;
	}
}
