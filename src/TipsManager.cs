/*
 * Singleton behind function unlocks and red-dot checks. Its constructor turns the unlock tip
 * definitions into lookups by begin id, id and end id, with task lists keyed by end id. It also
 * maps skill names to row numbers for active and passive skills. The unlock queries combine those
 * lookups with task completion. The Hav* properties check for skill, wing, gem and guild actions,
 * and the Get* methods recompute guild flags and raise GuildReminder.
 */
using UnityEngine;
using System.Collections.Generic;

public class TipsManager : SingleInstance.SingleInstance<TipsManager>
{
	/// <summary>
	/// Row of the first upgradable active skill found by HavCanSkillUp; it is reset to 1 when none
	/// is found.
	/// </summary>
	public int m_rowIndex = 1;
	private Dictionary<int, UnlockTipsDef> m_defDic;
	public Dictionary<int, int> m_showDic;
	private Dictionary<int, int> m_bIdDic;
	private Dictionary<int, int> m_eIds;
	// taskID， 被依赖的任务ID
	private Dictionary<int, List<int>> m_comTaskIDs;	

	/// <summary>
	/// Active skill name to list index, starting at 1, because index 0 is skipped in both the
	/// constructor and HavCanSkillUp.
	/// </summary>
	public Dictionary<string, int> m_skillIndexDicA;	//  red point
	/// <summary>
	/// Passive skill name to list index + 1, so the first passive skill maps to 1.
	/// </summary>
	public Dictionary<string, int> m_skillIndexDicP;	//  red point
	public int m_curTipEndID;

	bool m_devoteRe;
	/// <summary>
	/// Dictionary.Add throws on a duplicate key, so repeated skill names, begin ids or ids stop
	/// construction.
	/// </summary>
	public TipsManager()
	{
		m_defDic = new Dictionary< int, UnlockTipsDef>();
		m_showDic = new Dictionary<int, int>();
		m_bIdDic = new Dictionary<int, int>();
		m_eIds = new Dictionary<int, int>();
		m_comTaskIDs = new Dictionary<int, List<int>>();

		m_skillIndexDicA = new Dictionary<string, int>();
		List<Skill> skill = SingleInstance.SingleInstance<MainCharacterSkills>.instance.GetSkills(SkillType.Actively);
		for (int i = 1; i < skill.Count; i++)
		{
			m_skillIndexDicA.Add(skill[i].GetInfo().m_name, i);
		}
		
		m_skillIndexDicP = new Dictionary<string, int>();
		List<Skill> skillP = SingleInstance.SingleInstance<MainCharacterSkills>.instance.GetSkills(SkillType.Passivity);
		for (int i = 0; i < skillP.Count; i++)
		{
			m_skillIndexDicP.Add(skillP[i].GetInfo().m_name, i+1);
		}

		List<UnlockTipsDef> list = new List<UnlockTipsDef>(SingleInstance.SingleInstance<UnlockTipsDefManager>.instance.data.Values);
		foreach (var item in list) 
		{
			m_defDic.Add(item.m_beginId, item);
			m_bIdDic.Add(item.m_id, item.m_beginId);
			m_eIds.Add(item.m_id, item.m_endId);
			// The task id string is split on commas, and empty pieces are skipped, so "3,,4,"
			// yields [3, 4].
			if(!string.IsNullOrEmpty(item.m_taskIds))
			{
				var taskArr = item.m_taskIds.Split(',');
				var taskList = new List<int>();
				foreach(var task in taskArr)
				{
					if(!string.IsNullOrEmpty(task))
					{
						taskList.Add(int.Parse(task));
					}
				}
				// When several definitions share an end id, only the first one's task list is
				// kept.
				if(!m_comTaskIDs.ContainsKey(item.m_endId))
				{
					m_comTaskIDs.Add(item.m_endId, taskList);
				}
			}
		}
	}

	public Dictionary<int, UnlockTipsDef> defDic
	{
		get
		{
			return m_defDic;
		}
	}

	public Dictionary<int, int> showDic
	{
		get
		{
			return m_showDic;
		}
		set
		{
			m_showDic = value;
		}
	}

	public Dictionary<int, List<int>> comTaskIDs
	{
		get{ return m_comTaskIDs;}
	}

	/// <summary>
	/// The function type's number is used as a definition id. The function counts as unlocked once
	/// the task stored as that definition's begin id is complete.
	/// </summary>
	public bool IsUnlockByBFunctionType(CommonEnum.Function_Type funID)
	{
		int beginID = 0;
		return m_bIdDic.TryGetValue((int)funID, out beginID) && SingleInstance.SingleInstance<TaskManager>.instance.IsCompleteTask(beginID);
	}
	
	/// <summary>
	/// Same as the begin check, but tests the definition's end task.
	/// </summary>
	public bool IsUnlockByEFunctionType(CommonEnum.Function_Type funID)
	{
		int endID = 0;
		return m_eIds.TryGetValue((int)funID, out endID) && SingleInstance.SingleInstance<TaskManager>.instance.IsCompleteTask(endID);
	}

	/// <summary>
	/// True only when some definition begins at this id; task state is not consulted.
	/// </summary>
	public bool IsUnlockByBeginID(int beginID)
	{
		return m_defDic.ContainsKey(beginID);
	}

	public UnlockTipsDef GetDef(int beginID)
	{
		if(m_defDic.ContainsKey(beginID))
		{
			return m_defDic[beginID];
		}
		return null;
	}

	//技能是否可以升级
	public bool HavCanSkillUp
	{
		// Returns false right away while the skill function is locked.
		get
		{
			if(!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Skill_Fun))
			{
				return false;
			}

			List<Skill> skill = SingleInstance.SingleInstance<MainCharacterSkills>.instance.GetSkills(SkillType.Actively);
			for (int i = 1; i < skill.Count; i++)
			{
				Skill temp = skill[i];
				SkillDef def = temp.GetInfo();
				if (temp.IsLearn())
				{
					// A learned skill qualifies only when its experience equals the required
					// proficiency, it can level up, the player meets its level limit and the
					// level-up cost can be paid.
					if (temp.exp != def.m_proficiency || !temp.CanLevelUp() || def.m_limit_level > SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level)
						continue;
					if (temp.CanLearn(def.m_level_up))
					{
						m_rowIndex = i;
						return true ;
					}
				}
				else
				{
					// An unlearned skill qualifies when its study cost can be paid and the player
					// has reached its study level.
					if (temp.CanLearn(def.m_study_cost) && def.m_study_level <= SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level)
					{
						m_rowIndex = i;
						return true ;
					}
				}
			}
			m_rowIndex = 1;
			return false;
		}
	}

	//翅膀是否可以升级
	public bool HavCanUPWing
	{
		// Upgrade is possible only when the player has wings, the current wing has a next id, all
		// cost items and the coin cost are covered, and the player meets the wing's use level.
		get
		{
			bool hav = true;
			
			if(Helpers.playerInfo.m_wings == 0)
			{
				hav = false;
			}
			else
			{
				WingDef def = SingleInstance.SingleInstance<WingDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_wings);
				
				if(def != null)
				{
					if (def.m_next_id == 0)
					{
						hav = false;
					}
					else
					{
						// Costs are written as "item,count" pairs separated by semicolons.
						// "101,5;102,3" needs 5 of item 101 and 3 of item 102, and any shortfall
						// ends the scan.
						string[] strArray = def.m_cost_item.Split(';');
						foreach (string str in strArray)
						{
							if (!string.IsNullOrEmpty(str))
							{
								string[] info = str.Split(',');
								int num = UIHelper.GetItemNumber(int.Parse(info[0]));
								int needNum = int.Parse(info[1]);
								
								if (num < needNum)
								{
									hav = false;
									break;
								}
							}
						}
						
						if (hav)
						{
							// The coin cost is compared with bound coin only after every item
							// requirement has passed.
							int num = def.m_cost_coin;
							if (num > SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin)
							{
								hav = false;
							}
						}
					}
				}
				else
				{
					hav = false;	
				}
				
				// The level requirement is checked last, so it can turn a true result back to
				// false.
				if (def != null && def.m_use_level > Helpers.playerInfo.m_level)
				{
					hav = false;
				}
			}

			return hav;
		}
	}
	
	//是否可以合成宝石
	public bool HavCanGemCompound
	{
		// True as soon as any gem stack can be combined.
		get
		{
			if(!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Gem_Fun))
			{
				return false;
			}
			List<Item> stoneList = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.GEM_ITEM);
			foreach (var item in stoneList)
			{
				StoneDef def = SingleInstance.SingleInstance<StoneDefManager>.instance.GetDataByID(item.ItemID);

				// Combining needs at least 3 gems in the stack, enough bound coin and a nonzero
				// result id in the gem definition.
				if (item.number >= 3 && Helpers.playerData.m_bindCoin >= def.m_compose_coin && !def.m_compose_id.Equals(0))
				{
					return true;
				}
			}
			return false;
		}
	}

	//公会加入信息
	bool m_applyRe;
	//公会拷贝副本
	bool m_copuRe;
	//公会沙城战
	bool m_sandRe;

	//获取公会贡献红点
	public void GetGuildDevoteRe()
	{
		// The player's VIP level indexes the VIP table to find the allowed contribution count. The
		// flag stays set while the guild's m_devote is below it, and GuildReminder is raised every
		// time.
		VIP def = SingleInstance.SingleInstance<VIPHelper>.instance.Datas[Helpers.playerData.m_vipLevel];
		VipDef vip = def.GetInfo();
		m_devoteRe = SingleInstance.SingleInstance<GuildInfo>.instance.m_devote >= vip.m_devote_times ? false : true;
		SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GuildReminder);
	}

	//获取是否有公会加入信息
	public void GetGuildApplyInfoRe()
	{
		// Role 0 clears the flag without raising an event.
		if (SingleInstance.SingleInstance<GuildInfo>.instance.m_role == 0)
		{
			m_applyRe = false;
			return;
		}

		//有变化 才刷新
		if (m_applyRe != (SingleInstance.SingleInstance<GuildInfo>.instance.m_applyInfo.Count > 0))
		{
			// GuildReminder is raised only when pending applications appear or disappear.
			m_applyRe = SingleInstance.SingleInstance<GuildInfo>.instance.m_applyInfo.Count > 0 ? true : false;
			SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GuildReminder);
		}
		m_applyRe = SingleInstance.SingleInstance<GuildInfo>.instance.m_applyInfo.Count > 0 ? true : false;
	}

	//获取公会拷贝
	public void GetCopyRe()
	{
		// Resets the guild's shared m_copyRe, then sets it when any copy entry's value is not 2
		// and its key is at or above the guild level.
		SingleInstance.SingleInstance<GuildInfo>.instance.m_copyRe = false;
		foreach (var item in SingleInstance.SingleInstance<GuildInfo>.instance.m_copyInfo)
		{
			if (!item.Value.Equals(2) && item.Key >= SingleInstance.SingleInstance<GuildInfo>.instance.m_level)
			{
				SingleInstance.SingleInstance<GuildInfo>.instance.m_copyRe = true;
				break;
			}
		}

		// GuildReminder is raised only when the flag flips.
		if (m_copuRe != SingleInstance.SingleInstance<GuildInfo>.instance.m_copyRe)
		{
			m_copuRe = SingleInstance.SingleInstance<GuildInfo>.instance.m_copyRe;
			SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GuildReminder);
		}
		m_copuRe = SingleInstance.SingleInstance<GuildInfo>.instance.m_copyRe;
	}

	//获取公会沙城红点
	public void GetSandRe()
	{
		// Set when the activity state or any of the four award fields equals 1.
		bool change = false;
		change = SingleInstance.SingleInstance<GuildInfo>.instance.m_ActivityState.Equals(1) || SingleInstance.SingleInstance<GuildInfo>.instance.host_league_daily_award.Equals(1)
			|| SingleInstance.SingleInstance<GuildInfo>.instance.host_player_award.Equals(1) || SingleInstance.SingleInstance<GuildInfo>.instance.loser_award.Equals(1) || SingleInstance.SingleInstance<GuildInfo>.instance.winer_award.Equals(1);

		if (m_sandRe != change)
		{
			m_sandRe = change;
			SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GuildReminder);
		}
		m_sandRe = change;
	}
	
	//公会红点总
	public bool HavGuildRe
	{
		// The cached guild flags count only while the guild function is unlocked and the player is
		// in a guild; they reflect the last Get* call of each kind.
		get
		{
			if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Guild_Fun) && SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild)
			{
				if(m_sandRe || m_devoteRe || m_copuRe || m_applyRe)
				{
					return true;
				}
				return false;
			}
			return false;
		}
	}
}
