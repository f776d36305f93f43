/*
 * Reward activity data with the countdown flag set. Its RewardStateChange adds nothing to the
 * base.
 */
using UnityEngine;

public class RechargeRankingPrizeData : RewardUsualActivityDataBase {

	public RechargeRankingPrizeData(ActivityDef def) : base(def)
    {
        m_isHaveCountdown = true;
    }

    protected override void RewardStateChange()
    {
        base.RewardStateChange();
    }
}
