/*
 * Loads the discount panel's resource on Start and raises DiscountOpen both when that load
 * succeeds and on every later Show, so listeners refresh whether the panel is new or reopened;
 * IsShield returns true.
 */
using UnityEngine;
using SingleInstance;

public class UIDicsount : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIDailyDiscount";

    public UIDicsount()
    {
    }

    void Start()
    {
        name = Name;
        InitResource(Name, InstantiateComplete);
    }

    private void InstantiateComplete(bool state)
    {
        // A failed load raises nothing.
        if (state)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.DiscountOpen);
        }
    }

    public override void Show()
    {
        base.Show();
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.DiscountOpen);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override bool IsShield()
    {
        return true;
    }
}
