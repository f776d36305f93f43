/*
 * Loads read-only game tables from binary resources into memory, with one record class and one
 * manager class per table. Each manager's Load override clears its dictionary and then reads the
 * stream to its end. For each record it creates a fresh record object, lets that object read its
 * own fields in a fixed order, and files it under the key that record's GetKey returns. Callers
 * then use GetDataByID, which turns a missing key into null, or the data property, which hands out
 * the live dictionary. A table stream is only records laid end to end with no header or count, so
 * the read order in each LoadPublicData is the whole file format.
 */
using System;
using System.Collections.Generic;
using SingleInstance;

/// <summary>
/// One row of the global settings table, kept as raw integers and strings. None of the string
/// fields are split or converted here, so any parsing of a string value falls to the code that
/// reads it.
/// </summary>
public class GlobalVariableDef
{
	public Int32 m_id;
	public Int32 m_recoverLifeGold;
	public String m_openGridGold;
	public String m_openGridlevel;
	public Int32 m_copy;
	public String m_copyBuy;
	public String m_pk;
	public Int32 m_pkMax;
	public Int32 m_pkDecTime;
	public Int32 m_onLineActivityLevel;
	public Int32 m_signInActivityLevel;
	public Int32 m_randCampGiftItemId;
	public Int32 m_hornId;
	public String m_campBoss;
	public String m_guildItem;
	public Int32 m_auctionPutawayHorn;
	public String m_money;
	public String m_kilo_tower;
	public Int32 m_loadingStringLength;
	public String m_kilo_tower_buyprice;
	public String m_kilo_tower_bind_buyprice;
	public String m_kilo_tower_vipbuycount;
	public String m_arenaReward;
	public Int32 m_arena_free_cnt;
	public String m_arena_buyprice;
	public String m_arena_bind_buyprice;
	public String m_arena_vipbuycount;
	public String m_kilo_tower_limit;
	public String m_arena_limit;
	public String m_map_exp_gold;
	public Int32 m_guild_max_level;
	public Int32 m_timeZone;
	public Int32 m_timeZonemin;
	public Int32 m_gemInlayLevel;
	public Int32 m_newProtectLevel;
	public String m_kungFu;
	public String m_contestAwardTopLimit;
	public String m_auctionHouseOpen;
	public String m_kilo_tower_sweep;
	public String m_shabakewaritem;
	public String m_scroll;
	public Int32 m_max_add_dream_time;
	public String m_repairLogin;
	public String m_vip_fund;
	public String m_wx_qq_number;
	public Int32 m_shopself_viplevel;
	public Int32 m_arenatime;
	public Int32 m_minLevel;
	public String m_version_control;
	public String m_flyshoe;
	public Int32 m_refresh_shop;
	public Int32 m_raffle_ticket;
	public String m_score_rotate;
	public String m_relife_buff;
	public Int32 m_buff_Lift;
	public String m_feast_exp;
	public String m_properties;
	public String m_time_tactics_weight;
	public String m_time_tactics_blacklist;
	public String m_offer_spend;
	public String m_kilo_tower_team;
	public String m_kilo_tower_team_buyprice;
	public String m_kilo_tower_team_bind_buyprice;
	public String m_kilo_tower_team_vipbuycount;
	public Int32 m_czequip_strengthlevel;
	public String m_php_address;
	public String m_php_address_tencent;
	public Int32 m_kilo_tower_team_max_time;
	public String m_kilo_tower_team_award;
	public Int32 m_bountyTaskDailyCount;
	public Int32 m_faction_loop_num;
	public Int32 m_leagueTaskDailyCount;
	public String m_worshipCfg;
	public Int32 m_time_chat;
	public Int32 m_chat_level;
	public String m_commentAward;
	public Int32 m_xstask_minlevel;
	public String m_league_exchange;
	public String m_lotteryrule;
	public Int32 m_title_count;
	public String m_shishicai_min_max;
	public String m_lotteryBet_viplevel;
	public Int32 m_doubleReward_vip_level;
	public String m_lottery_odds;
	public Int32 m_dailygift_level;

	/// <summary>
	/// Fills every field from the reader's current position, in declaration order. ReadInt32 takes
	/// four little-endian bytes; ReadString takes a length prefix stored in 7-bit groups, then that
	/// many encoded bytes. Moving, adding or dropping one line shifts every later field and every
	/// later record, so this order must match the file exactly. A stream that ends partway through
	/// a record throws EndOfStreamException.
	/// </summary>
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_id = reader.ReadInt32();
		this. m_recoverLifeGold = reader.ReadInt32();
		this. m_openGridGold = reader.ReadString();
		this. m_openGridlevel = reader.ReadString();
		this. m_copy = reader.ReadInt32();
		this. m_copyBuy = reader.ReadString();
		this. m_pk = reader.ReadString();
		this. m_pkMax = reader.ReadInt32();
		this. m_pkDecTime = reader.ReadInt32();
		this. m_onLineActivityLevel = reader.ReadInt32();
		this. m_signInActivityLevel = reader.ReadInt32();
		this. m_randCampGiftItemId = reader.ReadInt32();
		this. m_hornId = reader.ReadInt32();
		this. m_campBoss = reader.ReadString();
		this. m_guildItem = reader.ReadString();
		this. m_auctionPutawayHorn = reader.ReadInt32();
		this. m_money = reader.ReadString();
		this. m_kilo_tower = reader.ReadString();
		this. m_loadingStringLength = reader.ReadInt32();
		this. m_kilo_tower_buyprice = reader.ReadString();
		this. m_kilo_tower_bind_buyprice = reader.ReadString();
		this. m_kilo_tower_vipbuycount = reader.ReadString();
		this. m_arenaReward = reader.ReadString();
		this. m_arena_free_cnt = reader.ReadInt32();
		this. m_arena_buyprice = reader.ReadString();
		this. m_arena_bind_buyprice = reader.ReadString();
		this. m_arena_vipbuycount = reader.ReadString();
		this. m_kilo_tower_limit = reader.ReadString();
		this. m_arena_limit = reader.ReadString();
		this. m_map_exp_gold = reader.ReadString();
		this. m_guild_max_level = reader.ReadInt32();
		this. m_timeZone = reader.ReadInt32();
		this. m_timeZonemin = reader.ReadInt32();
		this. m_gemInlayLevel = reader.ReadInt32();
		this. m_newProtectLevel = reader.ReadInt32();
		this. m_kungFu = reader.ReadString();
		this. m_contestAwardTopLimit = reader.ReadString();
		this. m_auctionHouseOpen = reader.ReadString();
		this. m_kilo_tower_sweep = reader.ReadString();
		this. m_shabakewaritem = reader.ReadString();
		this. m_scroll = reader.ReadString();
		this. m_max_add_dream_time = reader.ReadInt32();
		this. m_repairLogin = reader.ReadString();
		this. m_vip_fund = reader.ReadString();
		this. m_wx_qq_number = reader.ReadString();
		this. m_shopself_viplevel = reader.ReadInt32();
		this. m_arenatime = reader.ReadInt32();
		this. m_minLevel = reader.ReadInt32();
		this. m_version_control = reader.ReadString();
		this. m_flyshoe = reader.ReadString();
		this. m_refresh_shop = reader.ReadInt32();
		this. m_raffle_ticket = reader.ReadInt32();
		this. m_score_rotate = reader.ReadString();
		this. m_relife_buff = reader.ReadString();
		this. m_buff_Lift = reader.ReadInt32();
		this. m_feast_exp = reader.ReadString();
		this. m_properties = reader.ReadString();
		this. m_time_tactics_weight = reader.ReadString();
		this. m_time_tactics_blacklist = reader.ReadString();
		this. m_offer_spend = reader.ReadString();
		this. m_kilo_tower_team = reader.ReadString();
		this. m_kilo_tower_team_buyprice = reader.ReadString();
		this. m_kilo_tower_team_bind_buyprice = reader.ReadString();
		this. m_kilo_tower_team_vipbuycount = reader.ReadString();
		this. m_czequip_strengthlevel = reader.ReadInt32();
		this. m_php_address = reader.ReadString();
		this. m_php_address_tencent = reader.ReadString();
		this. m_kilo_tower_team_max_time = reader.ReadInt32();
		this. m_kilo_tower_team_award = reader.ReadString();
		this. m_bountyTaskDailyCount = reader.ReadInt32();
		this. m_faction_loop_num = reader.ReadInt32();
		this. m_leagueTaskDailyCount = reader.ReadInt32();
		this. m_worshipCfg = reader.ReadString();
		this. m_time_chat = reader.ReadInt32();
		this. m_chat_level = reader.ReadInt32();
		this. m_commentAward = reader.ReadString();
		this. m_xstask_minlevel = reader.ReadInt32();
		this. m_league_exchange = reader.ReadString();
		this. m_lotteryrule = reader.ReadString();
		this. m_title_count = reader.ReadInt32();
		this. m_shishicai_min_max = reader.ReadString();
		this. m_lotteryBet_viplevel = reader.ReadString();
		this. m_doubleReward_vip_level = reader.ReadInt32();
		this. m_lottery_odds = reader.ReadString();
		// Last field of the row; the manager's loop starts the next row at the byte right after
		// this one.
		this. m_dailygift_level = reader.ReadInt32();
	}
	
	/// <summary>
	/// The value the manager files this row under, so two rows with the same m_id cannot both be
	/// loaded.
	/// </summary>
	public Int32 GetKey()
	{
		return m_id;
	}
}

/// <summary>
/// Empty subclass that only names the generic singleton for this manager type. The static instance
/// property on the manager reads SingleInstance&lt;GlobalVariableDefManager&gt;.instance directly,
/// not through this class.
/// </summary>
public class GlobalVariableDefManagerInstance : SingleInstance<GlobalVariableDefManager>
{
}

public class GlobalVariableDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Shorthand so callers can write GlobalVariableDefManager.instance. It does no loading of its
    /// own, so the rows are only present once Load has run on that same object.
    /// </summary>
    public static GlobalVariableDefManager instance { get { return SingleInstance.SingleInstance<GlobalVariableDefManager>.instance; } }
    /// <summary>
    /// Created once in the constructor and then reused: Load clears it rather than replacing it. A
    /// reference taken from data therefore stays the same object across reloads and sees the new
    /// rows.
    /// </summary>
    private Dictionary<Int32,GlobalVariableDef> m_data;
    public String m_fileName = "GlobalVariableDef";

    /// <summary>
    /// Sets m_path, a base-class field, to the same text held in m_fileName.
    /// </summary>
    public GlobalVariableDefManager()
    {
        m_data = new Dictionary<Int32, GlobalVariableDef>();
        m_path = "GlobalVariableDef";
    }
	
	/// <summary>
	/// Checks ContainsKey before using the indexer, so a missing id yields null instead of a
	/// KeyNotFoundException, and callers must null-check the result. For example, after rows with
	/// ids 1 and 2 load, GetDataByID(2) returns the second row and GetDataByID(3) returns null.
	/// </summary>
	public GlobalVariableDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    /// <summary>
    /// Returns the dictionary itself, not a copy, so adding or removing entries through it changes
    /// what GetDataByID finds.
    /// </summary>
    public Dictionary<Int32, GlobalVariableDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    /// <summary>
    /// Clears first so that a second Load replaces the rows instead of failing on keys that are
    /// already present. The loop ends only when Position equals Length, so the stream must be
    /// seekable and must end exactly on a record boundary; a trailing partial record throws while
    /// it is being read. Add throws ArgumentException on a repeated key. After any exception,
    /// m_data keeps the rows read before it. An empty stream leaves the table empty.
    /// </summary>
    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			GlobalVariableDef def = new GlobalVariableDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// A row of three integers, so every record is exactly 12 bytes. m_next_id is stored as read, and
/// nothing here checks it against another row's id.
/// </summary>
public class Gold_stoneDef
{
	public Int32 m_id;
	public Int32 m_rate;
	public Int32 m_next_id;

	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_id = reader.ReadInt32();
		this. m_rate = reader.ReadInt32();
		this. m_next_id = reader.ReadInt32();
	}
	
	public Int32 GetKey()
	{
		return m_id;
	}
}

public class Gold_stoneDefManagerInstance : SingleInstance<Gold_stoneDefManager>
{
}

/// <summary>
/// Loads the same way as the other managers, but has no static instance shortcut, so callers reach
/// it through the singleton holder.
/// </summary>
public class Gold_stoneDefManager : ResourceBinaryFile
{
    private Dictionary<Int32,Gold_stoneDef> m_data;
    public String m_fileName = "Gold_stoneDef";

    public Gold_stoneDefManager()
    {
        m_data = new Dictionary<Int32, Gold_stoneDef>();
        m_path = "Gold_stoneDef";
    }
	
	public Gold_stoneDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, Gold_stoneDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    /// <summary>
    /// Worked trace: a 36-byte stream yields three rows. A 40-byte stream also reads three rows; on
    /// the fourth pass m_id is read at bytes 36 to 39, the m_rate read then throws
    /// EndOfStreamException, and m_data is left holding three rows.
    /// </summary>
    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			Gold_stoneDef def = new Gold_stoneDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// Guide row keyed by m_index, not by an id field. Each record has ten Int32 values, two Singles
/// and one string, so it takes 48 bytes plus the string. If m_pos holds two characters that encode
/// to one byte each, it adds three bytes (one prefix byte and two data bytes), giving 51 bytes in
/// total.
/// </summary>
public class GuideDef
{
	public Int32 m_index;
	public Int32 m_type;
	public Int32 m_triggerType;
	public Int32 m_trigger;
	public Int32 m_next;
	public String m_pos;
	public Int32 m_alpha;
	public Single m_offsetX;
	public Single m_offsetY;
	public Int32 m_boxType;
	public Int32 m_boxSizeWidth;
	public Int32 m_boxSizeHight;
	public Int32 m_desc;

	/// <summary>
	/// m_offsetX and m_offsetY are four-byte floats read with ReadSingle, sitting between integer
	/// fields. Reading either one with ReadInt32 would consume the same number of bytes, so the
	/// stream would stay aligned and the value would simply be wrong, with no error raised.
	/// </summary>
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_index = reader.ReadInt32();
		this. m_type = reader.ReadInt32();
		this. m_triggerType = reader.ReadInt32();
		this. m_trigger = reader.ReadInt32();
		this. m_next = reader.ReadInt32();
		this. m_pos = reader.ReadString();
		this. m_alpha = reader.ReadInt32();
		this. m_offsetX = reader.ReadSingle();
		this. m_offsetY = reader.ReadSingle();
		this. m_boxType = reader.ReadInt32();
		this. m_boxSizeWidth = reader.ReadInt32();
		this. m_boxSizeHight = reader.ReadInt32();
		this. m_desc = reader.ReadInt32();
	}
	
	/// <summary>
	/// GetDataByID on this table therefore takes an m_index value. m_next and m_trigger are plain
	/// integers and are not resolved against other rows here.
	/// </summary>
	public Int32 GetKey()
	{
		return m_index;
	}
}

public class GuideDefManagerInstance : SingleInstance<GuideDefManager>
{
}

public class GuideDefManager : ResourceBinaryFile
{
    private Dictionary<Int32,GuideDef> m_data;
    public String m_fileName = "GuideDef";

    public GuideDefManager()
    {
        m_data = new Dictionary<Int32, GuideDef>();
        m_path = "GuideDef";
    }
	
	public GuideDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, GuideDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    /// <summary>
    /// A repeated m_index in the stream stops the load with ArgumentException from Add, and only
    /// the rows before it are kept.
    /// </summary>
    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			GuideDef def = new GuideDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// Keyed by m_id. m_level_interval stays the raw string from the file, so whoever uses it must
/// parse any range it holds.
/// </summary>
public class Honor_killDef
{
	public Int32 m_id;
	public String m_level_interval;
	public Int32 m_award_honor;
	public Int32 m_award_feats;

	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_id = reader.ReadInt32();
		this. m_level_interval = reader.ReadString();
		this. m_award_honor = reader.ReadInt32();
		this. m_award_feats = reader.ReadInt32();
	}
	
	public Int32 GetKey()
	{
		return m_id;
	}
}

public class Honor_killDefManagerInstance : SingleInstance<Honor_killDefManager>
{
}

/// <summary>
/// Holds kill-honor rows by m_id, filled only by Load.
/// </summary>
public class Honor_killDefManager : ResourceBinaryFile
{
    private Dictionary<Int32,Honor_killDef> m_data;
    public String m_fileName = "Honor_killDef";

    public Honor_killDefManager()
    {
        m_data = new Dictionary<Int32, Honor_killDef>();
        m_path = "Honor_killDef";
    }
	
	public Honor_killDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, Honor_killDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			Honor_killDef def = new Honor_killDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// Keyed by m_levels, so the argument to GetDataByID is that level value rather than a separate id.
/// m_name is the only string and is read last.
/// </summary>
public class HuanjingDef
{
	public Int32 m_levels;
	public Int32 m_gold;
	public Int32 m_vip;
	public String m_name;

	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_levels = reader.ReadInt32();
		this. m_gold = reader.ReadInt32();
		this. m_vip = reader.ReadInt32();
		this. m_name = reader.ReadString();
	}
	
	public Int32 GetKey()
	{
		return m_levels;
	}
}

/// <summary>
/// Declared without an access modifier, so this holder is internal to its assembly, unlike most of
/// the other holders in this file.
/// </summary>
class HuanjingDefManagerInstance : SingleInstance<HuanjingDefManager>
{
}

public class HuanjingDefManager : ResourceBinaryFile
{
    private Dictionary<Int32,HuanjingDef> m_data;
    public String m_fileName = "HuanjingDef";

    public HuanjingDefManager()
    {
        m_data = new Dictionary<Int32, HuanjingDef>();
        m_path = "HuanjingDef";
    }
	
	public HuanjingDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, HuanjingDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    /// <summary>
    /// Rows are filed under m_levels, so two rows for the same level make Add throw.
    /// </summary>
    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			HuanjingDef def = new HuanjingDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// Four of the five fields are strings left unparsed; only m_id is numeric. Record length therefore
/// varies with the string lengths, so the stream can only be walked from its start and cannot be
/// indexed at fixed offsets.
/// </summary>
public class IllwealthactiveDef
{
	public Int32 m_id;
	public String m_comeouttime;
	public String m_comeoutpos;
	public String m_num;
	public String m_item;

	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_id = reader.ReadInt32();
		this. m_comeouttime = reader.ReadString();
		this. m_comeoutpos = reader.ReadString();
		this. m_num = reader.ReadString();
		this. m_item = reader.ReadString();
	}
	
	public Int32 GetKey()
	{
		return m_id;
	}
}

public class IllwealthactiveDefManagerInstance : SingleInstance<IllwealthactiveDefManager>
{
}

public class IllwealthactiveDefManager : ResourceBinaryFile
{
    private Dictionary<Int32,IllwealthactiveDef> m_data;
    public String m_fileName = "IllwealthactiveDef";

    public IllwealthactiveDefManager()
    {
        m_data = new Dictionary<Int32, IllwealthactiveDef>();
        m_path = "IllwealthactiveDef";
    }
	
	public IllwealthactiveDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, IllwealthactiveDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			IllwealthactiveDef def = new IllwealthactiveDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// The Int32 field m_data belongs to this row and is unrelated to the manager's dictionary of the
/// same name. m_score is the only string in the record.
/// </summary>
public class IntegralturntableDef
{
	public Int32 m_id;
	public Int32 m_type;
	public Int32 m_data;
	public String m_score;
	public Int32 m_cost;
	public Int32 m_free;

	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_id = reader.ReadInt32();
		this. m_type = reader.ReadInt32();
		this. m_data = reader.ReadInt32();
		this. m_score = reader.ReadString();
		this. m_cost = reader.ReadInt32();
		this. m_free = reader.ReadInt32();
	}
	
	public Int32 GetKey()
	{
		return m_id;
	}
}

public class IntegralturntableDefManagerInstance : SingleInstance<IntegralturntableDefManager>
{
}

/// <summary>
/// Holds turntable rows by m_id.
/// </summary>
public class IntegralturntableDefManager : ResourceBinaryFile
{
    private Dictionary<Int32,IntegralturntableDef> m_data;
    public String m_fileName = "IntegralturntableDef";

    public IntegralturntableDefManager()
    {
        m_data = new Dictionary<Int32, IntegralturntableDef>();
        m_path = "IntegralturntableDef";
    }
	
	public IntegralturntableDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, IntegralturntableDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			IntegralturntableDef def = new IntegralturntableDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// Item row whose layout differs from ItemInfo1Def. It has no m_sex or m_level, and it adds the
/// fields from m_decompose through m_equip_level at the end. The two tables' streams are therefore
/// not interchangeable, even though many field names match.
/// </summary>
public class ItemDef
{
	public Int32 m_id;
	public Int32 m_type;
	public Int32 m_detailtype;
	public Int32 m_ifuse;
	public String m_name;
	public String m_bagicon;
	public String m_dropicon;
	public String m_equipMesh;
	public String m_description;
	public Int32 m_bind;
	public Int32 m_overlaycnt;
	public Int32 m_buytype;
	public Int32 m_buyprice;
	public Int32 m_selltype;
	public Int32 m_sellprice;
	public Int32 m_time;
	public Int32 m_uselevel;
	public Int32 m_usecareer;
	public Int32 m_usetype;
	public Int32 m_param1;
	public Int32 m_param2;
	public Int32 m_param3;
	public Int32 m_param4;
	public Int32 m_param5;
	public Int32 m_quality;
	public Int32 m_islog;
	public Int32 m_cansale;
	public Int32 m_equipment;
	public String m_decompose;
	public Int32 m_canquickuse;
	public Int32 m_drink_medicine;
	public Int32 m_canShow;
	public Int32 m_put_in_bag;
	public Int32 m_inlay_level;
	public Int32 m_equip_level;

	/// <summary>
	/// Reads thirty-five fields per row, six of them strings. m_decompose is a string placed among
	/// integers, so reading it as an Int32 would shift every following field by an amount that
	/// depends on the string's length.
	/// </summary>
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_id = reader.ReadInt32();
		this. m_type = reader.ReadInt32();
		this. m_detailtype = reader.ReadInt32();
		this. m_ifuse = reader.ReadInt32();
		this. m_name = reader.ReadString();
		this. m_bagicon = reader.ReadString();
		this. m_dropicon = reader.ReadString();
		this. m_equipMesh = reader.ReadString();
		this. m_description = reader.ReadString();
		this. m_bind = reader.ReadInt32();
		this. m_overlaycnt = reader.ReadInt32();
		this. m_buytype = reader.ReadInt32();
		this. m_buyprice = reader.ReadInt32();
		this. m_selltype = reader.ReadInt32();
		this. m_sellprice = reader.ReadInt32();
		this. m_time = reader.ReadInt32();
		this. m_uselevel = reader.ReadInt32();
		this. m_usecareer = reader.ReadInt32();
		this. m_usetype = reader.ReadInt32();
		this. m_param1 = reader.ReadInt32();
		this. m_param2 = reader.ReadInt32();
		this. m_param3 = reader.ReadInt32();
		this. m_param4 = reader.ReadInt32();
		this. m_param5 = reader.ReadInt32();
		this. m_quality = reader.ReadInt32();
		this. m_islog = reader.ReadInt32();
		this. m_cansale = reader.ReadInt32();
		this. m_equipment = reader.ReadInt32();
		this. m_decompose = reader.ReadString();
		this. m_canquickuse = reader.ReadInt32();
		this. m_drink_medicine = reader.ReadInt32();
		this. m_canShow = reader.ReadInt32();
		this. m_put_in_bag = reader.ReadInt32();
		this. m_inlay_level = reader.ReadInt32();
		this. m_equip_level = reader.ReadInt32();
	}
	
	public Int32 GetKey()
	{
		return m_id;
	}
}

public class ItemDefManagerInstance : SingleInstance<ItemDefManager>
{
}

public class ItemDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Static shortcut to the shared ItemDefManager; the rows are present only after Load has run
    /// on that object.
    /// </summary>
    public static ItemDefManager instance { get { return SingleInstance.SingleInstance<ItemDefManager>.instance; } }
    private Dictionary<Int32,ItemDef> m_data;
    public String m_fileName = "ItemDef";

    public ItemDefManager()
    {
        m_data = new Dictionary<Int32, ItemDef>();
        m_path = "ItemDef";
    }
	
	public ItemDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, ItemDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    /// <summary>
    /// Every item id in the stream must be unique; the first repeat throws and ends the load.
    /// </summary>
    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			ItemDef def = new ItemDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// Thirty fields per row, five of them strings. m_sex comes right after m_name, and m_level comes
/// right after m_equipMesh, which is where this layout departs from ItemDef.
/// </summary>
public class ItemInfo1Def
{
	public Int32 m_id;
	public Int32 m_type;
	public Int32 m_detailtype;
	public Int32 m_ifuse;
	public String m_name;
	public Int32 m_sex;
	public String m_bagicon;
	public String m_dropicon;
	public String m_equipMesh;
	public Int32 m_level;
	public String m_description;
	public Int32 m_bind;
	public Int32 m_overlaycnt;
	public Int32 m_buytype;
	public Int32 m_buyprice;
	public Int32 m_selltype;
	public Int32 m_sellprice;
	public Int32 m_time;
	public Int32 m_uselevel;
	public Int32 m_usecareer;
	public Int32 m_usetype;
	public Int32 m_param1;
	public Int32 m_param2;
	public Int32 m_param3;
	public Int32 m_param4;
	public Int32 m_param5;
	public Int32 m_quality;
	public Int32 m_islog;
	public Int32 m_cansale;
	public Int32 m_equipment;

	/// <summary>
	/// Reading stops at m_equipment, so a stream written in the longer ItemDef layout would be
	/// misread from its first string onward.
	/// </summary>
	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_id = reader.ReadInt32();
		this. m_type = reader.ReadInt32();
		this. m_detailtype = reader.ReadInt32();
		this. m_ifuse = reader.ReadInt32();
		this. m_name = reader.ReadString();
		this. m_sex = reader.ReadInt32();
		this. m_bagicon = reader.ReadString();
		this. m_dropicon = reader.ReadString();
		this. m_equipMesh = reader.ReadString();
		this. m_level = reader.ReadInt32();
		this. m_description = reader.ReadString();
		this. m_bind = reader.ReadInt32();
		this. m_overlaycnt = reader.ReadInt32();
		this. m_buytype = reader.ReadInt32();
		this. m_buyprice = reader.ReadInt32();
		this. m_selltype = reader.ReadInt32();
		this. m_sellprice = reader.ReadInt32();
		this. m_time = reader.ReadInt32();
		this. m_uselevel = reader.ReadInt32();
		this. m_usecareer = reader.ReadInt32();
		this. m_usetype = reader.ReadInt32();
		this. m_param1 = reader.ReadInt32();
		this. m_param2 = reader.ReadInt32();
		this. m_param3 = reader.ReadInt32();
		this. m_param4 = reader.ReadInt32();
		this. m_param5 = reader.ReadInt32();
		this. m_quality = reader.ReadInt32();
		this. m_islog = reader.ReadInt32();
		this. m_cansale = reader.ReadInt32();
		this. m_equipment = reader.ReadInt32();
	}
	
	public Int32 GetKey()
	{
		return m_id;
	}
}

/// <summary>
/// Also declared without an access modifier, so it is internal, like HuanjingDefManagerInstance.
/// </summary>
class ItemInfo1DefManagerInstance : SingleInstance<ItemInfo1DefManager>
{
}

public class ItemInfo1DefManager : ResourceBinaryFile
{
    private Dictionary<Int32,ItemInfo1Def> m_data;
    public String m_fileName = "ItemInfo1Def";

    public ItemInfo1DefManager()
    {
        m_data = new Dictionary<Int32, ItemInfo1Def>();
        m_path = "ItemInfo1Def";
    }
	
	public ItemInfo1Def GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, ItemInfo1Def> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			ItemInfo1Def def = new ItemInfo1Def();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// Smallest variable-length row here: a four-byte id followed by m_des. An empty m_des costs only
/// its one prefix byte, making a 5-byte record.
/// </summary>
public class ItemTransferDef
{
	public Int32 m_id;
	public String m_des;

	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_id = reader.ReadInt32();
		this. m_des = reader.ReadString();
	}
	
	public Int32 GetKey()
	{
		return m_id;
	}
}

public class ItemTransferDefManagerInstance : SingleInstance<ItemTransferDefManager>
{
}

public class ItemTransferDefManager : ResourceBinaryFile
{
    private Dictionary<Int32,ItemTransferDef> m_data;
    public String m_fileName = "ItemTransferDef";

    public ItemTransferDefManager()
    {
        m_data = new Dictionary<Int32, ItemTransferDef>();
        m_path = "ItemTransferDef";
    }
	
	public ItemTransferDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, ItemTransferDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			ItemTransferDef def = new ItemTransferDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// Keyed by m_id. m_key is an ordinary string field, not the dictionary key, so finding a row by
/// its m_key text means scanning the values of data.
/// </summary>
public class KeywordDef
{
	public Int32 m_id;
	public String m_key;
	public String m_value;

	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_id = reader.ReadInt32();
		this. m_key = reader.ReadString();
		this. m_value = reader.ReadString();
	}
	
	public Int32 GetKey()
	{
		return m_id;
	}
}

public class KeywordDefManagerInstance : SingleInstance<KeywordDefManager>
{
}

public class KeywordDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Static shortcut to the shared KeywordDefManager instance.
    /// </summary>
    public static KeywordDefManager instance { get { return SingleInstance.SingleInstance<KeywordDefManager>.instance; } }
    private Dictionary<Int32,KeywordDef> m_data;
    public String m_fileName = "KeywordDef";

    public KeywordDefManager()
    {
        m_data = new Dictionary<Int32, KeywordDef>();
        m_path = "KeywordDef";
    }
	
	public KeywordDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, KeywordDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			KeywordDef def = new KeywordDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// Keyed by m_layer, with fixed 12-byte rows. m_copyId is stored as read, with no check against any
/// other table.
/// </summary>
public class Kilo_towerDef
{
	public Int32 m_layer;
	public Int32 m_copyId;
	public Int32 m_fighting;

	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_layer = reader.ReadInt32();
		this. m_copyId = reader.ReadInt32();
		this. m_fighting = reader.ReadInt32();
	}
	
	public Int32 GetKey()
	{
		return m_layer;
	}
}

public class Kilo_towerDefManagerInstance : SingleInstance<Kilo_towerDefManager>
{
}

public class Kilo_towerDefManager : ResourceBinaryFile
{
    /// <summary>
    /// Static shortcut to the shared Kilo_towerDefManager; GetDataByID on it takes a layer number.
    /// </summary>
    public static Kilo_towerDefManager instance { get { return SingleInstance.SingleInstance<Kilo_towerDefManager>.instance; } }
    private Dictionary<Int32,Kilo_towerDef> m_data;
    public String m_fileName = "Kilo_towerDef";

    public Kilo_towerDefManager()
    {
        m_data = new Dictionary<Int32, Kilo_towerDef>();
        m_path = "Kilo_towerDef";
    }
	
	public Kilo_towerDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, Kilo_towerDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			Kilo_towerDef def = new Kilo_towerDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}

/// <summary>
/// Keyed by m_languageID. Each row carries all four language strings, and GetDataByID returns the
/// whole row, so choosing which language to show is left to the caller.
/// </summary>
public class LanguageDef
{
	public Int32 m_languageID;
	public String m_chinese;
	public String m_english;
	public String m_japanese;
	public String m_korean;

	public void LoadPublicData(System.IO.BinaryReader reader)
	{
		this. m_languageID = reader.ReadInt32();
		this. m_chinese = reader.ReadString();
		this. m_english = reader.ReadString();
		this. m_japanese = reader.ReadString();
		this. m_korean = reader.ReadString();
	}
	
	public Int32 GetKey()
	{
		return m_languageID;
	}
}

public class LanguageDefManagerInstance : SingleInstance<LanguageDefManager>
{
}

public class LanguageDefManager : ResourceBinaryFile
{
    private Dictionary<Int32,LanguageDef> m_data;
    public String m_fileName = "LanguageDef";

    public LanguageDefManager()
    {
        m_data = new Dictionary<Int32, LanguageDef>();
        m_path = "LanguageDef";
    }
	
	public LanguageDef GetDataByID(Int32 id)
	{
		return  m_data.ContainsKey(id) ? m_data[id] : null;
	}

    public Dictionary<Int32, LanguageDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {
		
    }

    /// <summary>
    /// The four strings are read back to back, so a stream whose rows carry a different number of
    /// language columns would misalign every row after the first.
    /// </summary>
    protected override void Load(System.IO.BinaryReader reader)
    {
		m_data.Clear();
        while(reader.BaseStream.Length != reader.BaseStream.Position)
        {
			LanguageDef def = new LanguageDef();
			def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
