/*
 * Displays one equipment item slot and reports clicks on it. SetData fills the icon, quality
 * frame, enhancement level, equip level and bind marker from an Item, or blanks them when the item
 * is null. In both cases it sets the equipped marker. A click posts the stored item and then this
 * slot's GameObject through UIEventManager.
 */
using UnityEngine;
using SingleInstance;

public class BaptizeItem : MonoBehaviour
{
    #region PROPERTY
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_qua;
    [SerializeField]
    private UISprite m_equip;
    [SerializeField]
    private UISprite m_xiushi;
    [SerializeField]
    private UILabel m_strangLevel;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_levelLabel;
    [SerializeField]
    private GameObject m_bind;

    /// <summary>
    /// Set by SetData, including to null; it is the value sent on click, so an empty slot sends
    /// null.
    /// </summary>
    public Item m_item;
    #endregion

    #region SYSTEM_FUNCTION
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = this.ItemCallBack;
    }
    #endregion

    #region SYSTEM_METHOD
    public void SetData(Item _item, bool _isEquip)
    {
        if (_item == null)
        {
            m_item = _item;
            m_icon.spriteName = string.Empty;
            m_qua.spriteName = string.Empty;
            m_strangLevel.text = string.Empty;
            // An empty slot hides the level object instead of showing a blank level.
            m_level.gameObject.SetActive(false);
            m_levelLabel.text = string.Empty;
            m_bind.SetActive(false);
        }
        else
        {
            m_item = _item;
            m_icon.spriteName = m_item.Icon;
            m_qua.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(m_item.Quality);
            // StrongLevel is a string parsed as an integer; "3" shows "+3" while "0" shows
            // nothing.
            if (int.Parse(m_item.StrongLevel) > 0)
            {
                m_strangLevel.text = "+" + m_item.StrongLevel;
            }
            else
            {
                m_strangLevel.text = string.Empty;
            }
            m_level.gameObject.SetActive(true);
            m_levelLabel.text = m_item.EquipLevel.ToString();
            // Only a Bind value of exactly 1 shows the bind marker; any other value hides it.
            if (m_item.Bind == 1)
            {
                m_bind.SetActive(true);
            }
            else
            {
                m_bind.SetActive(false);
            }
        }
        if (_isEquip)
        {
            m_equip.gameObject.SetActive(true);
        }
        else
        {
            m_equip.gameObject.SetActive(false);
        }
    }
    #endregion

    #region NGUI_CALLBACK
    void ItemCallBack(GameObject sender)
    {
        SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.EquipBaptizeItemChange, m_item);
        SingleInstance<UIEventManager>.instance.OnEvent<GameObject>(UIEventEnum.EquipBaptizeChooseChange, this.gameObject);
    }
    #endregion
}
