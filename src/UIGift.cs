/*
 * Panel shell for the gift UI. It raises GiftShow after a successful load and on each Show, which
 * makes Gift refresh.
 */
using System;
using SingleInstance;

public class UIGift : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIGift";

    private void Start()
    {
        base.name = "UIGift";
        base.InitResource("UIGift", new Action<bool>(InstantiateComplete));
    }

    private void InstantiateComplete(bool state)
    {
        if (state)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GiftShow);
        }
    }

    public override void Show()
    {
        // The GameObject is activated before the base Show and the event, so listeners see an
        // active panel.
        base.gameObject.SetActive(true);
        base.Show();
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GiftShow);
    }

    public override bool IsShield()
    {
        return true;
    }
}
