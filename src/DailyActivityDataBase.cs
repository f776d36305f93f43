using System.Collections.Generic;

/// <summary>
/// 每日活动
/// A timed map activity of the daily list. The server opens it with its start and end times
/// (gs2c_active_info) and closes it; before the start it is announced on the main screen
/// (ActivityManager.notice) and opens by itself when the start time comes. Its items are the
/// awards of the prizes listed in the definition's reward ids, the same ids the reward
/// activities use; their counts follow the awards the server reports from the activity map.
/// </summary>
public class DailyActivityDataBase : ActivityDataBase {
	protected int m_startTime;
	protected int m_endTime;
	protected List<PropData> m_props;

	public DailyActivityDataBase(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.DailyNormal;
		m_isHaveCountdown = true;
		m_props = new List<PropData>();
		if (m_def != null && !string.IsNullOrEmpty(m_def.m_reward)) {
			string[] prize = m_def.m_reward.Split(new char[]{ ';' });
			for (int i = 0; i < prize.Length; ++i) {
				PrizeData prizeData = new PrizeData(int.Parse(prize[i]), i + 1);
				m_props.AddRange(prizeData.props);
			}
		}
	}

	public int startTime { get { return m_startTime; } }
	public int endTime { get { return m_endTime; } }
	public List<PropData> props { get { return m_props; } }

	/// <summary>
	/// Daily activities stay in the list while closed; the panels show them as not open.
	/// </summary>
	public override bool isShow { get { return true; } }

	/// <summary>
	/// Opens at once when the start time has come, otherwise announces the activity and waits for
	/// the start time.
	/// </summary>
	public override void WillOpen(int startTime, int endTime) {
		base.WillOpen(startTime, endTime);
		m_startTime = startTime;
		m_endTime = endTime;

		int wait = m_startTime - (int)Helpers.serverTime;
		if (wait > 0) {
			ActivityManager.instance.notice[type] = this;
			UIEventManager.instance.OnEvent<Activity_Type>(UIEventEnum.ActivityWillOpenNotice, type);
			SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(StartTimeUp, wait, null);
		} else {
			Open();
		}
	}

	private void StartTimeUp(object o) {
		// A close or a later WillOpen may have come in the meantime.
		if (m_state == ActivityState_Type.Close && m_startTime <= (int)Helpers.serverTime && (int)Helpers.serverTime < m_endTime) {
			Open();
		}
	}

	public override void Open() {
		base.Open();
		m_state = ActivityState_Type.Open;
		ActivityManager.instance.notice[type] = this;
		UIEventManager.instance.OnEvent<Activity_Type>(UIEventEnum.ActivityOpenNotice, type);
		UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityDailyOpen, m_id);
		SetReminder(true);
	}

	public override void Close() {
		base.Close();
		m_state = ActivityState_Type.Close;
		ActivityManager.instance.notice[type] = null;
		UIEventManager.instance.OnEvent<Activity_Type>(UIEventEnum.ActivityCloseNotice, type);
		UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityDailyClose, m_id);
		SetReminder(false);
	}

	/// <summary>
	/// Sets the count of an award item; an item not in the list is added.
	/// </summary>
	public void UpdateAwardNumber(int itemId, int number) {
		for (int i = 0; i < m_props.Count; ++i) {
			if (m_props[i].id == itemId) {
				m_props[i].UpdateNumber(number);
				return;
			}
		}
		m_props.Add(new PropData(itemId, number, false));
	}

	private void SetReminder(bool reminder) {
		if (m_reminder != reminder) {
			m_reminder = reminder;
			UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityDailyReminder, m_id);
		}
	}
}
