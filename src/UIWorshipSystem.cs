/*
 * Loads the worship UI and raises WorshipShow when the panel is shown and once loading succeeds;
 * Show only raises the event and does not activate the game object.
 */
using SingleInstance;

public class UIWorshipSystem : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIWorshipSystem";

    private void Start()
    {
        name = Name;
        InitResource(Name, InstantiateComplete);
    }

    public override void Show()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipShow);
    }

    private void InstantiateComplete(bool state)
    {
        if (state == true)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipShow);
        }
    }

    public override bool IsShield()
    {
        return true;
    }
}
