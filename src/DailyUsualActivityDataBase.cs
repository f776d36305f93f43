/// <summary>
/// 普通每日活动
/// A daily activity shown on the usual daily panel (countdown and entry button, no item list).
/// </summary>
public class DailyUsualActivityDataBase : DailyActivityDataBase {
	public DailyUsualActivityDataBase(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.DailyUsual;
	}
}
