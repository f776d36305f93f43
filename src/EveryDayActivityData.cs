/// <summary>
/// 每日礼包
/// Daily gift packs bought or claimed one by one; their claimed state comes from the server's
/// state bits (ActivityManager.EveryDataPrizeState).
/// </summary>
public class EveryDayActivityData : RewardUsualActivityDataBase {
	public EveryDayActivityData(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.EveryDay;
		m_isHaveCountdown = true;
	}
}
