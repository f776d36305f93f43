/*
 * Panel wrapper that loads its resource under a fixed name and raises Offer_Show after a
 * successful load and on each Show; OfferTask answers it by rebuilding.
 */
using SoyEngine.Proto51;
using UnityEngine;
using SoyEngine.Proto59;
using SoyEngine;

public class UIOfferTask : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIOfferTask";

    private void Start()
    {
        name = Name;
        InitResource(Name, Complete);
    }

    /// <summary>
    /// A failed load raises nothing, so the view stays unfilled.
    /// </summary>
    private void Complete(bool state)
    {
        if (state)
        {
            SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent(TaskBroadcast.Offer_Show);
        }
    }

    public override void Show()
    {
        base.Show();
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent(TaskBroadcast.Offer_Show);
    }

    public override bool IsShield()
    {
        return true;
    }
}
