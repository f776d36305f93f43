/*
 * Registration panel shell. It raises Register_UIOpen when its resource finishes loading and again
 * on every Show. UIRegisterControl clears the form on that event.
 */
using UnityEngine;

public class UIRegister : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIRegister";
    void Start()
    {
        name = Name;
        InitResource(Name, MeshInitOver);
    }

    public override bool IsShield()
    {
        return true;
    }

    public override void Show()
    {
        base.Show();

        UIEventManager.instance.OnEvent(UIEventEnum.Register_UIOpen);
    }

    public override void Hide()
    {
        base.Hide();
    }

    void MeshInitOver(bool b)
    {
        UIEventManager.instance.OnEvent(UIEventEnum.Register_UIOpen);
    }
}
