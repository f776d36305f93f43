using System.Collections.Generic;

/// <summary>
/// 摇锦囊
/// The lottery round (period, seal and draw times, stage) and this player's bets come from
/// gs2c_init_only_period, gs2c_refresh_client and gs2c_bet_return; the draws and the player's
/// results from gs2c_open_result and gs2c_get_result. The main-screen lottery button
/// (Lottery.m_data) follows the activity's opening and closing.
/// </summary>
public class LotteryActivityData : DailyActivityDataBase {
	/// <summary>
	/// Odds of the small bets and of the others, the same for every round.
	/// </summary>
	public static float m_odds0;
	public static float m_odds1;

	private long m_periods;
	private long m_orderPeriods;
	private long m_sealTime;
	private long m_openAwardTime;
	private int m_stage;
	private bool m_isBet;
	private bool m_isNeedNext;
	private bool m_canReceiveReward;
	private bool m_preset;
	private int m_presetGold;
	private List<LotteryRecordData> m_record = new List<LotteryRecordData>();
	private List<LotteryResultItemData> m_resultData = new List<LotteryResultItemData>();
	private List<LotteryTodayResultItemData> m_todayResult = new List<LotteryTodayResultItemData>();

	public LotteryActivityData(ActivityDef def) : base(def) {
	}

	/// <summary>
	/// The current round.
	/// </summary>
	public long periods { get { return m_periods; } set { m_periods = value; } }
	/// <summary>
	/// The round the bets in record belong to.
	/// </summary>
	public long orderPeriods { get { return m_orderPeriods; } set { m_orderPeriods = value; } }
	public long sealTime { get { return m_sealTime; } set { m_sealTime = value; } }
	public long openAwardTime { get { return m_openAwardTime; } set { m_openAwardTime = value; } }
	public int stage { get { return m_stage; } set { m_stage = value; } }
	public bool isBet { get { return m_isBet; } set { m_isBet = value; } }
	/// <summary>
	/// Set when a round is known; the panel asks for the next round once the draw time has passed.
	/// </summary>
	public bool isNeedNext { get { return m_isNeedNext; } set { m_isNeedNext = value; } }
	public bool canReceiveReward { get { return m_canReceiveReward; } set { m_canReceiveReward = value; } }
	/// <summary>
	/// Whether a tap on a bet fills in presetGold.
	/// </summary>
	public bool preset { get { return m_preset; } set { m_preset = value; } }
	public int presetGold { get { return m_presetGold; } set { m_presetGold = value; } }
	public List<LotteryRecordData> record { get { return m_record; } }
	public List<LotteryResultItemData> resultData { get { return m_resultData; } }
	public List<LotteryTodayResultItemData> todayResult { get { return m_todayResult; } }

	/// <summary>
	/// Number of bets in this round.
	/// </summary>
	public int count { get { return m_record.Count; } }

	/// <summary>
	/// Gold staked in this round.
	/// </summary>
	public int goldCount {
		get {
			int gold = 0;
			for (int i = 0; i < m_record.Count; ++i) {
				gold += m_record[i].gold;
			}
			return gold;
		}
	}

	public override void WillOpen(int startTime, int endTime) {
		Lottery.m_data = this;
		base.WillOpen(startTime, endTime);
		if (m_state != ActivityState_Type.Open) {
			UIEventManager.instance.OnEvent(UIEventEnum.LotteryWillOpen);
		}
	}

	public override void Open() {
		Lottery.m_data = this;
		base.Open();
		UIEventManager.instance.OnEvent(UIEventEnum.LotteryOpen);
	}

	public override void Close() {
		base.Close();
		Lottery.m_data = null;
		UIEventManager.instance.OnEvent(UIEventEnum.LotteryClose);
	}
}
