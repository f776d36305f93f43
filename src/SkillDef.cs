/*
 * Carries one skill record decoded field by field from a binary stream, with GetKey supplying m_id
 * as the dictionary key. The layout mixes 4-byte ints, 2-byte shorts, 4-byte floats and
 * length-prefixed strings. LoadPublicData must therefore read each field with its own width in
 * exactly this order, because one wrong width shifts every byte after it.
 */
using System.IO;

public class SkillDef
{

	public int m_id;
	public int m_type;
	public int m_level;
	public string m_explain;
	public string m_name;
	public int m_mp;
	public int m_passitive;
	public int m_launchtime;
	public int m_cd;
	public int m_targetType;
	public int m_rangeType;
	public int m_range;
	public int m_maxTarget;
	public int m_damageType;
	public int m_power;
	public int m_powerPercent;
	public int m_distance;
	public int m_add_attack_percent;
	public int m_add_attack;
	public string m_buffs;
	public int m_max_lv;
	public int m_proficiency;
	public string m_level_up;
	public int m_study_level;
	public int m_limit_level;
	public string m_study_cost;
	public int m_attacked_rate;
	public int m_continue_time;
	public int m_trigger_time;
	public int m_skill_buff_rate;
	public int m_skill_suck;
	public int m_effectType;
	public short m_casterEffectPos;
	public string m_casterRes;
	public string m_skillres;
	public string m_recipientRes;
	public float m_speed;
	public float m_moveSpeed;
	public int m_animationID;
	public int m_musicID;
	public string m_icon;
	public short m_recipientResLock;
	public int m_autoJudge;
	public short m_shake;
	public int m_shakeTime;
	public int m_shakeRange;
	public string m_getInfo;
	public int m_animatingCD;
	public int m_mapID;
	public int m_posX;
	public int m_posY;
	public string m_skillmovie;
	public int m_benumbTriggers;

	public SkillDef()
	{

	}
    /// <summary>
    /// Reads from the reader's current position and stops at the first byte of the next record,
    /// which lets the manager's loop land exactly on the stream end. The 53 fields are 37 ints, 3
    /// shorts, 2 floats and 11 strings. That gives 148 + 6 + 8 = 162 fixed bytes, and since each
    /// string adds a prefix of at least one byte, a record is at least 173 bytes.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
		m_id  = reader.ReadInt32();
		m_type  = reader.ReadInt32();
		m_level  = reader.ReadInt32();
		m_explain  = reader.ReadString();
		m_name  = reader.ReadString();
		m_mp  = reader.ReadInt32();
		m_passitive  = reader.ReadInt32();
		m_launchtime  = reader.ReadInt32();
		m_cd  = reader.ReadInt32();
		m_targetType  = reader.ReadInt32();
		m_rangeType  = reader.ReadInt32();
		m_range  = reader.ReadInt32();
		m_maxTarget  = reader.ReadInt32();
		m_damageType  = reader.ReadInt32();
		m_power  = reader.ReadInt32();
		m_powerPercent  = reader.ReadInt32();
		m_distance  = reader.ReadInt32();
		m_add_attack_percent  = reader.ReadInt32();
		m_add_attack  = reader.ReadInt32();
		m_buffs  = reader.ReadString();
		m_max_lv  = reader.ReadInt32();
		m_proficiency  = reader.ReadInt32();
		m_level_up  = reader.ReadString();
		m_study_level  = reader.ReadInt32();
		m_limit_level  = reader.ReadInt32();
		m_study_cost  = reader.ReadString();
		m_attacked_rate  = reader.ReadInt32();
		m_continue_time  = reader.ReadInt32();
		m_trigger_time  = reader.ReadInt32();
		m_skill_buff_rate  = reader.ReadInt32();
		m_skill_suck  = reader.ReadInt32();
		m_effectType  = reader.ReadInt32();
		// This field, m_recipientResLock and m_shake are each 2 bytes wide in the stream, so they
		// are read with ReadInt16 into short fields.
		m_casterEffectPos  = reader.ReadInt16();
		m_casterRes  = reader.ReadString();
		m_skillres  = reader.ReadString();
		m_recipientRes  = reader.ReadString();
		// m_speed and m_moveSpeed are 4-byte floats read with ReadSingle, between the resource
		// strings and m_animationID.
		m_speed  = reader.ReadSingle();
		m_moveSpeed  = reader.ReadSingle();
		m_animationID  = reader.ReadInt32();
		m_musicID  = reader.ReadInt32();
		m_icon  = reader.ReadString();
		m_recipientResLock  = reader.ReadInt16();
		m_autoJudge  = reader.ReadInt32();
		m_shake  = reader.ReadInt16();
		m_shakeTime  = reader.ReadInt32();
		m_shakeRange  = reader.ReadInt32();
		m_getInfo  = reader.ReadString();
		m_animatingCD  = reader.ReadInt32();
		m_mapID  = reader.ReadInt32();
		m_posX  = reader.ReadInt32();
		m_posY  = reader.ReadInt32();
		m_skillmovie  = reader.ReadString();
		// The last read must be m_benumbTriggers as a 4-byte int. Reading more or fewer bytes here
		// would make the next record start at the wrong position.
		m_benumbTriggers  = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}

}
