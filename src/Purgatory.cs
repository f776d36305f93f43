/*
 * Displays the endless tower's kill targets and reward items from the CurrentPurgatoryData
 * singleton. Open reads the singleton and fills every monster row and item slot. After that, the
 * PurgatoryProgressUpdate event carries a monster index and refreshes only that monster's count
 * label and colour.
 */
using UnityEngine;
using LitJson;
using ProtoNetWorkMessage;

/// <summary>
/// 无尽炼狱.
/// </summary>
public class Purgatory : TargetBase
{
	public override void OnStart ()
	{
		base.OnStart ();
		SingleInstance<UIEventManager>.instance.AddEvent<int> (UIEventEnum.PurgatoryProgressUpdate, PurgatoryProgressUpdate);
	}

	void OnDestroy ()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent<int> (UIEventEnum.PurgatoryProgressUpdate, PurgatoryProgressUpdate);
	}

	/// <summary>
	/// 打开.
	/// </summary>
	public override void Open ()
	{
		base.Open ();
		// The data is read again on each open, so the rows reflect the singleton's state at that
		// moment.
		m_data = SingleInstance<CurrentPurgatoryData>.instance;
		if (m_data != null) {
			// 更新怪物目标.
			if (m_monsterName.Length == m_monsterNumber.Length) {
				// Rows are paired with monsters by index: keys with no row are ignored, and rows
				// whose index has no key are hidden.
				for (int i = 0; i < m_monsterName.Length; i++) {
					if (m_data.monster.ContainsKey (i)) {
						// 名字.
						m_monsterName [i].text = string.Format (Helpers.Language (400019), m_data.monster [i].name);
						// 数量.
						m_monsterNumber [i].transform.localPosition = m_monsterName [i].transform.localPosition + m_monsterName [i].localSize.x * Vector3.right;
						m_monsterNumber [i].text = string.Format (Helpers.Language (70127), m_data.monster [i].currentNumber, m_data.monster [i].targetNumber);
						// A count below its target uses m_unComplete, as with 3 of 5; reaching or
						// passing the target uses m_complete.
						m_monsterNumber [i].color = m_data.monster [i].currentNumber < m_data.monster [i].targetNumber ? m_unComplete : m_complete;
						// 活性.
						m_monsterName [i].gameObject.SetActive (true);
						m_monsterNumber [i].gameObject.SetActive (true);
					} else {
						m_monsterName [i].gameObject.SetActive (false);
						m_monsterNumber [i].gameObject.SetActive (false);
					}
				}
			}
			// 更新道具.
			for (int i = 0; i < m_prop.Length; i++) {
				// Slots beyond the item count are reset.
				if (i < m_data.prop.Count) {
					m_prop [i].Set (m_data.prop [i]);
				} else {
					m_prop [i].Reset ();
				}
			}
			// 整理道具.
			m_grid.Reposition ();
		}
	}

	/// <summary>
	/// 怪物击杀进度更新.
	/// </summary>
	/// <param name="index">Index.</param>
	void PurgatoryProgressUpdate (int index)
	{
		// Only the count text and colour change; names and positions set in Open are kept.
		if (m_data != null && m_monsterName.Length == m_monsterNumber.Length && m_data.monster.ContainsKey (index)) {
			m_monsterNumber [index].text = string.Format (Helpers.Language (70127), m_data.monster [index].currentNumber, m_data.monster [index].targetNumber);
			m_monsterNumber [index].color = m_data.monster [index].currentNumber < m_data.monster [index].targetNumber ? m_unComplete : m_complete;
		}
	}

	// 标签 - 怪物名字.
	[SerializeField] UILabel[] m_monsterName;
	// 标签 - 怪物数字.
	[SerializeField] UILabel[] m_monsterNumber;
	// UIGrid.
	[SerializeField] UIGrid m_grid;
	// 普通道具.
	[SerializeField] Prop[] m_prop;
	// 未达成.
	[SerializeField] Color m_unComplete;
	// 达成.
	[SerializeField] Color m_complete;

	// 当前炼狱数据.
	CurrentPurgatoryData m_data;
}
