using System.Collections.Generic;

/// <summary>
/// 比武
/// Score, kills and rank come from gs2c_contest_field_info; name is the last player who killed
/// this one (gs2c_contest_killed_name), shown on the revive hint. Each item pays its rate per
/// score point, up to the limit of its position:
/// GlobalVariableDef.m_kungFu is "itemId,rate;itemId,rate;...",
/// GlobalVariableDef.m_contestAwardTopLimit is "limit,limit,..." by item position.
/// </summary>
public class KungFuActivityData : DailyActivityDataBase {
	private int m_score;
	private int m_killNumber;
	private int m_ranking;
	private string m_killerName = string.Empty;
	private Dictionary<int, int> m_rate;
	private List<int> m_limit;

	public KungFuActivityData(ActivityDef def) : base(def) {
		m_rate = new Dictionary<int, int>();
		m_limit = new List<int>();
		GlobalVariableDef global = Helpers.globalVariable;
		if (global != null) {
			if (!string.IsNullOrEmpty(global.m_kungFu)) {
				foreach (string strRate in global.m_kungFu.Split(new char[]{ ';' })) {
					string[] rate = strRate.Split(new char[]{ ',' });
					if (rate.Length == 2 && !m_rate.ContainsKey(int.Parse(rate[0]))) {
						m_rate.Add(int.Parse(rate[0]), int.Parse(rate[1]));
					}
				}
			}
			if (!string.IsNullOrEmpty(global.m_contestAwardTopLimit)) {
				foreach (string limit in global.m_contestAwardTopLimit.Split(new char[]{ ',', ';' })) {
					m_limit.Add(int.Parse(limit));
				}
			}
		}
	}

	public int score { get { return m_score; } set { m_score = value; } }
	public int killNumber { get { return m_killNumber; } set { m_killNumber = value; } }
	public int ranking { get { return m_ranking; } set { m_ranking = value; } }

	/// <summary>
	/// The killer's name; the activity's own name stays on ActivityDataBase.name.
	/// </summary>
	public new string name { get { return m_killerName; } set { m_killerName = value; } }

	/// <summary>
	/// Items per score point; 0 for an item with no rate.
	/// </summary>
	public int GetRate(int itemId) {
		return m_rate.ContainsKey(itemId) ? m_rate[itemId] : 0;
	}

	/// <summary>
	/// The most of the item at this position; 0 past the configured limits.
	/// </summary>
	public int GetLimit(int index) {
		return index < m_limit.Count ? m_limit[index] : 0;
	}
}
