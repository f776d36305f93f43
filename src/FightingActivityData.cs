/// <summary>
/// 战力达成活动
/// </summary>
public class FightingActivityData : RewardUsualActivityDataBase {
	public FightingActivityData(ActivityDef def) : base(def) {
		m_isShow = true;

		// At construction, prizes still Not whose condition is at or below the player's fighting
		// capacity become Can: a capacity of 5000 unlocks conditions 3000 and 5000 but not 8000.
		int level = Helpers.playerData.m_info.m_fightIngcapacity;
		for (int i = 0; i < m_prize.Count; ++i) {
			if ((m_prize[i].prizeState == ActivityPrizeState_Type.Not) && (m_prize[i].condition <= level)) {
				RewardStateChange(m_prize[i].prizeIndex, ActivityPrizeState_Type.Can);
			}
		}
	}

	protected override void RewardStateChange() {
		base.RewardStateChange();

		// The activity is complete only when every prize is Yet, and that hides it unless the
		// definition's always-show flag is set.
		m_complete = true;
		for (int i = 0; i < m_prize.Count; ++i) {
			if (m_prize[i].prizeState != ActivityPrizeState_Type.Yet) {
				m_complete = false;
				break;
			}
		}

		if (m_complete)
			m_isShow = false;
	}
}
