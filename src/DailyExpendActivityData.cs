/// <summary>
/// 每日消费
/// </summary>
public class DailyExpendActivityData : RewardUsualActivityDataBase {
	private int m_dailyExpendNum;

	/// <summary>
	/// Turns on the countdown and the tips; prizes come from the base parsing of the definition's
	/// reward list.
	/// </summary>
	public DailyExpendActivityData(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
		m_tips = true;
	}

	public int dailyExpendNum { get { return m_dailyExpendNum; } set { m_dailyExpendNum = value; } }
}
