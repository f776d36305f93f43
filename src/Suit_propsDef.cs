/*
 * Holds one record: an int id, a length-prefixed m_terms string, then seventeen ints from m_type
 * to m_atk_speed. The fixed part is 18 × 4 = 72 bytes, so the record size depends only on m_terms.
 * LoadPublicData reads in declaration order, and GetKey returns m_id.
 */
using System.IO;

public class Suit_propsDef
{

	public int m_id;
	public string m_terms;
	public int m_type;
	public int m_career;
	public int m_hp;
	public int m_atk_min;
	public int m_atk_max;
	public int m_magic_min;
	public int m_magic_max;
	public int m_dow_min;
	public int m_dow_max;
	public int m_def;
	public int m_magic_def;
	public int m_hit;
	public int m_miss;
	public int m_crit;
	public int m_crit_dodge;
	public int m_ren_xin;
	public int m_atk_speed;

	public Suit_propsDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		// The string is the second field, so its prefix must be read correctly before any of the
		// seventeen following ints can line up.
		m_terms  = reader.ReadString();
		m_type  = reader.ReadInt32();
		m_career  = reader.ReadInt32();
		m_hp  = reader.ReadInt32();
		m_atk_min  = reader.ReadInt32();
		m_atk_max  = reader.ReadInt32();
		m_magic_min  = reader.ReadInt32();
		m_magic_max  = reader.ReadInt32();
		m_dow_min  = reader.ReadInt32();
		m_dow_max  = reader.ReadInt32();
		m_def  = reader.ReadInt32();
		m_magic_def  = reader.ReadInt32();
		m_hit  = reader.ReadInt32();
		m_miss  = reader.ReadInt32();
		m_crit  = reader.ReadInt32();
		m_crit_dodge  = reader.ReadInt32();
		m_ren_xin  = reader.ReadInt32();
		m_atk_speed  = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}

}
