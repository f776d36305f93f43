/*
 * Builds claimable reward activities from definitions. Each PrizeData resolves its prize
 * definition into localized condition and description texts, and into the items for the player's
 * career followed by the common items. RewardActivityDataBase parses the semicolon-separated prize
 * ids into PrizeData indexed from 1. Each state change goes through RewardStateChange(prize,
 * state), which re-sorts, recomputes the reminder through the parameterless overload and notifies
 * the panel. Open and Close toggle visibility and state, and Close also resets every prize to Not.
 */
using System.Collections.Generic;

/// <summary>
/// 领奖活动
/// 一达标，任何时候就可以领取，只能领取一次。
/// </summary>
public class PrizeData {
	protected int m_id;
	protected ActivityPrizeDef m_def;
	protected List<PropData> m_props;
	protected int m_prizeIndex;
	protected string m_conditionDes = string.Empty;
	protected string m_des = string.Empty;
	/// <summary>
	/// New prizes start as Not until a caller moves them to Can or Yet.
	/// </summary>
	protected ActivityPrizeState_Type m_state = ActivityPrizeState_Type.Not;

	public PrizeData(int id, int prizeIndex) {
		m_props = new List<PropData>();
		m_prizeIndex = prizeIndex;
		// With no definition for the id, id stays 0 and texts and props stay empty, while
		// condition and the params read as 0.
		m_def = ActivityPrizeDefManager.instance.GetDataByID(id);
		if (m_def != null) {
			m_id = m_def.m_id;

			// Entries are a language id optionally followed by a comma and a format mode. The
			// first entry fills conditionDes, each later entry overwrites des so the last one
			// wins, and empty entries are skipped.
			string[] strs = m_def.m_conditionDes.Split(new char[]{ ';' });
			for (int i = 0; i < strs.Length; ++i) {
				if (strs[i].Length > 0) {
					string[] strsInner = strs[i].Split(new char[]{ ',' });
					if (i == 0) {
						m_conditionDes = Helpers.Language(int.Parse(strsInner[0]));
						// With no mode the condition is formatted unchanged.
						if (strsInner.Length == 1)
							m_conditionDes = string.Format(m_conditionDes, m_def.m_condition);
						else if (strsInner.Length == 2) {
							// Mode 1 divides the condition by 10000 and mode 2 by 60, so 120 shows
							// as 2; mode 3 passes param1 then condition, and any other mode
							// formats the condition unchanged.
							switch (int.Parse(strsInner[1])) {
							case 1:
								m_conditionDes = string.Format(m_conditionDes, m_def.m_condition / 10000f);
								break;
							case 2:
								m_conditionDes = string.Format(m_conditionDes, m_def.m_condition / 60f);
								break;
							case 3:
								m_conditionDes = string.Format(m_conditionDes, m_def.m_param1, m_def.m_condition);
								break;
							default:
								m_conditionDes = string.Format(m_conditionDes, m_def.m_condition);
								break;
							}
						}
						// The literal two-character sequence /n in the localized text becomes a
						// real newline.
						m_conditionDes = m_conditionDes.Replace("/n", "\n");
					} else {
						m_des = Helpers.Language(int.Parse(strsInner[0]));
						if (strsInner.Length == 1)
							m_des = string.Format(m_des, m_def.m_condition);
						else if (strsInner.Length == 2) {
							switch (int.Parse(strsInner[1])) {
							case 1:
								m_des = string.Format(m_des, m_def.m_condition / 10000f);
								break;
							case 2:
								m_des = string.Format(m_des, m_def.m_condition / 60f);
								break;
							case 3:
								m_des = string.Format(m_des, m_def.m_param1, m_def.m_condition);
								break;
							default:
								m_des = string.Format(m_des, m_def.m_condition);
								break;
							}
						}
						m_des = m_des.Replace("/n", "\n");
					}
				}
			}

			// Only the current career's item list is read; the common award list is appended after
			// it.
			switch ((CommonEnum.Career_Type)Helpers.playerData.m_info.m_career) {
			case CommonEnum.Career_Type.Warrior:
				if (!string.IsNullOrEmpty(m_def.m_zhanShiAwardItems)) {
					foreach (string strAward in m_def.m_zhanShiAwardItems.Split(new char[]{ ';' })) {
						string[] props = strAward.Split(new char[]{ ',' });
						// Items are id,count,extra triples such as 1001,5,1, which adds item 1001
						// with count 5; entries without exactly three fields are skipped and the
						// third field is unused.
						if (props.Length == 3) {
							PropData propData = new PropData(int.Parse(props[0]), int.Parse(props[1]), false);
							m_props.Add(propData);
						}
					}
				}
				break;
			case CommonEnum.Career_Type.Master:
				if (!string.IsNullOrEmpty(m_def.m_faShiAwardItems)) {
					foreach (string strAward in m_def.m_faShiAwardItems.Split(new char[]{ ';' })) {
						string[] props = strAward.Split(new char[]{ ',' });
						if (props.Length == 3) {
							PropData propData = new PropData(int.Parse(props[0]), int.Parse(props[1]), false);
							m_props.Add(propData);
						}
					}
				}
				break;
			case CommonEnum.Career_Type.Taoist:
				if (!string.IsNullOrEmpty(m_def.m_daoShiAwardItems)) {
					foreach (string strAward in m_def.m_daoShiAwardItems.Split(new char[]{ ';' })) {
						string[] props = strAward.Split(new char[]{ ',' });
						if (props.Length == 3) {
							PropData propData = new PropData(int.Parse(props[0]), int.Parse(props[1]), false);
							m_props.Add(propData);
						}
					}
				}
				break;
			}

			if (!string.IsNullOrEmpty(m_def.m_awardItems)) {
				foreach (string strAward in m_def.m_awardItems.Split(new char[]{ ';' })) {
					string[] props = strAward.Split(new char[]{ ',' });
					if (props.Length == 3) {
						PropData propData = new PropData(int.Parse(props[0]), int.Parse(props[1]), false);
						m_props.Add(propData);
					}
				}
			}
		}
	}

	public int id { get { return m_id; } }
	public string conditionDes { get { return m_conditionDes; } set { m_conditionDes = value; } }
	public string des { get { return m_des; } set { m_des = value; } }
	/// <summary>
	/// These derived values read 0 when the definition was missing.
	/// </summary>
	public int condition { get { return m_def == null ? 0 : m_def.m_condition; } }
	public int param1 { get { return m_def == null ? 0 : m_def.m_param1; } }
	public int param2 { get { return m_def == null ? 0 : m_def.m_param2; } }
	public List<PropData> props { get { return m_props; } }

	public virtual ActivityPrizeState_Type prizeState { get { return m_state; } set { m_state = value; } }
	public int prizeIndex { get { return m_prizeIndex; } }

	/// <summary>
	/// Replaces all items with five empty placeholders with id 0 and count 0.
	/// </summary>
	public virtual void ResetProp() {
		m_props.Clear();
		for (int i = 0; i < 5; ++i) {
			PropData propData = new PropData(0, 0, false);
			m_props.Add(propData);
		}
	}
}

/// <summary>
/// 可领取的活动
/// </summary>
public class RewardActivityDataBase : ActivityDataBase {
	/// <summary>
	/// Display order; Sort may reorder it, so look prizes up by index with GetActivityPrizeData
	/// rather than by list position.
	/// </summary>
	protected List<PrizeData> m_prize;
	protected bool m_isShow = false;
	protected bool m_complete = false;

	protected RewardActivityDataBase(ActivityDef def) : base(def) {
		if (m_def != null) {
			// When the inherited time text is non-empty, it is filled from the definition's
			// six-part time string; any other part count leaves it unformatted.
			if (!string.IsNullOrEmpty(m_activityTime)) {
				// {0}年{1}月{2}日
				string[] strTimes = m_def.m_times.Split(new char[]{ ',', ';' });
				if (strTimes.Length == 6) {
					m_activityTime = string.Format(m_activityTime, strTimes[0], strTimes[1], strTimes[2], strTimes[3], strTimes[4], strTimes[5]);
				}
			}
			// The list is created only when a definition exists; with a null definition it stays
			// null.
			m_prize = new List<PrizeData>();
			if (!string.IsNullOrEmpty(m_def.m_reward)) {
				string[] prize = m_def.m_reward.Split(new char[]{ ';' });
				for (int i = 0; i < prize.Length; ++i) {
					// Indexes run from 1 in listed order, so "301;302" gives index 1 to prize 301
					// and index 2 to prize 302; a non-numeric id makes int.Parse throw.
					PrizeData prizeData = new PrizeData(int.Parse(prize[i]), i + 1);
					m_prize.Add(prizeData);
				}
			}
		}
	}

	public List<PrizeData> prize { get { return m_prize; } }
	/// <summary>
	/// Visible while opened and not hidden by a subclass, or at any time when m_alwaysShow is 1;
	/// &amp;&amp; binds before ||.
	/// </summary>
	public override bool isShow { get { return m_isShow || m_def != null && m_def.m_alwaysShow == 1; } }
	public bool complete { get { return m_complete; }}

	public override void WillOpen(int startTime, int endTime) {
		base.WillOpen(startTime, endTime);
		try {
			// Fills the start and end year, month and day from second offsets added to
			// Helpers.GMT; a format error is caught and logged, leaving the unformatted language
			// text.
			m_activityTime = Helpers.Language(m_def.m_time);
			if (!string.IsNullOrEmpty(m_activityTime)) {
				System.DateTime st = Helpers.GMT.AddSeconds(startTime);
				System.DateTime et = Helpers.GMT.AddSeconds(endTime);
				m_activityTime = string.Format(m_activityTime, st.Year, st.Month, st.Day, et.Year, et.Month, et.Day);
			}
		} catch (System.Exception e) {
			UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Activity, "活动时间格式配置出错：" + e);
		}
	}

	public override void Open() {
		// Only shows the activity and raises the open event; prize states and the reminder are
		// left as they are.
		m_isShow = true;
		m_state = ActivityState_Type.Open;
		UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardOpen, m_id);
	}

	public override void Close() {
		// Prizes are reset without per-prize events. After that the reminder is forced off, the
		// reminder, state-change and close events fire in that order, and isShow then depends on
		// the always-show flag alone.
		foreach (PrizeData prize in m_prize)
			prize.prizeState = ActivityPrizeState_Type.Not;

		Sort();

		m_reminder = false;
		UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardReminder, m_id);
		UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardStateChange, m_id);
		m_isShow = false;
		m_state = ActivityState_Type.Close;
		UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardClose, m_id);
	}

	/// <summary>
	/// 奖励领取状态改变
	/// </summary>
	public virtual void RewardStateChange(int prizeIndex, ActivityPrizeState_Type prizeState, bool isRefreshPanel = true) {
		// Looks up by prize index, not list position; an unknown index yields null and nothing
		// happens.
		PrizeData prize = GetActivityPrizeData(prizeIndex);

		RewardStateChange(prize, prizeState, isRefreshPanel);
	}

	/// <summary>
	/// 状态改变
	/// </summary>
	/// <param name="prize">需要改变的奖励</param>
	/// <param name="prizeState">新的状态</param>
	public virtual void RewardStateChange(PrizeData prize, ActivityPrizeState_Type prizeState, bool isRefreshPanel = true) {
		// A repeated state is only logged, so duplicate reports neither re-sort nor refire events.
		// Sort runs before the reminder and panel event so listeners see the new order.
		if ((prize != null) && (prize.prizeState != prizeState)) {
			prize.prizeState = prizeState;

			Sort();
			RewardStateChange();
			// Passing false updates state and reminder but leaves the panel refresh to the caller.
			if (isRefreshPanel)
				UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardStateChange, m_id);
		} else if (prize != null) {
			UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Activity, string.Format("ChangeState: prizeIndex={0} org={1} des={2}", prize.prizeIndex, prize.prizeState, prizeState));
		}
	}

	protected virtual void RewardStateChange() {
		bool reminder = false;
		// The reminder is on when any prize is Can and the activity is visible.
		for (int i = 0; i < m_prize.Count; ++i) {
			if (m_prize[i].prizeState == ActivityPrizeState_Type.Can) {
				reminder = true;
				break;
			}
		}
		reminder = isShow ? reminder : false;
		if (m_reminder != reminder) {
			m_reminder = reminder;
			UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardReminder, m_id);
		}
	}

	/// <summary>
	/// Linear search returning the first prize with that index, or null.
	/// </summary>
	public PrizeData GetActivityPrizeData(int prizeIndex) {
		for (int i = 0; i < m_prize.Count; ++i) {
			if (m_prize[i].prizeIndex == prizeIndex) {
				return m_prize[i];
			}
		}
		return null;
	}

	/// <summary>
	/// No ordering by default; RewardUsualActivityDataBase sorts with Comparison.
	/// </summary>
	public virtual void Sort() {
	}

	public virtual void Set(object o) {
	}

	/// <summary>
	/// Orders by the state enum's order first, then by index, so two prizes in the same state keep
	/// 1 before 3.
	/// </summary>
	public static int Comparison(PrizeData prize1, PrizeData prize2) {
		if (prize1.prizeState != prize2.prizeState) {
			return prize1.prizeState.CompareTo(prize2.prizeState);
		}
		return prize1.prizeIndex.CompareTo(prize2.prizeIndex);
	}
}
