/// <summary>
/// 折扣商城
/// Gives the discount shop its end time.
/// </summary>
public class DiscountMallActivityData : RewardUsualActivityDataBase {
	public DiscountMallActivityData(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
	}
}
