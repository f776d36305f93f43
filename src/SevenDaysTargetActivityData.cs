/// <summary>
/// 七日目标
/// Gives the seven-day target screen its end time. The main-screen seven-day button
/// (SevenDaysTarget.m_data) follows the activity's opening and closing.
/// </summary>
public class SevenDaysTargetActivityData : RewardUsualActivityDataBase {
	public SevenDaysTargetActivityData(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
	}

	public override void Open() {
		SevenDaysTarget.m_data = this;
		base.Open();
		UIEventManager.instance.OnEvent(UIEventEnum.SevenDaysOpen);
	}

	public override void Close() {
		base.Close();
		SevenDaysTarget.m_data = null;
		UIEventManager.instance.OnEvent(UIEventEnum.SevenDaysClose);
	}
}
