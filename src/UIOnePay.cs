/*
 * Special-offer panel shell that loads its resource by name. It raises OnePayShow both when shown
 * and when loading finishes, so OnePayInterface refreshes whether the panel is reused or just
 * created.
 */
using SingleInstance;
using UnityEngine;

public class UIOnePay : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    const string Name = "UIOnePay";
    void Start()
    {
        base.name = Name;
        base.InitResource(Name, MeshInitOver);
    }

    void OnDestroy()
    {
    }

    public override bool IsShield()
    { 
        return true;

    }

    public override void Show()
    {
        UIEventManager.instance.OnEvent(UIEventEnum.OnePayShow);

        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    void MeshInitOver(bool b)
    {
        UIEventManager.instance.OnEvent(UIEventEnum.OnePayShow);
    }
}
