/// <summary>
/// 每日单笔充值
/// </summary>
public class DailyPaycheckActivityData : RewardUsualActivityDataBase {
	private int m_dailyPaycheckNum;

	/// <summary>
	/// Same setup as daily expend, except that tips stay off; dailyPaycheckNum is only stored and
	/// read from outside.
	/// </summary>
	public DailyPaycheckActivityData(ActivityDef def) : base (def) {
		m_isHaveCountdown = true;
		m_tips = false;
	}

	public int dailyPaycheckNum { get { return m_dailyPaycheckNum; } set { m_dailyPaycheckNum = value; } }
}
