/*
 * Shows one item slot for handing items in. Init fills the icon, quality frame, count, name and
 * lock mark from an Item, or blanks them all for a null Item, and always shows the slot. A click
 * opens the goods tooltip for the held item.
 */
using UnityEngine;

public class TurnInItem : MonoBehaviour
{
	[SerializeField]
	private UISprite m_sprite;
	[SerializeField]
	private UISprite m_quality;
    [SerializeField]
    private UILabel m_number;
    [SerializeField]
    private UILabel m_itemName;
	[SerializeField]
	private GameObject m_lock;

	private Item m_data;

	#region 初始化
	public void Init(Item data)
	{
		m_data = data;
        if (m_data != null)
        {
            m_sprite.spriteName = m_data.Icon;
			m_quality.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_data.Quality);
            m_number.text = m_data.number.ToString();
            m_itemName.text = m_data.Name;
			// The lock mark shows only when Bind equals 1.
			m_lock.SetActive(m_data.Bind == 1);
        }
		else
		{
			// A null item still shows the slot, with every field cleared so nothing from an
			// earlier item remains.
			m_sprite.spriteName = string.Empty;
			m_quality.spriteName = string.Empty;
			m_number.text = string.Empty;
			m_itemName.text = string.Empty;
			m_lock.SetActive(false);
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

    /// <summary>
    /// 当按下按键
    /// </summary>
    public void ButtonOnClick()
    {
        // Empty slots don't open a tooltip.
        if (m_data != null)
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_data, false);
        }
    }
    #endregion
}
