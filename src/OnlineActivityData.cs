/// <summary>
/// 在线奖励
/// Each prize's condition is the online time in seconds it needs (ActivityManager.onlineTime).
/// A prize becomes claimable when that time is reached; the claimed ones come from the server's
/// online state bits. The main-screen online button follows OnlineStateChange.
/// </summary>
public class OnlineActivityData : RewardUsualActivityDataBase {
	// The online time the pending check waits for, 0 when none is pending.
	private int m_checkTime;

	public OnlineActivityData(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
	}

	/// <summary>
	/// The online reward is open as long as the player is on line.
	/// </summary>
	public void OpenTimeUpdate() {
		if (m_state != ActivityState_Type.Open) {
			Open();
		}
	}

	public override void Open() {
		base.Open();
		UIEventManager.instance.OnEvent(UIEventEnum.OnlineStateChange);
	}

	/// <summary>
	/// Makes every prize whose time is reached claimable and waits for the next one.
	/// </summary>
	public void UpdateOnlineTime() {
		int onlineTime = ActivityManager.instance.onlineTime;
		int next = 0;
		for (int i = 0; i < m_prize.Count; ++i) {
			if (m_prize[i].prizeState == ActivityPrizeState_Type.Not) {
				if (m_prize[i].condition <= onlineTime) {
					RewardStateChange(m_prize[i], ActivityPrizeState_Type.Can);
				} else if (next == 0 || m_prize[i].condition < next) {
					next = m_prize[i].condition;
				}
			}
		}
		if (next != 0 && next != m_checkTime) {
			m_checkTime = next;
			SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(CheckTimeUp, next - onlineTime, null);
		}
	}

	private void CheckTimeUp(object o) {
		m_checkTime = 0;
		UpdateOnlineTime();
	}

	/// <summary>
	/// A new day: every prize is to be earned again.
	/// </summary>
	public void ResetState() {
		for (int i = 0; i < m_prize.Count; ++i) {
			m_prize[i].prizeState = ActivityPrizeState_Type.Not;
		}
		Sort();
		RewardStateChange();
		UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardStateChange, m_id);
		UpdateOnlineTime();
	}

	protected override void RewardStateChange() {
		base.RewardStateChange();
		UIEventManager.instance.OnEvent(UIEventEnum.OnlineStateChange);
	}
}
