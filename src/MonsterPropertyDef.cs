/*
 * Describes one monster type as read from a binary table: stats, AI ranges, sounds and display
 * values. LoadPublicData fills it in file order and GetKey supplies m_id as the table key.
 */
using System.IO;

public class MonsterPropertyDef
{
	public int m_id;
	public int m_species_type;
	public string m_name;
	public string m_body_id;
	public int m_monster_type;
	public int m_level;
	public string m_head;
	public int m_hp;
	public int m_speed;
	public int m_phy_attack_bottom;
	public int m_phy_attack_top;
	public int m_phy_defence_bottom;
	public int m_magic_attack_bottom;
	public int m_magic_attack_top;
	public int m_dow_attack_bottom;
	public int m_dow_attack_top;
	public int m_magic_defence_bottom;
	public int m_dodge;
	public int m_hit;
	public int m_patrol_radius;
	public int m_watch_radius;
	public int m_follow_radius;
	public int m_active;
	public int m_detect_hide;
	public int m_skillid;
	public int m_exp;
	public string m_boss_ai;
	public int m_drop_rule;
	public int m_is_can_tempt;
	public int m_is_can_push_move;
	public int m_expDecay;
	public int m_markStandon;
	public int m_mode;
	public int m_be_attacked;
	public int m_interval;
	public float m_radius;
	public float m_hight;
	public float m_nameOffset;
	public int m_deadMusicID;
	public int m_hitMusicID;
	public short m_deadType;
	public string m_deadEffect;
	public float m_scale;
	
	public MonsterPropertyDef()
	{
		
	}
	
	/// <summary>
	/// Reads 33 Int32 values, 4 Single values, 1 Int16 and 5 length-prefixed strings: 33×4 + 4×4 +
	/// 2 = 150 fixed bytes per record plus the strings, all in the order below.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_species_type = reader.ReadInt32();
		// The strings near the start make each record's size vary, so a record's offset cannot be
		// computed without reading the ones before it; records must be read in sequence.
		m_name = reader.ReadString();
		m_body_id = reader.ReadString();
		m_monster_type = reader.ReadInt32();
		m_level = reader.ReadInt32();
		m_head = reader.ReadString();
		m_hp = reader.ReadInt32();
		m_speed = reader.ReadInt32();
		m_phy_attack_bottom = reader.ReadInt32();
		m_phy_attack_top = reader.ReadInt32();
		m_phy_defence_bottom = reader.ReadInt32();
		m_magic_attack_bottom = reader.ReadInt32();
		m_magic_attack_top = reader.ReadInt32();
		m_dow_attack_bottom = reader.ReadInt32();
		m_dow_attack_top = reader.ReadInt32();
		m_magic_defence_bottom = reader.ReadInt32();
		m_dodge = reader.ReadInt32();
		m_hit = reader.ReadInt32();
		m_patrol_radius = reader.ReadInt32();
		m_watch_radius = reader.ReadInt32();
		m_follow_radius = reader.ReadInt32();
		m_active = reader.ReadInt32();
		m_detect_hide = reader.ReadInt32();
		m_skillid = reader.ReadInt32();
		m_exp = reader.ReadInt32();
		m_boss_ai = reader.ReadString();
		m_drop_rule = reader.ReadInt32();
		m_is_can_tempt = reader.ReadInt32();
		m_is_can_push_move = reader.ReadInt32();
		m_expDecay = reader.ReadInt32();
		m_markStandon = reader.ReadInt32();
		m_mode = reader.ReadInt32();
		m_be_attacked = reader.ReadInt32();
		m_interval = reader.ReadInt32();
		// Singles are 4-byte IEEE floats; unlike the integer columns, these can hold fractional
		// values.
		m_radius = reader.ReadSingle();
		m_hight = reader.ReadSingle();
		m_nameOffset = reader.ReadSingle();
		m_deadMusicID = reader.ReadInt32();
		m_hitMusicID = reader.ReadInt32();
		// m_deadType is the one 2-byte Int16 field; if the file stored it as 4 bytes,
		// m_deadEffect, m_scale and every following record would be read two bytes off.
		m_deadType = reader.ReadInt16();
		m_deadEffect = reader.ReadString();
		m_scale = reader.ReadSingle();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
