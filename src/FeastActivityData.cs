/// <summary>
/// 盛宴
/// Exp and gold gained in the feast map (gs2c_enter_map_activity and the variant updates) and the
/// bought multiplier. GlobalVariableDef.m_feast_exp is "power,rate,bar;power,rate,bar": the exp
/// ratios, then the gold ratios, as the Feast view uses them. GlobalVariableDef.m_map_exp_gold is
/// "double,gold;double,gold;...": the multipliers on sale in order and their prices; without a
/// buy the multiplier is 1.
/// </summary>
public class FeastActivityData : DailyUsualActivityDataBase {
	/// <summary>
	/// One multiplier step; next is the one a buy moves to, null at the last.
	/// </summary>
	public class Spend {
		public int @double;
		public int gold;
		public Spend next;

		public Spend(int d, int g) {
			@double = d;
			gold = g;
		}
	}

	private int m_exp;
	private int m_gold;
	private float[] m_expRatio = new float[3];
	private float[] m_goldRatio = new float[3];
	private Spend m_first;
	private Spend m_currentSpend;

	public FeastActivityData(ActivityDef def) : base(def) {
		m_first = new Spend(1, 0);
		GlobalVariableDef global = Helpers.globalVariable;
		if (global != null) {
			if (!string.IsNullOrEmpty(global.m_feast_exp)) {
				string[] ratios = global.m_feast_exp.Split(new char[]{ ';' });
				if (ratios.Length > 0)
					ReadRatio(ratios[0], m_expRatio);
				if (ratios.Length > 1)
					ReadRatio(ratios[1], m_goldRatio);
			}
			if (!string.IsNullOrEmpty(global.m_map_exp_gold)) {
				Spend last = m_first;
				foreach (string strSpend in global.m_map_exp_gold.Split(new char[]{ ';' })) {
					string[] spend = strSpend.Split(new char[]{ ',' });
					if (spend.Length == 2) {
						last.next = new Spend(int.Parse(spend[0]), int.Parse(spend[1]));
						last = last.next;
					}
				}
			}
		}
		m_currentSpend = m_first;
	}

	private static void ReadRatio(string str, float[] ratio) {
		string[] values = str.Split(new char[]{ ',' });
		for (int i = 0; i < values.Length && i < ratio.Length; ++i) {
			ratio[i] = float.Parse(values[i]);
		}
	}

	public int exp { get { return m_exp; } set { m_exp = value; } }
	public int gold { get { return m_gold; } set { m_gold = value; } }
	public float[] expRatio { get { return m_expRatio; } }
	public float[] goldRatio { get { return m_goldRatio; } }
	public Spend currentSpend { get { return m_currentSpend; } set { m_currentSpend = value; } }

	/// <summary>
	/// Sets the multiplier the server reports; an unknown one reads as no buy.
	/// </summary>
	public void Set(int @double) {
		m_currentSpend = m_first;
		for (Spend spend = m_first; spend != null; spend = spend.next) {
			if (spend.@double == @double) {
				m_currentSpend = spend;
				break;
			}
		}
	}
}
