/*
 * Shows one task reward with its icon, quality frame, count and name, and opens an item tooltip
 * when clicked.
 */
using UnityEngine;

public class TaskRewardItem : MonoBehaviour
{
	[SerializeField]
	private UISprite m_sprite;
	[SerializeField]
	private UISprite m_quality;
	[SerializeField]
	private UILabel m_number;
    [SerializeField]
    private UILabel m_itemName;

	private TaskAward m_data;

	#region 初始化
	public void Init(TaskAward data)
	{
		// A null award is ignored entirely: the row keeps its old data and visibility.
		if (data != null)
		{
		   Init(data, data.number);
		}
	}

	/// <summary>
	/// The count shown comes from the number argument, not from data.number, so callers can show a
	/// different amount.
	/// </summary>
	public void Init(TaskAward data,int number)
	{
		m_data = data;
		if (m_data != null)
		{
			m_sprite.spriteName = m_data.itemRes;
			m_quality.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_data.quality);
			m_number.text = number.ToString();
            m_itemName.text = m_data.itemName;
		}
		gameObject.SetActive(true);
	}
	#endregion

	#region 重置
	public void Reset()
	{
		gameObject.SetActive(false);
	}
	#endregion
	#region NGUI事件
	public void ButtonOnClick()
	{
		if (m_data != null)
		{
			// The tooltip gets a new Item built from the award's item id, not the award itself.
			Item item = new Item(m_data.itemId);
			SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, item, false);
		}
	}
	#endregion
}
