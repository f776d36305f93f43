/*
 * Properties panel that loads its resource and forwards a requested type to the Properties
 * component. A type set by ShowByType before loading finishes is kept in currentType and applied
 * by InitResourcesHandler.
 */
using UnityEngine;


public class UIProperties : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    readonly string panelname = "UIProperties";
    private Properties m_properties;
    int currentType = 0;

    void Start()
    {
        name = panelname;
        InitResource(panelname, InitResourcesHandler);
    }

    private void InitResourcesHandler(bool b)
    {
        if (b)
        {
            m_properties = transform.FindChild(string.Format("{0}(Clone)", panelname)).GetComponent<Properties>();
            // Zero means no type was requested, so nothing is applied.
            if (currentType != 0 && m_properties != null)
            {
                m_properties.SetTypeByOpen(currentType);
            }
        }
    }
	
    public override bool IsShield()
    {
        return false;
    }
    public override void Show()
    {

    }

    public override void Hide()
    {
        // Hiding only resets the Properties child through Recaver.
        if (m_properties != null)
            m_properties.Recaver();
    }

    public void ShowByType(int type)
    {
        currentType = type;
        if (m_properties != null)
        {
            m_properties.SetTypeByOpen(currentType);
        }
    }
}
