/*
 * Holds the growth-fund offer. A VIP level, a price and a gold amount are read once from a global
 * config string of three comma- or semicolon-separated numbers, and the bought flag is set from
 * outside.
 */
using System;

/// <summary>
/// 成长基金
/// </summary>
public class GrowthFundActivityData : RewardUsualActivityDataBase {
	private int m_vipLevel;
	private int m_price;
	private int m_gold;
	private bool m_isBuy;

	public GrowthFundActivityData(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.GrowthFund;
	
		string[] fund = Helpers.globalVariable.m_vip_fund.Split(new char[]{ ',', ';' });
		// Any other field count leaves all three values at zero, and a single field that fails to
		// parse also stays zero.
		if (fund.Length == 3) {
			int.TryParse(fund[0], out m_vipLevel);
			int.TryParse(fund[1], out m_price);
			int.TryParse(fund[2], out m_gold);
		}
	}

	public int vipLevel { get { return m_vipLevel; } }
	public int price { get { return m_price; } }
	public int gold { get { return m_gold; } }
	public bool isBuy { get { return m_isBuy; } set { m_isBuy = value; } }
}
