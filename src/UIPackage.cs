/*
 * Package panel that loads its resource and then shows the characterEquipPanel in the left-menu
 * mode stored in Helpers.instance.CURRENT_PACKAGELEFT. A mode requested before loading is kept in
 * that shared field and applied in InitResourcesOver. Clicking the clone root closes the panel.
 */
using UnityEngine;

public class UIPackage : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIPackage";

    private characterEquipPanel m_equipPanel;
    void Start()
    {
        name = Name;
        InitResource(Name ,InitResourcesOver);
    }

    public void ShowPackage(PackageLeftMenu menu)
    {
        if (m_equipPanel != null)
        {
            m_equipPanel.OnShow(menu);
            SetPackage();
        }
        else
        {
            Helpers.instance.CURRENT_PACKAGELEFT = menu;
        }
    }

    /// <summary>
    /// Reads the stored mode, not the menu passed to ShowPackage, so the panel moves to Vector3.one
    /// only when CURRENT_PACKAGELEFT already holds Menu_Chat.
    /// </summary>
    void SetPackage()
    {
        PackageLeftMenu menu = Helpers.instance.CURRENT_PACKAGELEFT;
        if (menu == PackageLeftMenu.Menu_Chat)
        {
            this.transform.localPosition = Vector3.one;
        }
            
    }

    private void InitResourcesOver(bool b)
    {
        if (b)
        {
            m_equipPanel = transform.FindChild(string.Format("{0}(Clone)/PackagePanel", Name)).GetComponent<characterEquipPanel>();
            m_equipPanel.OnShow(Helpers.instance.CURRENT_PACKAGELEFT);
            SetPackage();
            UIEventListener.Get(transform.FindChild(string.Format("{0}(Clone)", Name)).gameObject).onClick = CloseCallBack;
        }
    }

    private void CloseCallBack(GameObject sender)
    {
        m_equipPanel.OnHide();
        UIManager.instance.CloseUI<UIPackage>();
        // In turn-in mode, closing also broadcasts CloseTurnItemIn; every other mode just closes.
        switch (Helpers.instance.CURRENT_PACKAGELEFT)
        {
            case PackageLeftMenu.Menu_TurnItemIn:
                UITaskBroadcastEvent.instance.OnEvent(TaskBroadcast.CloseTurnItemIn);
                break;

        }
    }
}
