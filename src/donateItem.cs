/*
 * One clickable cell in the donation grid, which shows an item's icon, quality frame,
 * strengthening level and equip level. Clicking a cell that holds an item raises
 * Guild_House_Donate_Item with the cell itself, and the donate panel uses it to select that item.
 */
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

public class donateItem : MonoBehaviour {

    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_qua;
    [SerializeField]
    private UILabel m_strangLevel;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_levelLabel;
    
    public Item m_item;  
    
   
    
    private void Start()
    {
        // Assignment rather than += replaces any click handler already on this object, so each
        // cell has exactly this one handler.
        UIEventListener.Get(this.gameObject).onClick = this.ItemCallBack;
    }

    public void SetData(Item _item)
    {
        // A null item blanks the cell and hides the level object, turning it into an empty grid
        // slot.
        if (_item == null)
        {
            m_item = _item;
            m_icon.spriteName = string.Empty;
            m_qua.spriteName = string.Empty;
            m_strangLevel.text = string.Empty;
            m_level.gameObject.SetActive(false);
            m_levelLabel.text = string.Empty;
        }
        else
        {
            m_item = _item;
            m_icon.spriteName = m_item.Icon;
            m_qua.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(m_item.Quality);
            // StrongLevel is a string and is parsed on each call, so it must hold an integer. A
            // value of 0 shows no "+" text.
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
        }
    }
 
    private void ItemCallBack(GameObject sender)
    {  
        // Clicks on empty cells raise no event, so the panel's selection is left unchanged.
        if (m_item != null)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<donateItem>(UIEventEnum.Guild_House_Donate_Item, this);
        } 
    }
}
