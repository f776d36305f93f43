/// <summary>
/// 斩妖除魔
/// The count the server reports (gs2c_exp_coin_map type 1) is shown on the first item.
/// </summary>
public class ExorciseDemonsActivityData : DailyActivityDataBase {
	private int m_number;

	public ExorciseDemonsActivityData(ActivityDef def) : base(def) {
	}

	public int number { get { return m_number; } set { m_number = value; } }
}

/// <summary>
/// 英雄试炼
/// The count the server reports (gs2c_exp_coin_map type 2) is shown on the first item.
/// </summary>
public class BraveTrialsActivityData : DailyActivityDataBase {
	private int m_number;

	public BraveTrialsActivityData(ActivityDef def) : base(def) {
	}

	public int number { get { return m_number; } set { m_number = value; } }
}

/// <summary>
/// 门派宝藏
/// </summary>
public class FamTreasureActivityData : DailyActivityDataBase {
	public FamTreasureActivityData(ActivityDef def) : base(def) {
	}
}

/// <summary>
/// 幻境
/// </summary>
public class DreamlandActivityData : DailyActivityDataBase {
	public DreamlandActivityData(ActivityDef def) : base(def) {
	}
}

/// <summary>
/// 怪物攻城
/// </summary>
public class MonsterSiegeActivityData : DailyUsualActivityDataBase {
	public MonsterSiegeActivityData(ActivityDef def) : base(def) {
	}
}
