/*
 * Base stats for one row of the player property table, with m_level and m_career stored alongside
 * but the row keyed only by m_id. Every field is an Int32, so each record is a fixed 23 × 4 = 92
 * bytes.
 */
using System.IO;

public class PlayerPropertyDef
{
	public int m_id;
	public int m_level;
	public int m_career;
	public int m_hp;
	public int m_mp;
	public int m_speed;
	public int m_attack_speed;
	public int m_phy_attack_bottom;
	public int m_phy_attack_top;
	public int m_magic_attack_bottom;
	public int m_magic_attack_top;
	public int m_dow_attack_bottom;
	public int m_dow_attack_top;
	public int m_phy_defence;
	public int m_magic_defence;
	public int m_hit;
	public int m_dodge;
	public int m_critrate;
	public int m_critdodge;
	public int m_critdamage;
	public int m_ignoredef;
	public int m_rebounddamage;
	public int m_suckblood;
	
	public PlayerPropertyDef()
	{
		
	}
	
	/// <summary>
	/// Order here is the file's column order; since there are no strings, an extra or missing read
	/// shifts every later record by 4 bytes rather than failing at once.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_level = reader.ReadInt32();
		m_career = reader.ReadInt32();
		m_hp = reader.ReadInt32();
		m_mp = reader.ReadInt32();
		m_speed = reader.ReadInt32();
		m_attack_speed = reader.ReadInt32();
		m_phy_attack_bottom = reader.ReadInt32();
		m_phy_attack_top = reader.ReadInt32();
		m_magic_attack_bottom = reader.ReadInt32();
		m_magic_attack_top = reader.ReadInt32();
		m_dow_attack_bottom = reader.ReadInt32();
		m_dow_attack_top = reader.ReadInt32();
		m_phy_defence = reader.ReadInt32();
		m_magic_defence = reader.ReadInt32();
		m_hit = reader.ReadInt32();
		m_dodge = reader.ReadInt32();
		m_critrate = reader.ReadInt32();
		m_critdodge = reader.ReadInt32();
		m_critdamage = reader.ReadInt32();
		m_ignoredef = reader.ReadInt32();
		m_rebounddamage = reader.ReadInt32();
		m_suckblood = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
