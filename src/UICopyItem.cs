/*
 * One reward cell: SetIcon shows an icon, a count and a quality frame and keeps the item id, and a
 * click opens the goods tips panel for that item.
 */
using UnityEngine;
using SingleInstance;
using UnityCommon.DebugTools;

public class UICopyItem : MonoBehaviour {
    [SerializeField]
    UISprite m_icon;
    [SerializeField]
    UILabel m_number;
    [SerializeField]
    UISprite m_qua;

    int m_itemId;

    public void SetIcon(string name,int number,int qua, int itemId)
    {
        m_icon.spriteName = name;
        m_number.text = number.ToString();
        m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(qua);
        m_itemId = itemId;
    }

    public void ButtonOnClick()
    {
        // An id of 0, which is also the value before SetIcon runs, opens nothing.
        if (m_itemId != 0)
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, new Item(m_itemId), false);
        } 
    }
}
