/// <summary>
/// 幸运转盘排名奖励
/// </summary>
public class LuckyTurntableRankingActivityData : RewardUsualActivityDataBase {
	private int m_ranking;

	public LuckyTurntableRankingActivityData(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
		m_tips = false;
	}

	public int ranking { get { return m_ranking; } set { m_ranking = value; } }

	/// <summary>
	/// Keeps the configured order, with no sort by state.
	/// </summary>
	public override void Sort() {
	}

	protected override void RewardStateChange() {
		base.RewardStateChange();
		UIEventManager.instance.OnEvent<int>(UIEventEnum.LuckyTurntableRewardRefresh, id);
	}

	/// <summary>
	/// Each prize covers the inclusive rank range from param1 to condition, so rank 4 makes a 4 to
	/// 10 prize Can and a 1 to 3 prize Not. States are overwritten in both directions, so a Yet
	/// prize is also reset to Can or Not.
	/// </summary>
	public void SetRanking(int ranking) {
		m_ranking = ranking;
		bool change = false;
		for (int i = 0; i < m_prize.Count; ++i) {
			PrizeData prizeData = GetActivityPrizeData(i + 1);
			ActivityPrizeState_Type prizeState = (m_ranking >= prizeData.param1 && m_ranking <= prizeData.condition) ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not; 
			if (prizeData.prizeState != prizeState) {
			    prizeData.prizeState = prizeState;  
				change = true;
			}
		}
		// The refresh event fires only when at least one state changed.
		if (change)
			RewardStateChange();
	}
}
