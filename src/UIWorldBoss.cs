/*
 * Opens the world boss panel and raises Init_WorldFace both when its resources finish loading and
 * on every show, so the list and detail view are rebuilt each time.
 */
using UnityEngine;
using SingleInstance;


public class UIWorldBoss : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    const string Name = "UIWorldBoss";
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
        UIEventManager.instance.OnEvent(UIEventEnum.Init_WorldFace);
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    void MeshInitOver(bool b)
    {

        UIEventManager.instance.OnEvent(UIEventEnum.Init_WorldFace);

    }
}
