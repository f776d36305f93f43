/*
 * One pet type row from a binary table, keyed by m_id. Most stats are stored as strings, not
 * numbers, and LoadPublicData keeps them as raw text without converting them.
 */
using System.IO;

public class PetDef
{
	public int m_id;
	public int m_type;
	public string m_name;
	public string m_body_id;
	public string m_head;
	public int m_skillid;
	public string m_hp;
	public string m_speed;
	public string m_phy_attack_bottom;
	public string m_phy_attack_top;
	public string m_defence;
	public string m_magic_attack_bottom;
	public string m_magic_attack_top;
	public string m_dow_attack_bottom;
	public string m_dow_attack_top;
	public string m_magic_defence;
	public string m_dodge;
	public string m_hit;
	public string m_crit_rate;
	public string m_crit_damage;
	public string m_crit_dodge;
	public string m_cancel_damage;
	public string m_rebound_damage;
	public string m_aspeed;
	public float m_radius;
	public float m_hight;
	public float m_nameOffset;
	public int m_deadMusicID;
	public int m_hitMusicID;
	public string m_growEffect;
	public float m_scale;
	
	public PetDef()
	{
		
	}
	
	/// <summary>
	/// Reads 5 Int32 values, 4 Singles and 22 length-prefixed strings in file order: 5×4 + 4×4 = 36
	/// fixed bytes per record, the rest varying with the strings.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_type = reader.ReadInt32();
		m_name = reader.ReadString();
		m_body_id = reader.ReadString();
		m_head = reader.ReadString();
		m_skillid = reader.ReadInt32();
		// From m_hp to m_aspeed every stat column is ReadString, unlike MonsterPropertyDef's
		// integer stats; changing one to ReadInt32 without changing the file would misread
		// everything after it.
		m_hp = reader.ReadString();
		m_speed = reader.ReadString();
		m_phy_attack_bottom = reader.ReadString();
		m_phy_attack_top = reader.ReadString();
		m_defence = reader.ReadString();
		m_magic_attack_bottom = reader.ReadString();
		m_magic_attack_top = reader.ReadString();
		m_dow_attack_bottom = reader.ReadString();
		m_dow_attack_top = reader.ReadString();
		m_magic_defence = reader.ReadString();
		m_dodge = reader.ReadString();
		m_hit = reader.ReadString();
		m_crit_rate = reader.ReadString();
		m_crit_damage = reader.ReadString();
		m_crit_dodge = reader.ReadString();
		m_cancel_damage = reader.ReadString();
		m_rebound_damage = reader.ReadString();
		m_aspeed = reader.ReadString();
		// m_radius, m_hight and m_nameOffset are 4-byte floats, as is m_scale at the end.
		m_radius = reader.ReadSingle();
		m_hight = reader.ReadSingle();
		m_nameOffset = reader.ReadSingle();
		m_deadMusicID = reader.ReadInt32();
		m_hitMusicID = reader.ReadInt32();
		m_growEffect = reader.ReadString();
		m_scale = reader.ReadSingle();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
