/*
 * Loads the high-awards panel. Once its resource is instantiated, and again on each Show, it
 * raises HighAwards_RefreshInfo with HighAwardsManager's current day and then HighAwards_SetInfo,
 * in that order.
 */
using SingleInstance;

public class UIHighAwards : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
   
    private const string Name = "UIHighAwards";
    void Start()
    {
        this.name = Name;
        InitResource(Name, InstantiateComplete);
    }

	private void InstantiateComplete(bool state)
	{
        if (state)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.HighAwards_RefreshInfo, SingleInstance<HighAwardsManager>.instance.m_day);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.HighAwards_SetInfo);
        }
	}

    public override void Show()
    {
        base.Show();
        // The same two events as after loading, so reopening the panel picks up a changed day.
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.HighAwards_RefreshInfo, SingleInstance<HighAwardsManager>.instance.m_day);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.HighAwards_SetInfo);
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
