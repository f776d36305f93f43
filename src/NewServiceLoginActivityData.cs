/*
 * Tracks a new-server login activity. The login count is set from outside, and the gold amount for
 * each entry comes from a global config list, keyed from 1 in listed order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 新服登录奖励
/// </summary>
public class NewServiceLoginActivityData : RewardUsualActivityDataBase {
	private int m_loginNum;
	private Dictionary<int, int> m_gold;

	public NewServiceLoginActivityData(ActivityDef def) : base(def) {
		m_isHaveCountdown = true;
		m_panelType = ActivityPanel_Type.NewServiceLogin;
		m_gold = new Dictionary<int, int>();
		if (!string.IsNullOrEmpty(Helpers.globalVariable.m_repairLogin)) {
			string[] strs = Helpers.globalVariable.m_repairLogin.Split(new char[] { ',', ';' });
			for (int i = 0; i < strs.Length; ++i) {
				// Entry i is stored under key i+1, so "10;20" gives 1 mapped to 10 and 2 mapped to
				// 20; a non-numeric entry makes int.Parse throw.
				m_gold.Add(i + 1, int.Parse(strs[i]));
			}
		}
	}

	public int loginNum { get { return m_loginNum; } set { m_loginNum = value; } }

	/// <summary>
	/// Returns 0 for any key not loaded, such as 0 or a key past the last entry.
	/// </summary>
	public int GetGold(int index) {
		return !m_gold.ContainsKey(index) ? 0 : m_gold[index];
	}
}
