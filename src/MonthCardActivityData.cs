/// <summary>
/// 月卡
/// Holds both month cards: type 101 as the first card and type 102 as the second.
/// </summary>
public class MonthCardActivityData : PointCardActivityDataBase {
	public MonthCardActivityData(ActivityDef def) : base(def) {
		m_cardType = 101;
		m_cardType2 = 102;
	}
}
