/*
 * Role-selection panel that broadcasts Choie_Init once its resources load successfully and on each
 * Show, so ChoiceRole rebuilds its slots, and broadcasts Choie_Hide on Hide so the role model is
 * removed.
 */
using UnityEngine;
using UnityCommon;

public class UIChoiceRole : UIPanelBase<UIPanelControl, UIDataInfoBase> 
{
	private const string Name = "UIChoiceRole";

	private void Start()
	{
		this.name = Name;
		InitResource(Name, InstantiateComplete);
	}

	private void InstantiateComplete(bool state)
	{
		if(state)
		{
			UILoginBroadcastEvent.instance.OnEvent(LoginBroadcast.Choie_Init);
		}
	}

	public override void Show()
	{
		base.Show();
		UILoginBroadcastEvent.instance.OnEvent(LoginBroadcast.Choie_Init);
	}
	public override void Hide()
	{
		base.Hide();
		UILoginBroadcastEvent.instance.OnEvent(LoginBroadcast.Choie_Hide);
	}
}
