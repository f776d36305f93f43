/*
 * Holds one medal row from a binary table, read in by a manager that creates an empty instance,
 * calls LoadPublicData on the shared reader and files the result under GetKey.
 */
using System.IO;

public class MedalDef
{
	public int m_id;
	public int m_hp;
	public int m_atk_min;
	public int m_atk_max;
	public int m_magic_atk_min;
	public int m_magic_atk_max;
	public int m_dow_atk_min;
	public int m_dow_atk_max;
	public int m_def;
	public int m_magic_def;
	public int m_ren_xin;
	public int m_crit_damage;
	public int m_cost_coin;
	public int m_cost_honor;
	public string m_cost_item;
	public int m_level;
	public int m_next_id;
	public int m_order;
	
	public MedalDef()
	{
		
	}
	
	/// <summary>
	/// Consumes seventeen 4-byte integers (68 bytes) plus one length-prefixed string, in this exact
	/// order; reordering or retyping a line misaligns every later field and every later record.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_hp = reader.ReadInt32();
		m_atk_min = reader.ReadInt32();
		m_atk_max = reader.ReadInt32();
		m_magic_atk_min = reader.ReadInt32();
		m_magic_atk_max = reader.ReadInt32();
		m_dow_atk_min = reader.ReadInt32();
		m_dow_atk_max = reader.ReadInt32();
		m_def = reader.ReadInt32();
		m_magic_def = reader.ReadInt32();
		m_ren_xin = reader.ReadInt32();
		m_crit_damage = reader.ReadInt32();
		m_cost_coin = reader.ReadInt32();
		m_cost_honor = reader.ReadInt32();
		m_cost_item = reader.ReadString();
		m_level = reader.ReadInt32();
		m_next_id = reader.ReadInt32();
		m_order = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
