/*
 * Loads the turntable window's resources under its type name. It raises LuckyTurntableShow both
 * when loading succeeds and on every later Show, so the window re-reads its activity data each
 * time it appears.
 */
using UnityEngine;
using SingleInstance;

public class UISuperLuckyBigTurntable : UIPanelBase<UIPanelControl, UIDataInfoBase> {

    void Start()
    {
        name = GetType().Name;
        InitResource(name, InstantiateComplete);
    }

    private void InstantiateComplete(bool state)
    {
        if (state)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableShow);
        }
    }

    public override void Show()
    {
        base.Show();
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableShow);
    }

    public override bool IsShield()
    {
        return true;
    }
}
