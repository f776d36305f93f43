/*
 * Runs the notice board panel: Flush rebuilds the item list from NoticeDataManager and selects the
 * first entry. Item clicks arrive as BLL_UI_NoticeClick events, and NotickClick moves the
 * highlight and shows the notice's title1 and content.
 */
using SingleInstance;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Notice : MonoBehaviour
{
	[SerializeField]
	private UIGrid m_grid;

	[SerializeField]
	private UILabel m_title;

	[SerializeField]
	private UILabel m_content;

	[SerializeField]
	private UIPanel m_panel;

	[SerializeField]
	private List<NoticeItem> m_items;

	private NoticeItem m_item;

	private void Awake()
	{
		SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.BLL_UI_NoticeFlush, new Action(this.Flush));
		SingleInstance<UIEventManager>.instance.AddEvent<NoticeItem>(UIEventEnum.BLL_UI_NoticeClick, new Action<NoticeItem>(this.NotickClick));
	}

	private void OnDestroy()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.BLL_UI_NoticeFlush, new Action(this.Flush));
		SingleInstance<UIEventManager>.instance.RemoveEvent<NoticeItem>(UIEventEnum.BLL_UI_NoticeClick, new Action<NoticeItem>(this.NotickClick));
	}

	private void Flush()
	{
		if (this.m_items.Count > 0)
		{
			this.m_items[0].Normal();
		}
		List<NoticeData> notice = SingleInstance<NoticeDataManager>.instance.notice;
		Helpers.Constitute<NoticeItem>(ref this.m_items, notice.Count, true);
		for (int i = 0; i < this.m_items.Count; i++)
		{
			// Items beyond the notice count are hidden; the rest are filled in order.
			if (i < notice.Count)
			{
				this.m_items[i].Init(notice[i]);
			}
			else
			{
				this.m_items[i].Reset();
			}
		}
		this.m_grid.Reposition();
		this.m_title.text = string.Empty;
		this.m_content.text = string.Empty;
		// With no selection, the click below skips the Normal call on an earlier selection.
		this.m_item = null;
		if (notice.Count > 0 && this.m_items.Count > 0)
		{
			// Going through the item's click event shows the first notice and marks it selected.
			this.m_items[0].ButtonOnClick();
		}
	}

	private void NotickClick(NoticeItem item)
	{
		if (this.m_item != null)
		{
			this.m_item.Normal();
		}
		this.m_item = item;
		// Disabled is the selected look; the previous selection got Normal back above.
		this.m_item.Disabled();
		this.m_title.text = this.m_item.data.title1;
		this.m_content.text = this.m_item.data.content;
		if (this.m_panel != null)
		{
			// Scrolls the content panel back to its origin so each newly chosen notice starts
			// there.
			this.m_panel.transform.localPosition = Vector3.zero;
			this.m_panel.clipOffset = Vector2.zero;
			SpringPanel component = this.m_panel.GetComponent<SpringPanel>();
			if (component != null)
			{
				component.target = Vector3.zero;
				component.enabled = true;
			}
		}
	}

	public void ButtonOnClick()
	{
		SingleInstance<UIManager>.instance.CloseUI<UINotice>(PanelShowStyle.Nomal);
	}
}
