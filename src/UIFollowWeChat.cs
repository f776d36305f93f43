/*
 * Panel wrapper for the WeChat follow screen. Both the resource-load callback and every Show raise
 * WeChat_Init so FollowWeChat refills its content, and IsShield returns true for this panel.
 */
using UnityEngine;

public class UIFollowWeChat : UIPanelBase<UIPanelControl, UIDataInfoBase>
{

    private const string Name = "UIFollowWeChat";
    // Use this for initialization
    void Start () {
        this.name = Name;
        this.InitResource(Name, InstantiateComplete);
	}

    void InstantiateComplete(bool state)
    {
        if( state )
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WeChat_Init);
        }
    }

    public override void Show()
    {
        base.Show();
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WeChat_Init);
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
