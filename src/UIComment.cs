/*
 * Comment panel that raises CommentShow once its resources load successfully and on each Show, so
 * Comment refreshes its button; IsShield always returns true here.
 */
using UnityEngine;
using UnityCommon;

public class UIComment : UIPanelBase<UIPanelControl, UIDataInfoBase> 
{
	private const string Name = "UIComment";

	private void Start()
	{
		this.name = Name;
		InitResource(Name, InstantiateComplete);
	}

	private void InstantiateComplete(bool state)
	{
		if(state)
		{
			UIEventManager.instance.OnEvent(UIEventEnum.CommentShow);
		}
	}

	public override void Show()
	{
		base.Show();
		UIEventManager.instance.OnEvent(UIEventEnum.CommentShow);
	}

	public override bool IsShield()
	{
		return true;
	}
}
