/// <summary>
/// 七日目标
/// Gives the seven-day target screen its end time.
/// </summary>
public class SevenDaysTargetActivityData : RewardUsualActivityDataBase {
	public SevenDaysTargetActivityData(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
	}
}
