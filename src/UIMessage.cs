using SingleInstance;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A panel that shows queued messages as rising nodes, spawning at most one every 0.25 seconds.
/// </summary>
public class UIMessage : UIPanelBase<UIMessageControl, UIDataInfoBase>
{
	private List<string> m_list;

	private TimeCounter m_count;

	private void Start()
	{
		base.name = "UIMessage";
		base.InitResource("UIMessage", null);
		// Show runs first when the panel opens and has added the handler; it is kept only once.
		SingleInstance<UIEventManager>.instance.RemoveEvent<string>(UIEventEnum.NewMessage, new Action<string>(this.AddString));
		SingleInstance<UIEventManager>.instance.AddEvent<string>(UIEventEnum.NewMessage, new Action<string>(this.AddString));
		base.transform.localScale = Vector3.one;
		base.transform.localPosition = new Vector3(191f, -320f, -500f);
		this.m_count = new TimeCounter();
	}

	public override void Show()
	{
		base.Show();
		SingleInstance<UIEventManager>.instance.RemoveEvent<string>(UIEventEnum.NewMessage, new Action<string>(this.AddString));
		SingleInstance<UIEventManager>.instance.AddEvent<string>(UIEventEnum.NewMessage, new Action<string>(this.AddString));
	}

	public override void Hide()
	{
		base.Hide();
		// The NewMessage handler is removed when the panel hides, and Show adds it back when the
		// panel is shown again.
		SingleInstance<UIEventManager>.instance.RemoveEvent<string>(UIEventEnum.NewMessage, new Action<string>(this.AddString));
	}

	private void OnDestroy()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent<string>(UIEventEnum.NewMessage, new Action<string>(this.AddString));
	}

	private void Update()
	{
		if (this.m_meshController != null && this.m_list != null && this.m_list.Count > 0 && this.m_count.GetPassTime() >= 0.25f)
		{
			// Moving the start time forward by a fixed step, rather than resetting it, keeps the
			// 0.25 s spacing steady when frames run late.
			this.m_count.AddStartTime(0.25f);
			this.m_meshController.AddNode(this.m_list[0]);
			this.m_list.RemoveAt(0);
		}
	}

	protected override void MeshSetOver()
	{
		base.MeshSetOver();
	}

	private void AddString(string str)
	{
		// NewMessage text is sent on to the news ticker and is not added to m_list.
		SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewsTips, str);
	}
}
