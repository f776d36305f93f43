/// <summary>
/// 年卡
/// </summary>
public class YearCardActivityData : PointCardActivityDataBase {
	public YearCardActivityData(ActivityDef def) : base(def) {
		// Type 103 counts as bought in SetInfo whatever the days left.
		m_cardType = 103;
	}
}
