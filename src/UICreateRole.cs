/*
 * Panel wrapper for the role creation screen. It broadcasts Create_Init after its resource loads
 * successfully and on every Show, which resets the screen. Hide broadcasts Create_Hide, so
 * CreateRole destroys its preview unit.
 */
using UnityEngine;
using UnityCommon;

//ui创建试图
public class UICreateRole : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UICreateRole";

    // Use this for initialization
    private void Start()
    {
        this.name = Name;
		InitResource(Name, InstantiateComplete);
    }

	private void InstantiateComplete(bool state)
	{
		if (state)
		{
			SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.Create_Init);
		}
	}

	public override void Show()
	{
		base.Show();
		SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.Create_Init);
	}
    
    public override void Hide()
    {
        base.Hide();
		SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.Create_Hide);
    }
}
