/// <summary>
/// 天降宝箱
/// Shown with its time and countdown only; the chests are in the world.
/// </summary>
public class HeavenChestActivityData : RewardUsualActivityDataBase {
	public HeavenChestActivityData(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.HeavenChest;
		m_isHaveCountdown = true;
	}
}
