/*
 * Shows news messages in a stack of NewsTipsItem slots. A message starts at once if the front slot
 * has finished scaling in: the last slot is rotated to the front, all slots are laid out again,
 * and the text goes into that slot. Otherwise the message is queued. Each slot's scale-in and
 * fade-out callbacks start the next queued message the same way.
 */
using SingleInstance;
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewsTips : MonoBehaviour
{
	/// <summary>
	/// Slot order is display order, with index 0 the newest; at least one slot is needed, since
	/// every path reads m_tips[0].
	/// </summary>
	[SerializeField]
	private List<NewsTipsItem> m_tips;

	[SerializeField]
	private float m_time = 3f;

	[SerializeField]
	private float m_scaleRatio = 0.1f;

	[SerializeField]
	private float m_scaleSize = 2f;

	[SerializeField]
	private float m_outHide = 0.1f;

	[SerializeField]
	private float m_distance = 66f;

	/// <summary>
	/// Queued messages; m_sprNames holds the icon names, which only the two-string event adds.
	/// </summary>
	private List<string> m_news = new List<string>();

	private List<string> m_sprNames = new List<string>();

	/// <summary>
	/// 0 answers NewsTips events, 1 answers NewPropertise events, and any other value answers
	/// neither.
	/// </summary>
	[SerializeField]
	private int type;

	private int m_type;

	private void Awake()
	{
		SingleInstance<UIEventManager>.instance.AddEvent<string>(UIEventEnum.NewsTips, new Action<string>(this.RefreshNewsTips));
		SingleInstance<UIEventManager>.instance.AddEvent<string, string>(UIEventEnum.NewPropertise, new Action<string, string>(this.RefreshNewsTips));
		for (int i = 0; i < this.m_tips.Count; i++)
		{
			// The timing values and both completion callbacks reach every slot before any message
			// can arrive.
			this.m_tips[i].Set(this.m_time, this.m_scaleRatio, this.m_scaleSize, this.m_outHide, new Action<NewsTipsItem>(this.ScaleFinish), new Action<NewsTipsItem>(this.HideFinish));
		}
	}

	private void OnDestroy()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent<string>(UIEventEnum.NewsTips, new Action<string>(this.RefreshNewsTips));
		SingleInstance<UIEventManager>.instance.RemoveEvent<string, string>(UIEventEnum.NewPropertise, new Action<string, string>(this.RefreshNewsTips));
	}

	private void RefreshNewsTips(string s)
	{
		this.m_type = 0;
		if (this.m_type != this.type)
		{
			return;
		}
		if (this.RunTipsFinish())
		{
			// The last slot moves to index 0, then each slot sits at m_distance * index: with 3
			// slots and 66 that is y 0, 66 and 132, so older messages move up.
			this.m_tips.Insert(0, this.m_tips[this.m_tips.Count - 1]);
			this.m_tips.RemoveAt(this.m_tips.Count - 1);
			for (int i = 0; i < this.m_tips.Count; i++)
			{
				this.m_tips[i].transform.localPosition = Vector3.up * this.m_distance * (float)i;
			}
			this.m_tips[0].SetText(s, string.Empty);
		}
		else
		{
			// The front slot is still scaling in, so ScaleFinish or HideFinish starts this message
			// later.
			this.m_news.Add(s);
		}
	}

	private void RefreshNewsTips(string s, string iconname)
	{
		this.m_type = 1;
		if (this.m_type != this.type)
		{
			return;
		}
		if (this.RunTipsFinish())
		{
			this.m_tips.Insert(0, this.m_tips[this.m_tips.Count - 1]);
			this.m_tips.RemoveAt(this.m_tips.Count - 1);
			for (int i = 0; i < this.m_tips.Count; i++)
			{
				this.m_tips[i].transform.localPosition = Vector3.up * this.m_distance * (float)i;
			}
			this.m_tips[0].SetText(s, iconname);
		}
		else
		{
			this.m_news.Add(s);
			this.m_sprNames.Add(iconname);
		}
	}

	private bool RunTipsFinish()
	{
		return this.m_tips[0].scaleFinish;
	}

	private void ScaleFinish(NewsTipsItem item)
	{
		// Nothing is queued, or the front slot is still scaling in.
		if (this.m_news.Count <= 0 || !this.RunTipsFinish())
		{
			return;
		}
		this.m_tips.Insert(0, this.m_tips[this.m_tips.Count - 1]);
		this.m_tips.RemoveAt(this.m_tips.Count - 1);
		for (int i = 0; i < this.m_tips.Count; i++)
		{
			this.m_tips[i].transform.localPosition = Vector3.up * this.m_distance * (float)i;
		}
		if (this.m_sprNames.Count > 0)
		{
			this.m_tips[0].SetText(this.m_news[0], this.m_sprNames[0]);
			this.m_news.RemoveAt(0);
			this.m_sprNames.RemoveAt(0);
		}
		else
		{
			this.m_tips[0].SetText(this.m_news[0], string.Empty);
			this.m_news.RemoveAt(0);
		}
	}

	private void HideFinish(NewsTipsItem item)
	{
		// Starts the next message the same way as ScaleFinish, but is triggered when a slot has
		// faded out.
		if (this.m_news.Count <= 0 || !this.RunTipsFinish())
		{
			return;
		}
		this.m_tips.Insert(0, this.m_tips[this.m_tips.Count - 1]);
		this.m_tips.RemoveAt(this.m_tips.Count - 1);
		for (int i = 0; i < this.m_tips.Count; i++)
		{
			this.m_tips[i].transform.localPosition = Vector3.up * this.m_distance * (float)i;
		}
		if (this.m_sprNames.Count > 0)
		{
			this.m_tips[0].SetText(this.m_news[0], this.m_sprNames[0]);
			this.m_news.RemoveAt(0);
			this.m_sprNames.RemoveAt(0);
		}
		else
		{
			this.m_tips[0].SetText(this.m_news[0], string.Empty);
			this.m_news.RemoveAt(0);
		}
	}

	[ContextMenu("Exe")]
	public void Exe()
	{
		for (int i = 0; i < this.m_tips.Count; i++)
		{
			this.m_tips[i].Set(this.m_time, this.m_scaleRatio, this.m_scaleSize, this.m_outHide, new Action<NewsTipsItem>(this.ScaleFinish), new Action<NewsTipsItem>(this.HideFinish));
		}
	}
}
