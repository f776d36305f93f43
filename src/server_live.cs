/*
 * Provides a generic wrapper that runs a worker on its own thread, static helpers that queue
 * callbacks on the .NET thread pool, and a stopwatch driven by Unity's Time.time. The rest is a
 * set of table row classes, each paired with a manager derived from ResourceBinaryFile. Each
 * manager's Load reads rows one after another from a BinaryReader until the stream is used up, and
 * stores each row in a dictionary under its id. Row classes read their fields in a fixed order,
 * and managers look rows up by id. The Activity, ActivityPrize and Arena managers also expose a
 * static instance through SingleInstance.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// Owns one worker of type T, built with T's parameterless constructor, and one Thread bound to
/// that worker's Run.
/// </summary>
public class ThreadBase<T> where T : IThreadWorkerBase, new()
{
	public T m_worker;
	public Thread m_thread;

	public ThreadBase()
	{
		m_worker = new T();
		// The thread is only created here; Run does not begin until Start is called.
		m_thread = new Thread(new ThreadStart(m_worker.Run));
	}

	/// <summary>
	/// Init runs on the calling thread and completes before Run starts, so Run sees initialized
	/// state. Thread.Start throws ThreadStateException if called a second time on the same thread.
	/// </summary>
	public void Start()
	{
		m_worker.Init();
		m_thread.Start();
	}

	/// <summary>
	/// Join blocks the caller until Run returns, so the worker's Stop must make Run exit or this
	/// call never returns. Join on a thread that was never started throws ThreadStateException.
	/// </summary>
	public void Stop()
	{
		m_worker.Stop();
		m_thread.Join();
	}

	/// <summary>
	/// UnInit runs only after Join has returned, so teardown cannot overlap with Run.
	/// </summary>
	public void Over()
	{
		Stop();
		m_worker.UnInit();
	}
}

internal class ThreadWorkPool
{
	public ThreadWorkPool() {}

	/// <summary>
	/// The callback runs later on a pool thread with o as its state argument. The overload without
	/// o passes null as the state.
	/// </summary>
	public static void AddWork(WaitCallback callback, object o)
	{
		ThreadPool.QueueUserWorkItem(callback, o);
	}

	public static void AddWork(WaitCallback callback)
	{
		ThreadPool.QueueUserWorkItem(callback);
	}
}

/// <summary>
/// Measures elapsed game time in seconds from Time.time. Time.time holds one value for the whole
/// frame, so readings within a single frame are equal.
/// </summary>
public class TimeCounter
{
	private float m_startTime;
	private float m_endTime;

	/// <summary>
	/// m_endTime stays 0 here, so GetEndTime returns the negated elapsed time.
	/// </summary>
	public TimeCounter()
	{
		m_startTime = Time.time;
	}

	public TimeCounter(float endtime)
	{
		m_startTime = Time.time;
		m_endTime = endtime;
	}

	public float GetPassTime()
	{
		return Time.time - m_startTime;
	}

	/// <summary>
	/// Remaining time is m_endTime minus elapsed time. For example, endtime 10, start at 3 and now
	/// 7 gives 10 - 4 = 6. The result is not clamped and goes negative once the deadline has
	/// passed.
	/// </summary>
	public float GetEndTime()
	{
		return m_endTime - GetPassTime();
	}

	/// <summary>
	/// A positive value lowers GetPassTime by that amount and raises GetEndTime by the same amount.
	/// For example, adding 2 turns an elapsed time of 5 into 3.
	/// </summary>
	public void AddStartTime(float time)
	{
		m_startTime += time;
	}

	/// <summary>
	/// Restarts elapsed time from now but keeps m_endTime, so the full duration counts down again.
	/// </summary>
	public void ResetCounter()
	{
		m_startTime = Time.time;
	}
}

public class ActivityDef
{
	public int m_iD;
	public string m_des;
	public int m_name;
	public string m_icon;
	public int m_type;
	public int m_detailType;
	public int m_order;
	public int m_activity_type;
	public int m_extendShowTime;
	public int m_alwaysShow;
	public int m_content;
	public int m_level;
	public string m_days;
	public int m_time;
	public string m_times;
	public string m_reward;
	public int m_details;
	public int m_mapId;
	public string m_args;

	public ActivityDef() {}

	/// <summary>
	/// Fields must be read in exactly the order they were written. ReadString consumes a
	/// length-prefixed string, so one mismatch shifts every later field and every later row. A
	/// record cut off by the end of the stream throws EndOfStreamException.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_iD = reader.ReadInt32();
		m_des = reader.ReadString();
		m_name = reader.ReadInt32();
		m_icon = reader.ReadString();
		m_type = reader.ReadInt32();
		m_detailType = reader.ReadInt32();
		m_order = reader.ReadInt32();
		m_activity_type = reader.ReadInt32();
		m_extendShowTime = reader.ReadInt32();
		m_alwaysShow = reader.ReadInt32();
		m_content = reader.ReadInt32();
		m_level = reader.ReadInt32();
		m_days = reader.ReadString();
		m_time = reader.ReadInt32();
		m_times = reader.ReadString();
		m_reward = reader.ReadString();
		m_details = reader.ReadInt32();
		m_mapId = reader.ReadInt32();
		m_args = reader.ReadString();
	}

	public int GetKey()
	{
		return m_iD;
	}
}

public class ActivityDefManagerInstance : SingleInstance.SingleInstance<ActivityDefManager> {}

public class ActivityDefManager : ResourceBinaryFile
{
	public static ActivityDefManager instance { get { return SingleInstance.SingleInstance<ActivityDefManager>.instance; } }
	private Dictionary <int, ActivityDef > m_data = new Dictionary<int, ActivityDef >();
	public string m_fileName = "ActivityDef";
	public ActivityDefManager() { m_path = "ActivityDef"; }

	/// <summary>
	/// Returns null for an unknown id instead of throwing, so callers must check the result.
	/// </summary>
	public ActivityDef GetDataByID(int id)
	{
		if (false == m_data.ContainsKey(id))
			return null;

		return m_data[id];
	}

	/// <summary>
	/// Returns the live dictionary rather than a copy, so changes made by callers stay until the
	/// next Load clears it.
	/// </summary>
	public Dictionary<int, ActivityDef > data
	{
		get { return m_data; }
	}

	/// <summary>
	/// Does nothing, so these tables are only ever read.
	/// </summary>
	protected override void Save(BinaryWriter writer) {}

	/// <summary>
	/// Clearing first makes a reload replace the table instead of merging into it. An empty stream
	/// leaves the table empty. A repeated id makes Dictionary.Add throw ArgumentException; rows
	/// read before that point stay in the table and the rest of the stream is not read.
	/// </summary>
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		// The loop stops only when the position lands exactly on the length; a short final record
		// throws from the reader instead.
		while(reader.BaseStream.Length != reader.BaseStream.Position)
		{
			ActivityDef tempClass = new ActivityDef();
			tempClass.LoadPublicData(reader);
			m_data.Add(tempClass.GetKey(), tempClass);
		}
	}
}

public class ActivityPrizeDef
{
	public int m_id;
	public int m_condition;
	public string m_conditionDes;
	public string m_srcItems;
	public string m_awardItems;
	public string m_zhanShiAwardItems;
	public string m_faShiAwardItems;
	public string m_daoShiAwardItems;
	public int m_totalLimit;
	public int m_totalLimitDes;
	public int m_param1;
	public int m_param2;

	public ActivityPrizeDef() {}

	/// <summary>
	/// Reads twelve fields in this fixed order; the Load loop of ActivityPrizeDefManager depends on
	/// this order to find where each row ends.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_condition = reader.ReadInt32();
		m_conditionDes = reader.ReadString();
		m_srcItems = reader.ReadString();
		m_awardItems = reader.ReadString();
		m_zhanShiAwardItems = reader.ReadString();
		m_faShiAwardItems = reader.ReadString();
		m_daoShiAwardItems = reader.ReadString();
		m_totalLimit = reader.ReadInt32();
		m_totalLimitDes = reader.ReadInt32();
		m_param1 = reader.ReadInt32();
		m_param2 = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}
}

public class ActivityPrizeDefManagerInstance : SingleInstance.SingleInstance<ActivityPrizeDefManager> {}

public class ActivityPrizeDefManager : ResourceBinaryFile
{
	public static ActivityPrizeDefManager instance { get { return SingleInstance.SingleInstance<ActivityPrizeDefManager>.instance; } }
	private Dictionary <int, ActivityPrizeDef > m_data = new Dictionary<int, ActivityPrizeDef >();
	public string m_fileName = "ActivityPrizeDef";
	public ActivityPrizeDefManager() { m_path = "ActivityPrizeDef"; }

	public ActivityPrizeDef GetDataByID(int id)
	{
		if (false == m_data.ContainsKey(id))
			return null;

		return m_data[id];
	}

	public Dictionary<int, ActivityPrizeDef > data
	{
		get { return m_data; }
	}

	protected override void Save(BinaryWriter writer) {}

	/// <summary>
	/// Same clear-then-fill loop as ActivityDefManager.Load, with the same handling of duplicate
	/// ids and truncated records.
	/// </summary>
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while(reader.BaseStream.Length != reader.BaseStream.Position)
		{
			ActivityPrizeDef tempClass = new ActivityPrizeDef();
			tempClass.LoadPublicData(reader);
			m_data.Add(tempClass.GetKey(), tempClass);
		}
	}
}

public class ArenaDef
{
	public int m_id;
	public int m_min_rank;
	public int m_max_rank;
	public string m_items;

	public ArenaDef() {}

	/// <summary>
	/// Reads the id, the rank bounds and a raw item string; the string is stored as read, without
	/// parsing.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_min_rank = reader.ReadInt32();
		m_max_rank = reader.ReadInt32();
		m_items = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}
}

public class ArenaDefManagerInstance : SingleInstance.SingleInstance<ArenaDefManager> {}

public class ArenaDefManager : ResourceBinaryFile
{
	public static ArenaDefManager instance { get { return SingleInstance.SingleInstance<ArenaDefManager>.instance; } }
	private Dictionary <int, ArenaDef > m_data = new Dictionary<int, ArenaDef >();
	public string m_fileName = "ArenaDef";
	public ArenaDefManager() { m_path = "ArenaDef"; }

	public ArenaDef GetDataByID(int id)
	{
		if (false == m_data.ContainsKey(id))
			return null;

		return m_data[id];
	}

	public Dictionary<int, ArenaDef > data
	{
		get { return m_data; }
	}

	protected override void Save(BinaryWriter writer) {}

	/// <summary>
	/// Fills the table in stream order; a repeated id throws and stops the load partway.
	/// </summary>
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while(reader.BaseStream.Length != reader.BaseStream.Position)
		{
			ArenaDef tempClass = new ArenaDef();
			tempClass.LoadPublicData(reader);
			m_data.Add(tempClass.GetKey(), tempClass);
		}
	}
}

public class Arena_robotDef
{
	public int m_id;
	public string m_name;
	public int m_level;
	public int m_fight;
	public int m_career;
	public string m_skills;
	public int m_weapon;
	public int m_weapon_strong;
	public int m_coat;
	public int m_wing;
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

	public Arena_robotDef() {}

	/// <summary>
	/// Reads thirty fields, only two of them strings, in this exact order; adding or moving a field
	/// also requires the same change in the data writer.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadString();
		m_level = reader.ReadInt32();
		m_fight = reader.ReadInt32();
		m_career = reader.ReadInt32();
		m_skills = reader.ReadString();
		m_weapon = reader.ReadInt32();
		m_weapon_strong = reader.ReadInt32();
		m_coat = reader.ReadInt32();
		m_wing = reader.ReadInt32();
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

public class Arena_robotDefManagerInstance : SingleInstance.SingleInstance<Arena_robotDefManager> {}

/// <summary>
/// Unlike the Activity and Arena managers, this class declares no static instance property.
/// </summary>
public class Arena_robotDefManager : ResourceBinaryFile
{
	private Dictionary <int, Arena_robotDef > m_data = new Dictionary<int, Arena_robotDef >();
	public string m_fileName = "Arena_robotDef";
	public Arena_robotDefManager() { m_path = "Arena_robotDef"; }

	public Arena_robotDef GetDataByID(int id)
	{
		if (false == m_data.ContainsKey(id))
			return null;

		return m_data[id];
	}

	public Dictionary<int, Arena_robotDef > data
	{
		get { return m_data; }
	}

	protected override void Save(BinaryWriter writer) {}

	/// <summary>
	/// Same read-until-end loop as the other managers; a repeated id throws ArgumentException.
	/// </summary>
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while(reader.BaseStream.Length != reader.BaseStream.Position)
		{
			Arena_robotDef tempClass = new Arena_robotDef();
			tempClass.LoadPublicData(reader);
			m_data.Add(tempClass.GetKey(), tempClass);
		}
	}
}

public class AuctionDef
{
	public int m_id;
	public int m_type;
	public int m_detail_type;
	public int m_broadcast_gold;
	public int m_keep_coin;
	public int m_level;
	public int m_quality;
	public string m_name;
	public int m_min_gold;
	public int m_max_gold;

	public AuctionDef() {}

	/// <summary>
	/// The single string field, m_name, sits between int fields, so the reader must consume it at
	/// exactly this point.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_type = reader.ReadInt32();
		m_detail_type = reader.ReadInt32();
		m_broadcast_gold = reader.ReadInt32();
		m_keep_coin = reader.ReadInt32();
		m_level = reader.ReadInt32();
		m_quality = reader.ReadInt32();
		m_name = reader.ReadString();
		m_min_gold = reader.ReadInt32();
		m_max_gold = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}
}

public class AuctionDefManagerInstance : SingleInstance.SingleInstance<AuctionDefManager> {}

public class AuctionDefManager : ResourceBinaryFile
{
	private Dictionary <int, AuctionDef > m_data = new Dictionary<int, AuctionDef >();
	public string m_fileName = "AuctionDef";
	public AuctionDefManager() { m_path = "AuctionDef"; }

	public AuctionDef GetDataByID(int id)
	{
		if (false == m_data.ContainsKey(id))
			return null;

		return m_data[id];
	}

	public Dictionary<int, AuctionDef > data
	{
		get { return m_data; }
	}

	protected override void Save(BinaryWriter writer) {}

	/// <summary>
	/// Rebuilds the table from the start of the reader's current position up to the end of the
	/// stream, replacing any earlier contents.
	/// </summary>
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while(reader.BaseStream.Length != reader.BaseStream.Position)
		{
			AuctionDef tempClass = new AuctionDef();
			tempClass.LoadPublicData(reader);
			m_data.Add(tempClass.GetKey(), tempClass);
		}
	}
}
