/*
 * Holds one character's state, filled by a SetInfo overload per message kind (player look, main
 * player property, monster, pet, NPC) or copied from a GamePlayerInfo. Each overload sets the
 * object type itself. Positions are scaled down by 100000 with the server's y and z swapped.
 * Display data such as the model name, size and sounds come from config tables looked up by config
 * id. A failed lookup leaves those fields at their previous values.
 */
using UnityEngine;
using ProtoNetWorkMessage;

public class GameCharacterInfo : GameUnitBaseInfo
{
	public long m_ID;
	public int m_configID;
	public int m_career;
	public string m_name;
    public string m_leagueName;
    public int m_leagueRole;
	public Vector3 m_pos;
	public Vector3 m_dir;
	public float m_speed;
	public int m_level;							//等级
	public int m_state;
	public int m_HP;
	public int m_maxHP;
	public int m_MP;
	public int m_maxMP;
    public int m_fightIngcapacity;               //战斗力
    public int m_totalGold;
	public int m_vipLevel;
	public int m_honor;
    public int m_pkState;                    //1:正常攻击方式，自动变红2：国战攻击方式 ，不变颜色 3：正常，选中后会变红
    public int m_pkValue;
    public long m_roleCreateTime;
    public int m_lastLevel;
    public int m_titleID;

    public int m_deadMusicID;
    public int m_hitMusicID;

    public short m_deadType;
    public string m_deadEffect;

	public OBJECT_TYPE m_objType;
	public string m_modelName;
	public string m_head;

	/// <summary>
	/// Defaults for size and scale, kept when the monster or pet config lookup fails or for kinds
	/// that never set them.
	/// </summary>
	public float m_radius = 0.5f;
	public float m_hight = 2.0f;
	public float m_nameoffset;
	public float m_scale = 1;

    public int m_camp;

    public GameCharacterInfo()
    {

    }

	public virtual void SetInfo(gs2c_look_info_player playerInfo)
	{
        m_objType = OBJECT_TYPE.NTYPE_PLAYER;
		m_ID = playerInfo.id;
		m_name = playerInfo.name;
        
        m_configID  = playerInfo.coat;
        // Career is the low two bits of value_flags, so it ranges from 0 to 3. For example, flags
        // 6 (binary 110) give career 2, and career 0 falls to the empty model name below.
        m_career = playerInfo.value_flags & 0x00000003;
        m_leagueName = playerInfo.leaguename;
        m_leagueRole = playerInfo.leaguerole;
		
        m_HP = playerInfo.hp;
		m_maxHP = playerInfo.hpmax;
		m_MP = playerInfo.mp;
		m_maxMP = playerInfo.mpmax;
        // Scaled by 0.01, so move_speed 500 becomes 5.0; the monster and pet overloads copy speed
        // unscaled.
        m_speed = playerInfo.move_speed * 0.01f;
        m_fightIngcapacity = playerInfo.fightingcapacity;
        m_vipLevel = playerInfo.viplevel;
        m_level = playerInfo.level;
		// Example: x 150000, y 200000, z 50000 become (1.5, 0.5, 2.0), because the server's y goes
		// to Unity z and the server's z to Unity y.
		m_pos = new Vector3(playerInfo.x * 1.0f / 100000, playerInfo.z * 1.0f / 100000, playerInfo.y * 1.0f / 100000);
		m_state = playerInfo.charstate;
        m_pkValue = playerInfo.pk;
        m_camp = playerInfo.camp;
        m_titleID = playerInfo.titleid;
        // The coat id is looked up as an item. When its use-career is 0, the mesh field is decoded
        // into per-career names, indexed by career minus one; otherwise the mesh name is used
        // directly.
        ItemDef itemData= ItemDefManager.instance.GetDataByID(m_configID);
        if (itemData!=null)
        {
            if (itemData.m_usecareer.Equals(0))
            {
                string[] str = Helpers.instance.NormalDecode(itemData.m_equipMesh);
                switch (m_career)
                {
                    case 1:
                        m_modelName = str[0];
                        break;
                    case 2:
                        m_modelName = str[1];
                        break;
                    case 3:
                        m_modelName = str[2];
                        break;
                    default:
                        m_modelName = string.Empty;
                        break;
                }
            }
            else
                m_modelName = itemData.m_equipMesh;
        }
	}

    /// <summary>
    /// Carries no position or coat. The model is resolved from the global player data's config id,
    /// because this overload never sets m_configID.
    /// </summary>
    public virtual void SetInfo(gs2c_player_property info)
    {
        m_objType = OBJECT_TYPE.NTYPE_PLAYER;
        m_name = info.name;
        m_ID = info.player_id;
        m_level = info.level;
        m_speed = info.speed * 0.01f;
        m_vipLevel = info.vip_level;
        m_totalGold = (int)info.total_gold;
        m_career = info.career;
        m_HP = info.hp;
        m_maxHP = info.hp_total;
        m_MP = info.mp;
        m_maxMP = info.mp_total;
        m_state = info.state;
        m_fightIngcapacity = info.fight;
        m_honor = info.honor;
        m_pkState = info.pk_state;
        // The pk state is also pushed into the global main-character pk mode, cast to its enum.
        Helpers.instance.MainPkModel = (MainCharacterPkPattern)m_pkState;
        m_pkValue = info.pk;
        m_camp = info.camp_id;
        m_leagueName = info.league_name;
        m_leagueRole = info.league_role;
        m_titleID = info.title;
        m_roleCreateTime = info.create_time;
        ItemDef itemData = ItemDefManager.instance.GetDataByID(GameGlobalData.instance.playerData.m_info.m_configID);
        if (itemData != null)
        {
            if (itemData.m_usecareer.Equals(0))
            {
                string[] str = Helpers.instance.NormalDecode(itemData.m_equipMesh);
                switch (m_career)
                {
                    case 1:
                        m_modelName = str[0];
                        break;
                    case 2:
                        m_modelName = str[1];
                        break;
                    case 3:
                        m_modelName = str[2];
                        break;
                    default:
                        m_modelName = string.Empty;
                        break;
                }
            }
            else
                m_modelName = itemData.m_equipMesh;
        }
    }

    /// <summary>
    /// Name, model, level and size come only from the monster config. If that lookup fails, the
    /// name and level keep their earlier values.
    /// </summary>
    public virtual void SetInfo(gs2c_look_info_monster monsterInfo)
    {
        
        m_objType = OBJECT_TYPE.NTYPE_MONSTER;
		m_ID = monsterInfo.id;
		m_configID = monsterInfo.monster_data_id;
		
        /*****************
        
        m_name
        这是怪物、BOSS的配置表里面、名字字段
        ********************/
        m_HP = monsterInfo.hp;
		m_maxHP = monsterInfo.hpmax;
		m_MP = monsterInfo.mp;
		m_maxMP = monsterInfo.mpmax;
		m_speed = monsterInfo.move_speed;
		m_pos = new Vector3(monsterInfo.x * 1.0f / 100000, monsterInfo.z * 1.0f / 100000, monsterInfo.y * 1.0f / 100000);
		m_state = monsterInfo.charstate;
        MonsterPropertyDef item = MonsterPropertyDefManager.instance.GetDataByID(m_configID);
        if(item!=null)
        {
            m_deadMusicID = item.m_deadMusicID;
            m_hitMusicID = item.m_hitMusicID;
            m_deadType = item.m_deadType;
            m_deadEffect = item.m_deadEffect;

            m_name = item.m_name;
            
            m_modelName = item.m_body_id;
            m_head = item.m_head.ToString();
            m_radius = item.m_radius;
            m_hight = item.m_hight;
            m_nameoffset = item.m_nameOffset;
            m_level = item.m_level;
            
            m_scale = item.m_scale;
        }

	}

    public virtual void SetInfo(gs2c_look_info_pet petInfo)
	{
		
        m_objType = OBJECT_TYPE.NTYPE_PET;
		m_ID = petInfo.id;
		m_configID = petInfo.data_id;
		
		m_name = petInfo.name;
		
		m_HP = petInfo.hp;
		m_maxHP = petInfo.hp_max;
		m_MP = petInfo.mp;
		m_maxMP = petInfo.mp_max;
        m_level = petInfo.level;
		m_speed = petInfo.move_speed;
		// Pets get height 0 here; only the server x and y are used.
		m_pos = new Vector3(petInfo.x * 1.0f / 100000, 0,petInfo.y * 1.0f / 100000);
		m_state = petInfo.charstate;
        PetDef item = PetDefManager.instance.GetDataByID(m_configID);
        if (item != null)
        {
            m_deadMusicID = item.m_deadMusicID;
            m_hitMusicID = item.m_hitMusicID;
            
            
            m_modelName = item.m_body_id;
            m_head = item.m_head.ToString();
            m_radius = item.m_radius;
            m_hight = item.m_hight;
            m_nameoffset = item.m_nameOffset;
            m_scale = item.m_scale;
        }
		
	}

    /// <summary>
    /// Sets only the id, config id and position from the message, plus name, model and name offset
    /// from the NPC config. HP, speed and the other stats are left untouched.
    /// </summary>
    public virtual void SetInfo(gs2c_look_info_npc npcInfo)
	{
		
		
        m_objType = OBJECT_TYPE.NTYPE_NPC;
		
		m_ID = npcInfo.id;
		m_configID = npcInfo.npc_data_id;
		
        m_pos = new Vector3(npcInfo.x * 1.0f / 100000, npcInfo.z * 1.0f / 100000, npcInfo.y * 1.0f / 100000);
        NpcDef item = NpcDefManager.instance.GetDataByID(npcInfo.npc_data_id);
        if (item != null)
        {
            m_name = item.m_name;
            m_modelName = item.m_body_id;
            m_nameoffset = item.m_nameOffset;
        }
		
	}
    
	/// <summary>
	/// Copies the identity, stats, league and pk fields. Total gold, direction, size, scale and the
	/// death and hit fields are not copied and keep their current values.
	/// </summary>
	public virtual void SetInfo(GamePlayerInfo info)
	{
        m_pos = new Vector3(info.m_pos.x, info.m_pos.y, info.m_pos.z);
        m_name = info.m_name;
        m_modelName = info.m_modelName;
        m_speed = info.m_speed;
        m_state = info.m_state;
        m_vipLevel = info.m_vipLevel;

        m_head = info.m_head;
        m_HP = info.m_HP;
        m_maxHP = info.m_maxHP;
        m_MP = info.m_MP;
        m_maxMP = info.m_maxMP;
        m_ID = info.m_ID;
        m_configID = info.m_configID;
        m_career = info.m_career;
        m_level = info.m_level;
        m_objType = info.m_objType;

        m_leagueName = info.m_leagueName;
        m_leagueRole = info.m_leagueRole;

        m_fightIngcapacity = info.m_fightIngcapacity;
        m_honor = info.m_honor;
        m_pkState = info.m_pkState;
        // Like the property overload, this updates the global main-character pk mode.
        Helpers.instance.MainPkModel = (MainCharacterPkPattern)m_pkState;
        m_pkValue = info.m_pkValue;
        m_camp = info.m_camp;
        m_titleID = info.m_titleID;
        m_roleCreateTime = info.m_roleCreateTime;
	}
	
}
