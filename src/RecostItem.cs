/*
 * One selectable item slot in the equipment recost list. SetData fills or blanks the icon, quality
 * frame, enhance level, level and bind marker. It toggles the equipped marker from _isEquip
 * separately, whether or not an item is given. Clicking raises the slot choice event and then the
 * item change event.
 */
using UnityEngine;

public class RecostItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_qua;
    [SerializeField]
    private UISprite m_equip;
    /// <summary>
    /// 修饰
    /// </summary>
    [SerializeField]
    private UISprite m_xiushi;
    /// <summary>
    /// 强化等级
    /// </summary>
    [SerializeField]
    private UILabel m_strangLevel;
    /// <summary>
    /// 道具等级
    /// </summary>
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_levelLabel;

    [SerializeField] private GameObject m_bind; 

    public Item m_item;
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = ItemCallBack;
    }
    /// <summary>
    /// 设置显示具体内容
    /// </summary>
    /// <param name="_item"></param>
    public void SetData(Item _item, bool _isEquip)
    {
        if (null == _item)
        {
            // With a null item, a later click still raises both events and passes null as the
            // item.
            m_item = _item;
            m_icon.spriteName = string.Empty;
            m_qua.spriteName = string.Empty;
            m_strangLevel.text = string.Empty;
            m_level.gameObject.SetActive(false);
            m_levelLabel.text = string.Empty;
            m_bind.SetActive(false);
        }
        else
        {
            m_item = _item;
            m_icon.spriteName = m_item.Icon;
            m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_item.Quality);
            // StrongLevel is a string parsed to int, and int.Parse throws on empty or non-numeric
            // text. "5" shows "+5", and "0" shows nothing.
            if (int.Parse(m_item.StrongLevel) > 0)
            {
                m_strangLevel.text = "+"+m_item.StrongLevel;
            }
            else
            {
                m_strangLevel.text = string.Empty;
            }
            m_level.gameObject.SetActive(true);
            m_levelLabel.text = m_item.EquipLevel.ToString();

            if (1 == m_item.Bind)
            {
                m_bind.SetActive(true);
            }
            else
            {
                m_bind.SetActive(false);
            }
        }

        // The equipped marker is set after both branches, so an empty slot still shows it when
        // _isEquip is true.
        if (_isEquip)
        {
            m_equip.gameObject.SetActive(true);
        }
        else
        {
            m_equip.gameObject.SetActive(false);
        }

    }
    private void ItemCallBack(GameObject sender)
    { 

        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipRecostChooseChange, this.gameObject);

        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipRecostItemChange, m_item);
    }
}
