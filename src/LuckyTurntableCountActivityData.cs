/// <summary>
/// 幸运转盘消耗奖励
/// </summary>
public class LuckyTurntableCountActivityData : RewardUsualActivityDataBase {
	private int m_count;

	public LuckyTurntableCountActivityData(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
		m_tips = false;
	}

	public int count { get { return m_count; } set { m_count = value; } }

	/// <summary>
	/// Empty override keeps the prizes in configured index order instead of the base sort by state.
	/// </summary>
	public override void Sort() {
	}

	protected override void RewardStateChange() {
		base.RewardStateChange();
		UIEventManager.instance.OnEvent<int>(UIEventEnum.LuckyTurntableRewardRefresh, id);
	}

	/// <summary>
	/// Marks Can every prize still Not whose condition is at or below the new count, so a count of
	/// 30 unlocks conditions 10 and 30. Prizes never go back to Not here. The reminder and the
	/// refresh event are recomputed once, and only if something changed.
	/// </summary>
	public void SetExpend(int count) {
		m_count = count;
		bool change = false;
		for (int i = 0; i < m_prize.Count; ++i) {
			PrizeData prizeData = GetActivityPrizeData(i + 1);
			if (prizeData.prizeState == ActivityPrizeState_Type.Not && m_count >= prizeData.condition) {
				change = true;
				prizeData.prizeState = ActivityPrizeState_Type.Can;
			}
		}
		if (change)
			RewardStateChange();
	}
}
