/*
 * Shows a three-entry honour panel and a countdown for a city-war target. The SandCityWar UI event
 * stores its data and fills all three honour labels. The SandCityWarUpdateInfo event then
 * refreshes only the label that m_data.dic maps its key to. Update redraws the countdown each
 * frame from m_data.endTime. Clicking an honour label reads the link under the last UI hit, uses
 * it as an index into m_data.pos and starts auto-pathing there. Events are hooked in OnStart,
 * which TargetManager calls on each TargetBase child, and unhooked in OnDestroy.
 */
using System;
using System.Collections.Generic;
using SingleInstance;
using UnityEngine;

public class SandCityWar : TargetBase
{
	[SerializeField]
	private UILabel m_honour0;

	[SerializeField]
	private UILabel m_honour1;

	[SerializeField]
	private UILabel m_honour2;

	[SerializeField]
	private UILabel m_countdown;

	/// <summary>
	/// Null until the first SandCityWar event arrives; every handler here checks it before use.
	/// </summary>
	private SandCityWarActivityData m_data;

	public override void OnStart()
	{
		base.OnStart();
		SingleInstance<UIEventManager>.instance.AddEvent<SandCityWarActivityData>(UIEventEnum.SandCityWar, SandCityWarOpen);
		SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SandCityWarUpdateInfo, SandCityWarUpdateInfo);
		UIEventListener.Get(m_honour0.gameObject).onClick += Honour0OnClick;
		UIEventListener.Get(m_honour1.gameObject).onClick += Honour1OnClick;
		UIEventListener.Get(m_honour2.gameObject).onClick += Honour2OnClick;
	}

	private void OnDestroy()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent<SandCityWarActivityData>(UIEventEnum.SandCityWar, SandCityWarOpen);
		SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SandCityWarUpdateInfo, SandCityWarUpdateInfo);
		// Delegate.Remove with a new delegate for the same method and instance removes the handler
		// added in OnStart.
		UIEventListener.Get(m_honour0.gameObject).onClick = (UIEventListener.VoidDelegate)Delegate.Remove(UIEventListener.Get(m_honour0.gameObject).onClick, new UIEventListener.VoidDelegate(Honour0OnClick));
		UIEventListener.Get(m_honour1.gameObject).onClick = (UIEventListener.VoidDelegate)Delegate.Remove(UIEventListener.Get(m_honour1.gameObject).onClick, new UIEventListener.VoidDelegate(Honour1OnClick));
		UIEventListener.Get(m_honour2.gameObject).onClick = (UIEventListener.VoidDelegate)Delegate.Remove(UIEventListener.Get(m_honour2.gameObject).onClick, new UIEventListener.VoidDelegate(Honour2OnClick));
	}

	private void SandCityWarOpen(SandCityWarActivityData data)
	{
		m_data = data;
		UpdateInfo();
	}

	private void SandCityWarUpdateInfo(int index)
	{
		// Keys missing from dic are ignored, as is any update that comes before the data has
		// arrived.
		if (m_data == null || !m_data.dic.ContainsKey(index))
		{
			return;
		}
		// The stored value (0, 1 or 2) picks which label and which league_name field to refresh;
		// other values change nothing. An empty league name falls back to localized text 901303.
		switch (m_data.dic[index])
		{
		case 0:
			m_honour0.text = string.Format(Helpers.Language(901300), 0, (!string.IsNullOrEmpty(m_data.league_name1)) ? m_data.league_name1 : Helpers.Language(901303));
			break;
		case 1:
			m_honour1.text = string.Format(Helpers.Language(901301), 1, (!string.IsNullOrEmpty(m_data.league_name2)) ? m_data.league_name2 : Helpers.Language(901303));
			break;
		case 2:
			m_honour2.text = string.Format(Helpers.Language(901302), 2, (!string.IsNullOrEmpty(m_data.league_name3)) ? m_data.league_name3 : Helpers.Language(901303));
			break;
		}
	}

	private void UpdateInfo()
	{
		if (m_data != null)
		{
			m_honour0.text = string.Format(Helpers.Language(901300), 0, (!string.IsNullOrEmpty(m_data.league_name1)) ? m_data.league_name1 : Helpers.Language(901303));
			m_honour1.text = string.Format(Helpers.Language(901301), 1, (!string.IsNullOrEmpty(m_data.league_name2)) ? m_data.league_name2 : Helpers.Language(901303));
			m_honour2.text = string.Format(Helpers.Language(901302), 2, (!string.IsNullOrEmpty(m_data.league_name3)) ? m_data.league_name3 : Helpers.Language(901303));
		}
	}

	private void Update()
	{
		if (m_data != null)
		{
			// Seconds left until endTime, clamped at zero once it has passed; with 125 left the
			// format receives 2 and 5, as minutes and seconds.
			int num = m_data.endTime - (int)Helpers.serverTime;
			num = ((num <= 0) ? 0 : num);
			// Literal "/n" markers in the localized text become real line breaks before
			// formatting.
			m_countdown.text = string.Format(Helpers.Language(400034).Replace("/n", "\n"), num / 60, num % 60);
		}
	}

	private void Honour0OnClick(GameObject sender)
	{
		FindHonourPath(m_honour0.GetUrlAtPosition(UICamera.lastHit.point));
	}

	private void Honour1OnClick(GameObject sender)
	{
		FindHonourPath(m_honour1.GetUrlAtPosition(UICamera.lastHit.point));
	}

	private void Honour2OnClick(GameObject sender)
	{
		FindHonourPath(m_honour2.GetUrlAtPosition(UICamera.lastHit.point));
	}

	private void FindHonourPath(string url)
	{
		if (m_data != null && !string.IsNullOrEmpty(url))
		{
			int result = -1;
			// The link text must parse as an integer that indexes m_data.pos; anything else is
			// ignored.
			if (int.TryParse(url, out result) && result >= 0 && result < m_data.pos.Length)
			{
				SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useType = ShoesUse_Type.Monster;
				// The first dic key whose value equals that index becomes the auto-action target
				// id.
				foreach (KeyValuePair<int, int> item in m_data.dic)
				{
					if (item.Value == result)
					{
						SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useId = item.Key;
						break;
					}
				}
				// Pathing starts on the current map toward the stored position at that index.
				SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginFindWay(new RoleAutoAction.AutoTarget(SingleInstance<GameGlobalData>.instance.mapData.m_mapID, m_data.pos[result]));
			}
		}
	}
}
