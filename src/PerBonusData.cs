/// <summary>
/// 个人加成
/// One level of a guild personal bonus (League_skillDef): what it gives now and what the upgrade
/// to the next level (n_Id, 0 at the top) costs. The cost item is "itemId,count".
/// </summary>
public class PerBonusData {
	private int m_id;
	private int m_level;
	private string m_name = string.Empty;
	private string m_iconName = string.Empty;
	private string m_des = string.Empty;
	private int m_attr;
	private int m_attr1;
	private int m_devoteCost;
	private int m_coinCost;
	private int m_itemId;
	private int m_itemCost;
	private int m_buildingLv;
	private int m_playerLv;
	private int m_nId;

	public PerBonusData(int id) {
		m_id = id;
		League_skillDef def = SingleInstance.SingleInstance<League_skillDefManager>.instance.GetDataByID(id);
		if (def != null) {
			m_level = def.m_level;
			m_name = SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(def.m_type);
			m_attr = def.m_value;
			m_attr1 = def.m_value_rate;
			m_devoteCost = def.m_devote_cost;
			m_coinCost = def.m_coin_cost;
			m_buildingLv = def.m_building_lv;
			m_playerLv = def.m_player_lv;
			m_nId = def.m_next_id;
			if (!string.IsNullOrEmpty(def.m_item_cost)) {
				string[] item = def.m_item_cost.Split(new char[]{ ',' });
				if (item.Length > 1) {
					int.TryParse(item[0], out m_itemId);
					int.TryParse(item[1], out m_itemCost);
				}
			}
		}
	}

	public int id { get { return m_id; } }
	public int level { get { return m_level; } }
	/// <summary>
	/// The attribute the bonus raises.
	/// </summary>
	public string name { get { return m_name; } }
	public string iconName { get { return m_iconName; } }
	public string des { get { return m_des; } }
	/// <summary>
	/// Flat amount added.
	/// </summary>
	public int attr { get { return m_attr; } }
	/// <summary>
	/// Rate added, in ten-thousandths.
	/// </summary>
	public int attr1 { get { return m_attr1; } }
	public int devoteCost { get { return m_devoteCost; } }
	public int coinCost { get { return m_coinCost; } }
	public int itemId { get { return m_itemId; } }
	public int itemCost { get { return m_itemCost; } }
	public int buildingLv { get { return m_buildingLv; } }
	public int playerLv { get { return m_playerLv; } }
	public int n_Id { get { return m_nId; } }
}
