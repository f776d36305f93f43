/*
 * Hosts the notice board panel. It raises BLL_UI_NoticeFlush once its resource loads successfully
 * and again on every Show, which makes Notice rebuild its list.
 */
using SingleInstance;
using System;
using UnityEngine;

public class UINotice : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
	private const string Name = "UINotice";

	private void Start()
	{
		base.name = "UINotice";
		base.InitResource("UINotice", new Action<bool>(this.InstantiateComplete));
	}

	private void InstantiateComplete(bool state)
	{
		if (state)
		{
			SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_NoticeFlush);
		}
	}

	public override void Show()
	{
		base.Show();
		SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_NoticeFlush);
	}
}
