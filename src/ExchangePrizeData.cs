using System.Collections.Generic;

/// <summary>
/// 兑换奖励
/// A prize of the exchange activity: the items it takes (the prize definition's source items,
/// "id,num,bind;...") against the items it gives, exchangeable up to its total limit times.
/// current is the number of exchanges made (gs2c_activity_item_exchange_info).
/// </summary>
public class ExchangePrizeData : PrizeData {
	private List<ExchangePropData> m_exchange;
	private int m_current;

	public ExchangePrizeData(int id, int prizeIndex) : base(id, prizeIndex) {
		m_exchange = new List<ExchangePropData>();
		if (m_def != null && !string.IsNullOrEmpty(m_def.m_srcItems)) {
			foreach (string strItem in m_def.m_srcItems.Split(new char[]{ ';' })) {
				string[] item = strItem.Split(new char[]{ ',' });
				if (item.Length == 3) {
					m_exchange.Add(new ExchangePropData(int.Parse(item[0]), int.Parse(item[1]), int.Parse(item[2]) == 1));
				}
			}
		}
	}

	/// <summary>
	/// The items taken, each with the count needed (number) and the count owned (number0).
	/// </summary>
	public List<ExchangePropData> exchange { get { return m_exchange; } }

	/// <summary>
	/// How many times the prize can be exchanged.
	/// </summary>
	public int count { get { return m_def == null ? 0 : m_def.m_totalLimit; } }

	public int current { get { return m_current; } set { m_current = value; } }

	/// <summary>
	/// True when every item taken is owned in the needed count.
	/// </summary>
	public bool isCanGet {
		get {
			for (int i = 0; i < m_exchange.Count; ++i) {
				if (m_exchange[i].number0 < m_exchange[i].number) {
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Applies a change of the owned count of an item; true when this prize takes that item.
	/// </summary>
	public bool UpdateNumber(int itemId, int number) {
		bool isChange = false;
		for (int i = 0; i < m_exchange.Count; ++i) {
			if (m_exchange[i].id == itemId) {
				m_exchange[i].number0 += number;
				isChange = true;
			}
		}
		return isChange;
	}
}

/// <summary>
/// An item an exchange takes: number is the count needed, number0 the count the bag holds.
/// </summary>
public class ExchangePropData : PropData {
	private int m_number0;

	public ExchangePropData(int id, int number, bool binding) : base(id, number, binding) {
		if (Helpers.playerData != null) {
			m_number0 = Helpers.GetPileNumber(id);
		}
	}

	public int number0 { get { return m_number0; } set { m_number0 = value; } }
}
