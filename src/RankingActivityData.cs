/// <summary>
/// 排行日活动
/// </summary>
public class RankingActivityDataBase : RewardUsualActivityDataBase {
	/// <summary>
	/// Set and read from outside; nothing in this class reacts to it.
	/// </summary>
	private bool m_update;

	public RankingActivityDataBase(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
		m_panelType = ActivityPanel_Type.Ranking;
	}

	public bool update { get { return m_update; } set { m_update = value;  } }

	/// <summary>
	/// Empty override keeps ranking prizes in configured index order instead of sorting them by
	/// state.
	/// </summary>
	public override void Sort() {
	}
}

/// <summary>
/// 战力排行日活动
/// </summary>
public class FightingRankingActivityData : RankingActivityDataBase {
	/// <summary>
	/// The fighting, level, faction and wing variants add nothing of their own; all share the
	/// ranking panel, the countdown and the unsorted prize list.
	/// </summary>
	public FightingRankingActivityData(ActivityDef def) : base(def) {
	}
}

/// <summary>
/// 等级排行日活动
/// </summary>
public class LevelRankingActivityData : RankingActivityDataBase {
	public LevelRankingActivityData(ActivityDef def) : base(def) {
	}
}

/// <summary>
/// 帮派排行日活动
/// </summary>
public class FactionRankingActivityData : RankingActivityDataBase {
	public FactionRankingActivityData(ActivityDef def) : base(def) {
	}
}

/// <summary>
/// 羽翼排行日活动
/// </summary>
public class WingRankingActivityData : RankingActivityDataBase {
	public WingRankingActivityData(ActivityDef def) : base(def) {
	}
}
