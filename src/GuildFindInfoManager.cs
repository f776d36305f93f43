/*
 * Keeps paged guild search results and the current filters, and sends list, search and join
 * requests to the map server. The request methods set m_page and send. AddGuildInfo merges a
 * returned page into m_findInfo, keyed by guild id. A type change from the UI clears the results
 * so that paging restarts.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;

public class GuildFindInfoManager : SingleInstance.SingleInstance<GuildFindInfoManager>
{
	/// <summary>
	/// The first entry for each guild id wins; later pages never overwrite it.
	/// </summary>
	public Dictionary<long, GuildFindInfo> m_findInfo;

	public int m_page;

	public GuildFindInfo m_selete;

	public UIFindInfoNode m_seleteNode;

	public GuildButtonType m_findType = GuildButtonType.ALL;

	public int m_campShow = 1;

	public string m_findName = string.Empty;

	public GuildFindInfoManager()
	{
		UIEventManager instance = SingleInstance.SingleInstance<UIEventManager>.instance;
		instance.AddEvent<GuildButtonType>(UIEventEnum.Guild_Find_TypeChange, FindTypeChange);
		m_findInfo = new Dictionary<long, GuildFindInfo>();
	}

	public int GetCount()
	{
		return m_findInfo.Count;
	}

	public void AddGuildInfo(gs2c_get_league_list msg)
	{
		int count = msg.league_list.Count;
		foreach (league item in msg.league_list)
		{
			GuildFindInfo guildFindInfo = new GuildFindInfo(item);
			if (!m_findInfo.ContainsKey(guildFindInfo.m_id))
			{
				m_findInfo.Add(guildFindInfo.m_id, guildFindInfo);
			}
			// Also records each guild's name in GuildInfo.m_leagueName, keeping the first name
			// seen for an id.
			if (!SingleInstance.SingleInstance<GuildInfo>.instance.m_leagueName.ContainsKey(guildFindInfo.m_id))
			{
				SingleInstance.SingleInstance<GuildInfo>.instance.m_leagueName.Add(guildFindInfo.m_id, guildFindInfo.m_name);
			}
		}
	}

	public void SendGuildFindInfo()
	{
		// The page is advanced before sending, and the request carries the current camp, type and
		// name filters. A UIHoldOn panel opens after sending.
		m_page++;
		c2gs_get_league_list c2gs_get_league_list2 = new c2gs_get_league_list();
		c2gs_get_league_list2.page = m_page;
		c2gs_get_league_list2.camp = m_campShow;
		c2gs_get_league_list2.type = (int)m_findType;
		c2gs_get_league_list2.name = m_findName;
		SingleInstance.SingleInstance<MapServer>.instance.Send(c2gs_get_league_list2, GameCode.cmd_c2gs_get_league_list);
		SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIHoldOn>(PanelShowStyle.Nomal);
	}

	public void SendFindGuild()
	{
		// Restarts at page 1 with type 1 and no name, but leaves m_findType and m_findName
		// unchanged. A later SendGuildFindInfo therefore asks for page 2 with those stored
		// filters.
		m_findInfo.Clear();
		m_page = 1;
		c2gs_get_league_list c2gs_get_league_list2 = new c2gs_get_league_list();
		c2gs_get_league_list2.page = 1;
		c2gs_get_league_list2.camp = m_campShow;
		c2gs_get_league_list2.type = 1;
		c2gs_get_league_list2.name = string.Empty;
		SingleInstance.SingleInstance<MapServer>.instance.Send(c2gs_get_league_list2, GameCode.cmd_c2gs_get_league_list);
		SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIHoldOn>(PanelShowStyle.Nomal);
	}

	public void SendJoin()
	{
		// Does nothing until a guild has been selected in m_selete.
		if (m_selete != null)
		{
			c2gs_apply_league c2gs_apply_league2 = new c2gs_apply_league();
			c2gs_apply_league2.league_id = m_selete.m_id;
			SingleInstance.SingleInstance<MapServer>.instance.Send(c2gs_apply_league2, GameCode.cmd_c2gs_apply_league);
		}
	}

	/// <summary>
	/// Clears the results and m_page, so the next page request starts again from the first page.
	/// </summary>
	private void FindTypeChange(GuildButtonType type)
	{
		m_findType = type;
		m_findInfo.Clear();
		m_page = 0;
	}
}
