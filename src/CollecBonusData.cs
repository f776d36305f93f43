/// <summary>
/// 藏经阁
/// One level of a guild collection hall entry (League_cjgDef), known by its id.
/// </summary>
public class CollecBonusData {
	private int m_id;

	public CollecBonusData(int id) {
		m_id = id;
	}

	public int id { get { return m_id; } }
}
