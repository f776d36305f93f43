/*
 * One stone record of twenty-one 32-bit ints followed by a single length-prefixed m_desc string,
 * so each record is 84 bytes plus that string. GetKey keys it by m_id, and LoadPublicData reads
 * fields in declaration order, which must match the stream.
 */
using System.IO;

public class StoneDef
{

	public int m_id;
	public int m_type;
	public int m_level;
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
	public int m_exp;
	public int m_compose_num;
	public int m_compose_id;
	public int m_compose_coin;
	public int m_unload_coin;
	public string m_desc;

	public StoneDef()
	{

	}
	public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_type  = reader.ReadInt32();
		m_level  = reader.ReadInt32();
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
		m_exp  = reader.ReadInt32();
		m_compose_num  = reader.ReadInt32();
		m_compose_id  = reader.ReadInt32();
		m_compose_coin  = reader.ReadInt32();
		m_unload_coin  = reader.ReadInt32();
		// The only variable-length field comes last. A description encoded in 5 bytes, with a
		// 1-byte length prefix, makes the record 84 + 1 + 5 = 90 bytes.
		m_desc  = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

}
