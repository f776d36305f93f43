/// <summary>
/// 幸运转盘奖励
/// </summary>
public class LuckyTurntableActivityData : RewardUsualActivityDataBase {
	private int m_expend;

	public LuckyTurntableActivityData(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
		m_tips = false;
	}

   
    /// <summary>
    /// Computed on each read with Helpers.GetPileNumber for the configured raffle ticket id, and
    /// never stored.
    /// </summary>
    public int surplus { get { return Helpers.GetPileNumber(Helpers.globalVariable.m_raffle_ticket); }	}
	public int expend { get { return m_expend; } set { m_expend = value; } }

	/// <summary>
	/// Listeners get this instance after the base has updated visibility, state and the open event.
	/// </summary>
	public override void Open() {
		base.Open();
		UIEventManager.instance.OnEvent<LuckyTurntableActivityData>(UIEventEnum.LuckyTurntableOpen, this);
	}

	/// <summary>
	/// Fires after the base has reset prizes, cleared the reminder and hidden the activity.
	/// </summary>
	public override void Close() {
		base.Close();
		UIEventManager.instance.OnEvent<LuckyTurntableActivityData>(UIEventEnum.LuckyTurntableClose, this);
	}
}
