/*
 * Panel shell for the server-choice screen: once its resource loads it adds ChangeScale and
 * broadcasts ChoiceServer_Init. Each later Show broadcasts that event again so ChoiceServer
 * rebuilds the lists.
 */
using System;
using UnityEngine;
using SingleInstance;

public class UIChoiceServer : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
	#region Define & Structs
	private const string Name = "UIChoiceServer";
	#endregion
	
	#region Public Vars
	#endregion
	
	#region Private Vars
	#endregion

	#region Built-in
	void Start()
	{
		name = Name;

		InitResource(Name, InstantiateComplete);
	}

	private void InstantiateComplete(bool state)
	{
		// A failed load broadcasts nothing.
		if(state)
		{
			gameObject.AddComponent<ChangeScale>();
			SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.ChoiceServer_Init);
		}
	}
	#endregion

	#region Public Func
	public override void Show()
	{
		base.Show();
		SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.ChoiceServer_Init);
	}
	#endregion

	#region Private Func
	#endregion
}
