/*
 * Holds the lucky turntable's own state: the wheel items, free spins left and the single and
 * ten-spin costs, plus item ids, count and ranking set from outside. SetInfo fills these from a
 * network info message. The reminder is on only while the activity is open and free spins remain,
 * and Open, Close and free-spin updates recompute it.
 */
using System.Collections.Generic;

/// <summary>
/// 幸运转盘活动
/// </summary>
public class TurntableActivityData : RewardActivityDataBase {
	private int m_startTime;
	private int m_endTime;
	/// <summary>
	/// Wheel items, kept apart from the base prize list, which comes from the definition's reward
	/// field.
	/// </summary>
	private List<PropData> m_props;
	private int m_freeTime;
	private int m_onceSpend;
	private int m_tenTimeSpend;

	private IList<ProtoNetWorkMessage.lucky_turntable_item> m_itemIds;
	private int m_count;
	private int m_ranking;

	public TurntableActivityData(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.Turntable;
		m_props = new List<PropData>();
		m_isHaveCountdown = true;
	}

	public int startTime { get { return m_startTime; } set { m_startTime = value; } }
	public int endTime { get { return m_endTime; } set { m_endTime = value; } }
	public string details {
		get {
			return Helpers.Language(m_def.m_details);
		}
	}
	public List<PropData> props { get { return m_props; } }
	public int freeTime { get { return m_freeTime; } }
	public int onceSpend { get { return m_onceSpend; } }
	public int tenTimeSpend { get { return m_tenTimeSpend; } }
	public IList<ProtoNetWorkMessage.lucky_turntable_item> itemIds { get { return m_itemIds; } set { m_itemIds = value; } }
	public int count { get { return m_count; } set { m_count = value; } }
	public int ranking { get { return m_ranking; } set { m_ranking = value; } }

	public void ClearPrize() {
		m_props.Clear();
	}

	public void AddPrize(int id, int number) {
		m_props.Add(new PropData(id, number, false));
	}

	/// <summary>
	/// Stores the times after the base handling, then opens at once; unlike the usual reward base,
	/// nothing is sorted.
	/// </summary>
	public override void WillOpen(int startTime, int endTime) {
		base.WillOpen(startTime, endTime);

		m_startTime = startTime;
		m_endTime = endTime;

		Open();
	}

	public override void Open() {
		base.Open();
		Reminder();
	}

	public override void Close() {
		base.Close();
		// The base has already cleared the reminder, and with the state now Close the
		// recomputation leaves it off without another event.
		Reminder();
	}

	public void SetInfo(ProtoNetWorkMessage.gs2c_lucky_turntable_info msg) {
		// The wheel item list is always replaced from the message.
		m_props.Clear();
		for (int i = 0; i < msg.turntable_items.Count; ++i) {
			var item = msg.turntable_items[i];
			PropData prop = new PropData(item.item_data_id, item.cnt, false);
			m_props.Add(prop);
		}

		// A value of -1 in any of these fields means no change, so the stored value is kept; only
		// the free count touches the reminder.
		if (msg.left_free_cnt != -1) {
			m_freeTime =  msg.left_free_cnt;
			Reminder();
		}
		if (msg.cost_one_time != -1)
			m_onceSpend = msg.cost_one_time;
		if (msg.cost_ten_time != -1)
			m_tenTimeSpend = msg.cost_ten_time;
	}

	private void Reminder() {
		// Uses the inherited activity state, which Open sets to Open and Close sets to Close.
		bool reminder = state == ActivityState_Type.Open && m_freeTime > 0;
		if (reminder != m_reminder) {
			m_reminder = reminder;
			UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardReminder, m_id);
		}
	}
}
