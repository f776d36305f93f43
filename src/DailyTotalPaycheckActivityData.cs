/// <summary>
/// 每日累计充值
/// </summary>
public class DailyTotalPaycheckActivityData : RewardUsualActivityDataBase {
	private int m_totalPaycheckNum;

	/// <summary>
	/// Countdown and tips are both on; totalPaycheckNum is only stored here and is never checked
	/// against prize conditions.
	/// </summary>
	public DailyTotalPaycheckActivityData(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
		m_tips = true;
	}

	public int totalPaycheckNum { get { return m_totalPaycheckNum; } set { m_totalPaycheckNum = value; } }
}
