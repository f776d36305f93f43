/// <summary>
/// 登录反馈
/// </summary>
public class LoginGiftActivityData : RewardUsualActivityDataBase {
	private int m_loginNum;

	public LoginGiftActivityData(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.RewardUsual;
		m_isHaveCountdown = true;
	}

	public int loginNum { get { return m_loginNum; } set { m_loginNum = value; } }

	/// <summary>
	/// Raises the login-gift event on every reminder recomputation, whether or not the reminder
	/// flag flipped.
	/// </summary>
	protected override void RewardStateChange() {
		base.RewardStateChange();
		UIEventManager.instance.OnEvent(UIEventEnum.LoginGiftStateChange);
	}
}
