/// <summary>
/// 兑换码
/// The code is typed on the panel and sent as a free code (type 0).
/// </summary>
public class CDKeyActivityData : RewardUsualActivityDataBase {
	public CDKeyActivityData(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.CDKey;
	}
}

/// <summary>
/// 充值兑换码
/// Same panel; the code is sent as a paid code (type 1).
/// </summary>
public class CDKeyPayActivityData : CDKeyActivityData {
	public CDKeyPayActivityData(ActivityDef def) : base(def) {
	}
}
