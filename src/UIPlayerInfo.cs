/*
 * Panel that loads the "UIPlayerInfo" resource and, through UIEventManager, raises PlayerInfoShow
 * or PlayerInfoHide, which PlayerInfo handles.
 */
using UnityEngine;
using UnityCommon;
using SingleInstance;

public class UIPlayerInfo : UIPanelBase<UIPanelControl,UIDataInfoBase> 
{
	private const string Name = "UIPlayerInfo";

	void Start()
	{
		name = Name;
		InitResource(Name, InstantiateComplete);
	}

	/// <summary>
	/// Raises PlayerInfoShow only when loading succeeded, so the first opening fills its content.
	/// </summary>
	private void InstantiateComplete(bool state)
	{
		if(state)
		{
			SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PlayerInfoShow);
		}
	}

	
	
	
	#region function
	/// <summary>
	/// Raised on every show, so reopening refreshes the content from the current snapshot.
	/// </summary>
	public override void Show()
	{
		base.Show();
		SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PlayerInfoShow);
	}
	
	
	public override void Hide()
	{
		base.Hide();
		SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PlayerInfoHide);
	}
	
	
	public override bool IsShield()
	{
		return true;
	}
	
	#endregion
}
