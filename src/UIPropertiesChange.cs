/*
 * Panel wrapper for the attribute change display. ShowProperties forwards data to ChangeProperties
 * once the loaded child exists. Before that it keeps the latest list, which InitOver passes on
 * after the resource finishes loading.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPropertiesChange : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIPropertiesChange";
    private ChangeProperties changeProperties;

    List<PropertiesDate> list;
    void Start()
    {
        this.name = Name;
        this.InitResource(Name, InitOver);
    }
    private void InitOver(bool b)
    {
        if (b)
        {
            changeProperties = this.transform.FindChild(string.Format("{0}(Clone)", Name)).GetComponent<ChangeProperties>();
            changeProperties.SetProperties(list);
        }
    }

    public override void Show()
    {

        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
    int m_num;
    public void ShowProperties(List<PropertiesDate> DataList)
    {
        if (changeProperties != null)
        {
            changeProperties.SetProperties(DataList);
        }
        else
        {
            // Only the last list given before loading is kept, and earlier ones are overwritten.
            list = DataList;
        }
    }
}
