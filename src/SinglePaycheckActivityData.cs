/// <summary>
/// 单笔充值
/// </summary>
public class SinglePaycheckActivityData : RewardUsualActivityDataBase {
	public SinglePaycheckActivityData(ActivityDef def) : base (def) {
		m_isHaveCountdown = true;
	}

	/// <summary>
	/// Always refreshes the panel, ignoring isRefreshPanel; after a Yet claim it asks
	/// ActivityManager to set the same prize back to Not.
	/// </summary>
	public override void RewardStateChange(int prizeIndex, ActivityPrizeState_Type prizeState, bool isRefreshPanel = true) {
		base.RewardStateChange(prizeIndex, prizeState, true);
		if (prizeState == ActivityPrizeState_Type.Yet)
			ActivityManager.instance.ChangeState(id, prizeIndex, ActivityPrizeState_Type.Not);
	}
}
