/*
 * Keeps the client's copy of the player's guild state: guild profile, members and applicants,
 * buildings, shop, guild bosses, the siege war, the auction house and the warehouse. Each feature
 * follows the same pattern: a Send method builds a request and passes it to MapServer with the
 * matching command code, and a later handler copies the server reply into these fields and raises
 * a UIEventManager event so views redraw. Most handlers clear their collection before filling it,
 * so each reply replaces the previous snapshot. The auction add, update and delete handlers and
 * the warehouse exchange and recycle handlers change entries in place instead. Some fields, such
 * as m_fund and m_roleDevote, are written by handlers from several features.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;

public class GuildInfo : SingleInstance.SingleInstance<GuildInfo>
{

	/// <summary>
	/// Set only through the Leagueid setter; assigning m_leagueId directly leaves this flag
	/// unchanged.
	/// </summary>
	public bool m_haveGuild;
	public string m_name = string.Empty;
	public long m_leagueId;
	public int m_level;
	public long m_leaderId;
	public string m_leaderName = string.Empty;
	public int m_camp;
	public int m_count;
	public int m_maxCount;
	public int m_fight;
	public int m_rank;
	public int m_fund;
	public int m_wuzi;
	public int m_flag;
	public int m_flagColor;
	public int m_badge;
	public int m_badge_color;
	public int m_devote;
	public int m_roleDevote;
	public int m_roleTotalDevote;
	/// <summary>
	/// SetChangeLeader writes 2 for the new leader and 0 for the old one, and CanGetReward adds the
	/// host player award only when this is 2.
	/// </summary>
	public int m_role;
	public string m_announcement = string.Empty;
	public int m_shopLv;
	public long m_shopTime;
	public int m_collecBouns;
	public int m_personBouns;

	/// <summary>
	/// Keyed by member id. SetMemberInfo fills it with Add, so a reply that repeats an id throws
	/// ArgumentException.
	/// </summary>
	public Dictionary<long, GuildMemberInfo> m_memberInfo;
	public Dictionary<long, GuildMemberInfo> m_applyInfo;
	/// <summary>
	/// Maps a league id to its name. Entries are only added when the id is absent, so a later name
	/// for the same id does not replace the cached one.
	/// </summary>
	public Dictionary<long, string> m_leagueName;

	public Dictionary<int, LeagueBuildingDef> m_buildDefs;

	public List<GuildShopData> m_guildShop;
	public Dictionary<int, GuildShopData> m_shopIDs;

	public List<PerBonusData> m_skillInfos;
	public List<CollecBonusData> m_cjgInfos;

	/// <summary>
	/// Maps a boss copy id to its state. IsHaveOpenBoss counts state 1 as an open boss.
	/// </summary>
	public Dictionary<int, int> m_copyInfo;
	public List<int> m_copyreward;
	public int m_endtime;

	public LeaguebossDef m_currentDef;
	public int m_currentDamage;
	public bool m_isKill;
	public bool m_copyRe;

	//帮会沙巴克
	public int war_round_type;
	public string host_player_name = string.Empty;
	public string host_league_name = string.Empty;
	/// <summary>
	/// Siege award flags: CanGetReward treats 1 as claimable, and GetShabakeAwardRecard writes 2
	/// after a successful claim.
	/// </summary>
	public int host_player_award;
	public int winer_award;
	public int loser_award;
	public int host_league_daily_award;
	public int m_HostType; //1:异天临沙 2:沙城争霸 3:旁观者
	public int m_ApplyState;
	public int m_ActivityState;
	/// <summary>
	/// Set to true whenever an apply list arrives; nothing in this class sets it back to false.
	/// </summary>
	public bool m_RefApplyList = false;
	public List<shabake_war_league_info> m_ShabakeApplyList;
	public List<winer_player> m_Winer_Players;
	public int m_ZuMa_Num;
	/// <summary>
	/// Apply-end, begin and end times are compared with ServerTime divided by 1000 in
	/// CheckSandTime.
	/// </summary>
	public int m_End_apply_time;
	public int m_Shabake_begin_time;
	public int m_Shabake_end_time;

	//帮会拍卖
	public int MaxTable;
	public int CurTable;
	public Dictionary<long, GuildAuctionInfo> m_GuildAuctionInfo;
	/// <summary>
	/// Set when the auction open reply arrives, and checked so the close request is sent only once
	/// per opening.
	/// </summary>
	public bool bOpenAuction;


	//帮会仓库
	public int warehouse_num;
	public int warehouse_total_num;
	public List<item_info> warehouse_Items = new List<item_info> ();
	public List<warehouse_log> warehouse_logs = new List<warehouse_log>();
	public int devote_num;
	public int limit_lv;
	/// <summary>
	/// Must be set to the chosen item before SendHouseItemExChange or SendHouseItemRecycle, because
	/// both send this id.
	/// </summary>
	public long warehouse_CurrentID;

	/// <summary>
	/// Allocates the collections that handlers Clear and Add to without null checks.
	/// m_Winer_Players is not created here; it is taken straight from the siege reply.
	/// </summary>
	public GuildInfo()
	{
		m_memberInfo = new Dictionary<long, GuildMemberInfo>();
		m_applyInfo = new Dictionary<long, GuildMemberInfo>();
		m_leagueName = new Dictionary<long, string>();
		m_copyInfo = new Dictionary<int, int>();
		m_copyreward = new List<int>();
		m_copyreward.Add(80000001);
		m_copyreward.Add(80000005);
		m_copyreward.Add(80000014);

		m_ShabakeApplyList = new List<shabake_war_league_info>();

		m_guildShop = new List<GuildShopData>();
		m_shopIDs = new Dictionary<int, GuildShopData>();
		m_GuildAuctionInfo = new Dictionary<long, GuildAuctionInfo>();
		m_skillInfos = new List<PerBonusData>();
		m_cjgInfos = new List<CollecBonusData>();
	}

	/// <summary>
	/// Any nonzero id marks the player as in a guild and turns on the faction ranking list. Setting
	/// the id back to 0 does not turn the list off. Task progress gets 1 only for a positive id, so
	/// an id of -5 gives m_haveGuild true but progress 0.
	/// </summary>
	public long Leagueid
	{
		set
		{
			m_leagueId = value;
			if (m_leagueId != 0)
			{
				m_haveGuild = true;
				RankingListDataManager.instance.SetActive(RankingList_Type.Faction,true);
			}
			else
			{
				m_haveGuild = false;
			}
			TaskManager.instance.FactionProgressUpdate(value <= 0 ? 0 : 1);  //帮会 任务条件 也才判断
			
		}
		get { return m_leagueId; }
	}

	/// <summary>
	/// Returns null for an id not yet cached by InitInfo, so callers must check the result.
	/// </summary>
	public string GetLeagueName(long Id)
	{
		if (m_leagueName.ContainsKey(Id))
		{
			return m_leagueName[Id];
		}
		return null;
	}

	public void SendMsgToGetGuildInfo()
	{
		c2gs_get_league_info msg = new c2gs_get_league_info();

		MapServer.instance.Send(msg, GameCode.cmd_c2gs_get_league_info);
	}

	/// <summary>
	/// The page number goes to the server as given; the reply handled by SetApplyInfo replaces the
	/// whole applicant map.
	/// </summary>
	public void SendMsgGetApplyInfo(int page = 0)
	{
		c2gs_open_apply_league msg = new c2gs_open_apply_league();

		msg.page = page;

		MapServer.instance.Send(msg, GameCode.cmd_c2gs_open_apply_league);
	}

	public void SendMsgGetMemberInfo(int page = 0)
	{
		c2gs_get_league_member msg = new c2gs_get_league_member();

		msg.page = page;
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_get_league_member);
	}



	/// <summary>
	/// Building type 1 sets the shop level, 2 the collection bonus level and 3 the personal bonus
	/// level; any other type is ignored.
	/// </summary>
	public void InitBuildingInfo(league_building buildInfo)
	{
		switch(buildInfo.type)
		{
		case 1:
			m_shopLv = buildInfo.level;
			break;
		case 3:
			m_personBouns = buildInfo.level;
			break;
		case 2:
			m_collecBouns = buildInfo.level;
			break;

		}
	}

	/// <summary>
	/// Assigns through the Leagueid property rather than the field, so the guild flag, ranking and
	/// task side effects run. The name is then cached under the new id, building levels are
	/// applied, and the book house list is rebuilt from league_props. That list is sorted in place,
	/// which reorders the message's own list.
	/// </summary>
	public void InitInfo(gs2c_get_league_info msg)
	{
		Leagueid = msg.league.league_id;
		m_name = msg.league.name;
		m_level = msg.league.level;
		m_leaderId = msg.league.leader_id;
		m_leaderName = msg.league.leader_name;
		m_camp = msg.league.camp;
		m_count = msg.league.count;
		m_maxCount = msg.league.max_count;
		m_fight = msg.league.fight;
		m_rank = msg.league.rank;
		m_announcement = msg.league.announcement;
		m_fund = msg.league.fund;
		m_wuzi = msg.league.wuzi;
		m_flag = msg.league.flag;
		m_flagColor = msg.league.flag_color;
		m_badge = msg.league.badge;
		m_badge_color = msg.league.badge_color;
		m_roleDevote = msg.league.role_devote;
		m_roleTotalDevote = msg.league.role_total_devote;
		m_role = msg.league.role;
		if (!m_leagueName.ContainsKey(Leagueid))
		{
			m_leagueName.Add(Leagueid, m_name);
		}
		m_devote = msg.league.devote;

		foreach (league_building buildInfo in msg.league.league_buildings)
		{
			InitBuildingInfo(buildInfo);
		}

		InitBookHouse(msg.league.league_props);

		TipsManager.instance.GetGuildDevoteRe();
	}


	/// <summary>
	/// Handles the create-guild reply with the same field mapping as the get-info reply, so a
	/// change to one mapping needs the same change in the other.
	/// </summary>
	public void InitInfo(gs2c_create_league msg)
	{
		Leagueid = msg.league.league_id;
		m_name = msg.league.name;
		m_level = msg.league.level;
		m_leaderId = msg.league.leader_id;
		m_leaderName = msg.league.leader_name;
		m_camp = msg.league.camp;
		m_count = msg.league.count;
		m_maxCount = msg.league.max_count;
		m_fight = msg.league.fight;
		m_rank = msg.league.rank;
		m_announcement = msg.league.announcement;
		m_fund = msg.league.fund;
		m_wuzi = msg.league.wuzi;
		m_flag = msg.league.flag;
		m_flagColor = msg.league.flag_color;
		m_badge = msg.league.badge;
		m_badge_color = msg.league.badge_color;
		m_roleDevote = msg.league.role_devote;
		m_roleTotalDevote = msg.league.role_total_devote;
		m_role = msg.league.role;
		m_devote = msg.league.devote;
		if (!m_leagueName.ContainsKey(Leagueid))
		{
			m_leagueName.Add(Leagueid, m_name);
		}

		
		foreach (league_building buildInfo in msg.league.league_buildings)
		{
			InitBuildingInfo(buildInfo);
		}

		InitBookHouse(msg.league.league_props);
		TipsManager.instance.GetGuildDevoteRe();
	}

	/// <summary>
	/// Replaces the member map with the members in this reply only, so it holds at most the page
	/// the server sent.
	/// </summary>
	public void SetMemberInfo(gs2c_get_league_member msg)
	{
		m_memberInfo.Clear();
		foreach(league_member member in msg.members)
		{
			m_memberInfo.Add(member.id, new GuildMemberInfo(member));
		}
	}

	public void SetApplyInfo(gs2c_open_apply_league msg)
	{
		m_applyInfo.Clear();
		foreach (league_member member in msg.applys)
		{
			m_applyInfo.Add(member.id, new GuildMemberInfo(member));
		}
	}

	/// <summary>
	/// Only members already in the local map are updated, but the member refresh event fires either
	/// way.
	/// </summary>
	public void SetChangeLeader(gs2c_change_leader_league msg)
	{
		if(m_memberInfo.ContainsKey(msg.new_leader_id))
		{
			m_memberInfo[msg.new_leader_id].m_role = 2;
		}
		if (m_memberInfo.ContainsKey(msg.old_leader_id))
		{
			m_memberInfo[msg.old_leader_id].m_role = 0;
		}
		UIEventManager.instance.OnEvent(UIEventEnum.Guild_Ref_Member);
	}

	/// <summary>
	/// The refresh event fires only when the id was present and removed.
	/// </summary>
	public void RemoveMember(long id)
	{
		if (m_memberInfo.ContainsKey(id))
		{
			m_memberInfo.Remove(id);
			UIEventManager.instance.OnEvent(UIEventEnum.Guild_Ref_Member);
		}
	}

	public GuildMemberInfo GetMember(long id)
	{
		GuildMemberInfo member;
		if (m_memberInfo.TryGetValue(id, out member))
			return member;
		return null;
	}

	/// <summary>
	/// Empties only the member map; profile fields, applicants and the other caches keep their
	/// values.
	/// </summary>
	public void Clear()
	{
		m_memberInfo.Clear();
	}



	public void SendOpenCopyLeagueMsg()
	{
		c2gs_open_copy_league msg = new c2gs_open_copy_league();
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_open_copy_league);
	}

	public void SendCopyLeague(int _id)
	{
		c2gs_copy_league msg= new c2gs_copy_league();
		msg.id = _id;
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_copy_league);
	}

	public void SendPreEnterCopyLeague(int _id)
	{
		c2gs_pre_enter_league msg = new c2gs_pre_enter_league();
		msg.id = _id;
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_pre_enter_league);
		// Cleared when entry is requested; CopyLeague sets it to true again when a reply carries a
		// positive end time.
		m_isKill = false;
	}

	/// <summary>
	/// Rebuilds the copy states from the reply, then refreshes the tips and pushes the current
	/// IsHaveOpenBoss value.
	/// </summary>
	public void OpenCopyLeagueMsgRecaver(gs2c_open_copy_league msg)
	{
		m_copyInfo.Clear();
		for (int i = 0; i < msg.copys.Count; i++)
		{
			m_copyInfo.Add(msg.copys[i].id,msg.copys[i].state);
		}
		TipsManager.instance.GetCopyRe();
		UIEventManager.instance.OnEvent<bool>(UIEventEnum.Guild_BossPush,IsHaveOpenBoss);
	}

	/// <summary>
	/// Inserts or updates the single copy state. A fund of -1 leaves m_fund as it is, and an
	/// end_time above 0 records the kill and its end time before the state and boss-push events
	/// fire.
	/// </summary>
	public void CopyLeague(gs2c_copy_league msg)
	{
		if (m_copyInfo.ContainsKey(msg.copy.id))
		{
			m_copyInfo[msg.copy.id] = msg.copy.state; 
		}
			
		else
		{
			m_copyInfo.Add(msg.copy.id, msg.copy.state);
		}
		if (msg.fund != -1)
		{
			m_fund = msg.fund;
		}

	
		if (msg.end_time > 0)
		{
			m_isKill = true;
			m_endtime = msg.end_time;
			UIEventManager.instance.OnEvent(UIEventEnum.CopyMap_RefreshNumber);
		}

	
		UIEventManager.instance.OnEvent<int>(UIEventEnum.Guild_CopyUpdateState, msg.copy.id);
		TipsManager.instance.GetCopyRe();

		UIEventManager.instance.OnEvent<bool>(UIEventEnum.Guild_BossPush, IsHaveOpenBoss);
	}

	/// <summary>
	/// True as soon as any copy has state 1; an empty map gives false.
	/// </summary>
	public bool IsHaveOpenBoss
	{
		get
		{
			foreach (var item in m_copyInfo.Values)
			{
				if (item.Equals(1))
				{
					return true;
				}
			}
			return false;
		}
	}

	#region 沙巴克
	/// <summary>
	/// Host type 3 never has a reward. For host type 1 the daily or winner award counts, and a
	/// member with role 2 can also claim the host player award. Every other host type checks only
	/// loser_award, so with m_HostType 2, winer_award 1 and loser_award 0 the result is false.
	/// </summary>
	public bool CanGetReward
	{
		get
		{
			if(m_HostType == 3)
				return false;
			
			if(m_HostType == 1)
			{
				if(m_role == 2)
				{
					if(host_league_daily_award == 1 || host_player_award == 1 || winer_award == 1)
						return true;
				}
				else
				{
					if(host_league_daily_award == 1 ||  winer_award == 1)
						return true;
				}
				return false;
			}
			else
			{
				if(loser_award == 1)
					return true;
				return false;
			}
		}
	}

	public void SendOpenShabakeMsg()
	{
		c2gs_shabake_war_host msg = new c2gs_shabake_war_host();
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_shabake_war_host);
	}
	/// <summary>
	/// CheckSandTime runs after the three time fields are written, because it reads them to choose
	/// the phase to push.
	/// </summary>
	public void GetOpenShabakeMsg(gs2c_shabake_war_host msg)
	{
		host_player_name = msg.host_player_name;
		host_league_name = msg.host_league_name;
		m_HostType = msg.self_position;
		host_player_award = msg.host_player_award;
		winer_award = msg.winer_award;
		loser_award = msg.loser_award;
		host_league_daily_award = msg.host_league_daily_award;
		m_ApplyState = msg.apply_state;
		m_ActivityState = msg.activity_state;
		war_round_type = msg.war_round;
		TipsManager.instance.GetSandRe();
		m_End_apply_time = msg.end_apply_time;
		m_Shabake_begin_time = msg.shabake_begin_time; //这个是活动准备开始时间
		m_Shabake_end_time = msg.shabake_end_time;
		m_Winer_Players = msg.winer_players;
		m_ZuMa_Num = msg.devote_num;

		CheckSandTime();
		UIEventManager.instance.OnEvent(UIEventEnum.Guild_ShabakeOpen);
	}

	public void SendShabakeApplyListMsg()
	{
		c2gs_shabake_war_apply_list msg = new c2gs_shabake_war_apply_list();
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_shabake_war_apply_list);
	}
	public void GetShabakeApplyListMsg(gs2c_shabake_war_apply_list msg)
	{
		m_ShabakeApplyList.Clear();
		m_RefApplyList = true;
		for (int i = 0; i < msg.apply_list.Count; i++)
		{
			m_ShabakeApplyList.Add(msg.apply_list[i]);
		}
		UIEventManager.instance.OnEvent(UIEventEnum.Guild_ShabakeGuildList);
	}
	/// <summary>
	/// Uses the same command code as SendApplyShabakeWarMsg but leaves num at its default value.
	/// </summary>
	public void SendApplyShabakeMsg()
	{
		c2gs_apply_shabake_war msg = new c2gs_apply_shabake_war();
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_apply_shabake_war);
	}

	public void SendGetShabakeAward(int type)
	{
		c2gs_get_shabake_war_award msg = new c2gs_get_shabake_war_award();
		msg.type = type;
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_get_shabake_war_award);
	}

	public void SendApplyShabakeWarMsg(int number)
	{
		c2gs_apply_shabake_war msg = new c2gs_apply_shabake_war();
		msg.num = number;
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_apply_shabake_war);
	}

	/// <summary>
	/// A nonzero ret_code changes nothing and raises no event. On success, types 1 to 4 mark the
	/// host player, winner, loser or daily award as claimed with 2. Any other type still shows the
	/// message and raises both reward events.
	/// </summary>
	public void GetShabakeAwardRecard(gs2c_get_shabake_war_award msg)
	{
		int ret_code = msg.ret_code;
		
		if(ret_code.Equals(0))
		{
			int type = msg.type;
			if(type.Equals(1))
			{
				GuildInfo.instance.host_player_award = 2;
			}
			else if(msg.type.Equals(2))
			{
				GuildInfo.instance.winer_award = 2;
			}
			else if(msg.type.Equals(3))
			{
				GuildInfo.instance.loser_award = 2;
			}
			else if(msg.type.Equals(4))
			{
				GuildInfo.instance.host_league_daily_award = 2;
			}
			UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(70390));
			UIEventManager.instance.OnEvent(UIEventEnum.Guild_ShabakeReward);
			UIEventManager.instance.OnEvent(UIEventEnum.Guild_ShabakeRewardPush);
		}
	}

	/// <summary>
	/// Stores the count from the apply reply and asks the siege label to redraw.
	/// </summary>
	public void GetApplyShabakeWar(int num)
	{
		m_ZuMa_Num = num;
		UIEventManager.instance.OnEvent(UIEventEnum.Guild_ShabakeChangeLabel);
	}

	/// <summary>
	/// Pushes the first deadline still in the future: apply end as phase 1, then begin as phase 2,
	/// then end as phase 3. With now at 1000, apply end at 900 and begin at 1200, it pushes phase 2
	/// with 1200. Phase 3 also marks the activity as running. If all three times have passed, no
	/// event is raised.
	/// </summary>
	public void CheckSandTime()
	{
		long currenttime = SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime / 1000;
		if (m_End_apply_time - currenttime > 0)
		{
			UIEventManager.instance.OnEvent<bool, int, int>(UIEventEnum.Guild_ShabakePush, true, 1, m_End_apply_time); 
		}
		else if (m_Shabake_begin_time - currenttime > 0)
		{
			UIEventManager.instance.OnEvent<bool, int, int>(UIEventEnum.Guild_ShabakePush, true, 2, m_Shabake_begin_time);
		}
		else if (m_Shabake_end_time - currenttime > 0)
		{
			UIEventManager.instance.OnEvent<bool, int, int>(UIEventEnum.Guild_ShabakePush, true, 3, m_Shabake_end_time);
			GuildInfo.instance.m_ActivityState = 1;
			UIEventManager.instance.OnEvent(UIEventEnum.Guild_ShabakeJoinEffect);
		}
	}

	#endregion

	/// <summary>
	/// Scans every building definition and returns the first one whose type and m_up_need_lv match,
	/// or null if none matches.
	/// </summary>
	public LeagueBuildingDef GetBuildDef(int type,int level)
	{
		Dictionary<int, LeagueBuildingDef> data = LeagueBuildingDefManager.instance.data;
		foreach (KeyValuePair<int, LeagueBuildingDef> item in data)
		{
			if(item.Value.m_type == type && item.Value.m_up_need_lv == level)
			{
				return item.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// The shop list is rebuilt from scratch, while m_shopIDs is only inserted into or updated. Ids
	/// from earlier replies stay in the map, pointing at their old data.
	/// </summary>
	public void InitShopInfo(gs2c_get_leagueshop_items items)
	{
		m_guildShop.Clear();
		foreach (league_shop_item item in items.league_shop_items)
		{
			GuildShopData data = new GuildShopData();
			data.Init(item);
			m_guildShop.Add(data);
			if (m_shopIDs.ContainsKey(data.m_id))
			{
				m_shopIDs[data.m_id] = data;
			}
			else
			{
				m_shopIDs.Add(data.m_id, data);
			}
		}

	}

	/// <summary>
	/// Sorts the caller's list in place, so m_skillInfos ends up in ascending id order.
	/// </summary>
	public void InitSkillInfo(List<int> skillIds)
	{
		m_skillInfos.Clear();
		skillIds.Sort();
		foreach (int skillId in skillIds)
		{

			PerBonusData data = new PerBonusData(skillId);
			m_skillInfos.Add(data);
		}
	}

	/// <summary>
	/// Called from InitInfo with league_props. Like InitSkillInfo, it sorts the given list in place
	/// before rebuilding.
	/// </summary>
	public void InitBookHouse(List<int> cjgIds)
	{
		m_cjgInfos.Clear();
		cjgIds.Sort();
		foreach (int cjgId in cjgIds)
		{
			CollecBonusData data = new CollecBonusData(cjgId);
			
			m_cjgInfos.Add(data);

		}
	}

	#region 帮会拍卖行

	public void SendOpenGuildAuctionMsg()
	{
		c2gs_open_league_auction msg = new c2gs_open_league_auction();
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_open_league_auction);
	}
	public void SendCloseGuildAuctionMsg()
	{
		if(bOpenAuction == false)return;
		c2gs_close_league_auction msg = new c2gs_close_league_auction();
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_close_league_auction);
		bOpenAuction = false;
	}
	public void SendGuildItemAuctionMsg(long id,int add_price)
	{
		c2gs_league_auction msg = new c2gs_league_auction();
		msg.id = id;
		msg.add_price = add_price;
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_league_auction);
	}

	/// <summary>
	/// Rebuilds the item map and rounds up to four items per page: 9 items gives 9 / 4 + 1 = 3
	/// pages, and 8 gives exactly 2. The view always returns to page 1, even when the map is empty.
	/// </summary>
	public void GetOpenGuildAuctionMsg(gs2c_open_league_auction msg)
	{
		bOpenAuction = true;
		m_GuildAuctionInfo.Clear();
		for (int i = 0; i < msg.infos.Count; i++)
		{
			m_GuildAuctionInfo.Add(msg.infos[i].id,new GuildAuctionInfo(msg.infos[i])); 
		}
		MaxTable=(m_GuildAuctionInfo.Count%4) ==0 ? (m_GuildAuctionInfo.Count / 4):(m_GuildAuctionInfo.Count / 4+1);
		CurTable = 1;
		UIEventManager.instance.OnEvent<int>(UIEventEnum.GuildAuctionOpen, CurTable);
	}
	/// <summary>
	/// Ids already in the map are skipped. The view redraws only when the page on display is the
	/// last page, where new items would appear.
	/// </summary>
	public void GetGuildAuctionAddMsg(gs2c_league_auction_add msg)
	{
		for (int i = 0; i < msg.info.Count; i++)
		{
			league_auction_item item = msg.info[i];
			if (m_GuildAuctionInfo.ContainsKey(item.id))
			{
				continue;
			}
			m_GuildAuctionInfo.Add(item.id, new GuildAuctionInfo(item));
		}
		MaxTable = (m_GuildAuctionInfo.Count % 4) == 0 ? (m_GuildAuctionInfo.Count / 4) : (m_GuildAuctionInfo.Count / 4 + 1);
		if (MaxTable.Equals(CurTable))
		{
			UIEventManager.instance.OnEvent<int>(UIEventEnum.GuildAuctionOpen, CurTable);
		}

	}

	/// <summary>
	/// An unknown id is logged and ignored. Otherwise both prices are stored, and result 0 sends
	/// the bidding event with false, while any other result sends it with true, each with its own
	/// message.
	/// </summary>
	public void GetGuildItemAuctionMsg(gs2c_league_auction msg)
	{
		if (!m_GuildAuctionInfo.ContainsKey(msg.id))
		{
			Debug.LogError("帮会竞拍行没找到对应id的物品->竞拍返回msg");
			return;
		}

		m_GuildAuctionInfo[msg.id].m_bidding = msg.my_price;
		m_GuildAuctionInfo[msg.id].m_total = msg.cur_price;
		if (msg.result.Equals(0))
		{

			UIEventManager.instance.OnEvent<GuildAuctionInfo, bool>(UIEventEnum.GuildAuctionBidding, m_GuildAuctionInfo[msg.id], false);
			UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950103));
		}
		else
		{
			UIEventManager.instance.OnEvent<GuildAuctionInfo, bool>(UIEventEnum.GuildAuctionBidding, m_GuildAuctionInfo[msg.id], true);
			UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950172));
		}
	}

	/// <summary>
	/// Finds the updated item's 1-based position in the dictionary's key order and converts it to a
	/// page. Position 5 gives 5 / 4 + 1 = page 2. The view redraws only if that page is the one on
	/// display. The result depends on the enumeration order of m_GuildAuctionInfo.
	/// </summary>
	public void GetGuildAcutionUpdate(gs2c_league_auction_update msg)
	{
		if (!m_GuildAuctionInfo.ContainsKey(msg.id))
		{
			Debug.LogError("帮会竞拍行没找到对应id的物品->竞拍返回msg" + msg.id);
			return;
		}
		var auction = m_GuildAuctionInfo[msg.id];
		auction.m_total = msg.cur_price;
		int p = 1;
		foreach (var key in m_GuildAuctionInfo.Keys)
		{
			if (auction.m_id.Equals(key))
			{
				break;
			}
			p++;
		}
		int Totalpage = ((p % 4) == 0 ? (p / 4) : (p / 4 + 1));

		if(Totalpage.Equals(CurTable))
			UIEventManager.instance.OnEvent<int>(UIEventEnum.GuildAuctionOpen, CurTable);	
	}

	/// <summary>
	/// Each id is removed in turn. The first unknown id is logged and the method returns at once,
	/// so later ids, the page recount and the refresh event are all skipped.
	/// </summary>
	public void GetGuildAuctionDel(gs2c_league_auction_del msg)
	{
		for (int i = 0; i < msg.ids.Count; i++)
		{
			long id = msg.ids[i];
			if (!m_GuildAuctionInfo.ContainsKey(id))
			{
				Debug.LogError("帮会竞拍行没找到对应id的物品->竞拍删除msg" + id);
				return;
			}
			m_GuildAuctionInfo.Remove(id);
		}			
		MaxTable = (m_GuildAuctionInfo.Count % 4) == 0 ? (m_GuildAuctionInfo.Count / 4) : (m_GuildAuctionInfo.Count / 4 + 1);
		// If deletions shrink the page count below the shown page, the view steps back to the last page.
		// If no page is left, CurTable drops to 0, which is also what an empty auction
		// (MaxTable 0) ends at.
		if(CurTable > MaxTable)
		{
			if(MaxTable > 0)
			{
				CurTable = MaxTable;
			}
			else
			{
				CurTable = 0;
			}
		}
		UIEventManager.instance.OnEvent<int>(UIEventEnum.GuildAuctionOpen, CurTable);		
	}

	#endregion

	#region 帮会仓库

	public void SendHouseOpen()
	{
		c2gs_league_warehouse msg = new c2gs_league_warehouse();
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_league_warehouse);
	}
	public void SendHouseItemDonate(long id)
	{
		c2gs_league_warehouse_up msg = new c2gs_league_warehouse_up();
		msg.item_id = id;
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_league_warehouse_up);
	}
	public void SendHouseItemExChange()
	{
		c2gs_league_warehouse_buy msg = new c2gs_league_warehouse_buy();
		msg.id = warehouse_CurrentID;
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_league_warehouse_buy);
	}
	public void SendHouseItemRecycle()
	{
		c2gs_league_warehouse_recover msg = new c2gs_league_warehouse_recover();
		msg.id = warehouse_CurrentID;
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_league_warehouse_recover);
	}
	public void SendHouseLogs()
	{
		c2gs_league_warehouse_log msg = new c2gs_league_warehouse_log();
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_league_warehouse_log);
	}
	public void SendHouseSetLimitLevel(int level)
	{
		c2gs_league_warehouse_level msg = new c2gs_league_warehouse_level();
		msg.level = level;
		MapServer.instance.Send(msg, GameCode.cmd_c2gs_league_warehouse_level);
	}
	/// <summary>
	/// Replaces the counts, level limit and item list with the server's snapshot.
	/// </summary>
	public void GetHouseOpen(gs2c_league_warehouse msg)
	{
		warehouse_num = msg.warehouse_num;
		devote_num = msg.devote_num;
		limit_lv = msg.limit_lv;
		warehouse_total_num = msg.warehouse_total_num;
		warehouse_Items.Clear();
		for (int i = 0; i < msg.items.Count; i++)
		{
			warehouse_Items.Add(msg.items[i]);
		}
		UIEventManager.instance.OnEvent(UIEventEnum.Guild_House_Open_Recaver);
	}
	/// <summary>
	/// Besides replacing the item list, a donation updates the player's own devote value in
	/// m_roleDevote.
	/// </summary>
	public void GetHouseDonateHandler(gs2c_league_warehouse_up msg)
	{
		warehouse_num = msg.warehouse_num;		
		devote_num = msg.devote_num;
		m_roleDevote = msg.devote;
		warehouse_Items.Clear();
		for (int i = 0; i < msg.items.Count; i++)
		{
			warehouse_Items.Add(msg.items[i]);
		}
		UIEventManager.instance.OnEvent(UIEventEnum.Guild_House_Donate_Update);
	}
	/// <summary>
	/// Removes the exchanged item by id if it is listed; an unknown id leaves the list unchanged,
	/// but the event still fires.
	/// </summary>
	public void GetHouseExChangeHandler(gs2c_league_warehouse_buy msg)
	{
		warehouse_num = msg.warehouse_num;
		m_roleDevote = msg.devote;
		item_info item = warehouse_Items.Find(x => x.id.Equals(msg.id));
		if(item != null)
		{
			warehouse_Items.Remove(item);
			item = null;
		}
		UIEventManager.instance.OnEvent(UIEventEnum.Guild_House_ExChange_Update);
	}
	/// <summary>
	/// Recycling updates the guild fund rather than personal devote, then removes the item by id
	/// the same way an exchange does.
	/// </summary>
	public void GetHouseRecycleHandler(gs2c_league_warehouse_recover msg)
	{
		warehouse_num = msg.warehouse_num;
		m_fund = msg.fund;
		item_info item = warehouse_Items.Find(x => x.id.Equals(msg.id));
		if (item != null)
		{
			warehouse_Items.Remove(item);
			item = null;
		}
		UIEventManager.instance.OnEvent(UIEventEnum.Guild_House_Recycle_Update);
	}
	/// <summary>
	/// Replaces the log list and raises the log event with true.
	/// </summary>
	public void GetHouseLogHandler(gs2c_league_warehouse_log msg)
	{
		warehouse_logs.Clear();
		for (int i = 0; i < msg.logs.Count; i++)
		{
			warehouse_logs.Add(msg.logs[i]);
		}
		UIEventManager.instance.OnEvent<bool>(UIEventEnum.Guild_House_Log,true);
	}
	#endregion
}
