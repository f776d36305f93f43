/*
 * Closes the UICopy panel through the UIManager singleton when Close is called, using the Nomal
 * show style.
 */
using UnityEngine;
using SingleInstance;
using GameSpace;

public class UICopyControl : MonoBehaviour
{
    private UICopyItemList m_list;
    private UICopyInfo m_info;
    private UICopyButtonList m_buttons;

    private UIButton m_enterButton;
    private UIButton m_buyButton;

    public void Close()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICopy>(PanelShowStyle.Nomal);

    }

    public void Buy()
    {

    }

    public void Enter()
    {

    }

}
