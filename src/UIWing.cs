/*
 * Wing panel wrapper that loads the UIWing resource and raises Refresh_Wing both when loading
 * completes and on every Show. Listeners therefore redraw whether the panel was just created or
 * reopened.
 */
using UnityEngine;
using SingleInstance;

public class UIWing : UIPanelBase<UIWingInterFaceControl, UIDataInfoBase>
{

    const string Name = "UIWing";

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
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Refresh_Wing);
    }

    public override void Hide()
    {
        base.Hide();
    }

    void MeshInitOver(bool b)
    {
        // Fires whether or not the load reported success, because the flag is ignored.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Refresh_Wing);
    }

}
