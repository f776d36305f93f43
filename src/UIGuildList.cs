/*
 * Scrollable list of guild search results built on UINodeList. Each Guild_Find_Ref event rebuilds
 * the rows from GuildFindInfoManager.m_findInfo and clears the stored selection. Finishing a drag
 * at the end of the list can request another page.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class UIGuildList : UINodeList<UIFindInfoNode>
{
	GuildButtonType m_type = GuildButtonType.ALL;
	protected override void Awake()
	{
		base.Awake();
		UIEventManager.instance.AddEvent(UIEventEnum.Guild_Find_Ref, Ref);
		// Set in Awake so the base Start registers DragFinish. Auto reset is off, so the scroll
		// position resets only when the search type changes.
		m_isNeedDragOver = true;
		m_autoRef = false;
	}
	protected override void OnDestroy()
	{
		UIEventManager.instance.RemoveEvent(UIEventEnum.Guild_Find_Ref, Ref);
	}
	void Ref()
	{
		Add(new List<GuildFindInfo>(GuildFindInfoManager.instance.m_findInfo.Values));
	}
	void Add(List<GuildFindInfo> list)
	{
		CreateNode(list.Count);
		int i = 0;
		foreach(GuildFindInfo info in list)
		{
			// The first entry goes into the template m_node and the rest go into the clones; for
			// example, 3 results fill m_node, clone 0 and clone 1.
			if(i == 0)
				m_node.Init(info);
			else
				m_createNode[i - 1].Init(info);
			i ++;
		}
		// Nodes were re-initialised, so any stored selection no longer matches a highlighted row.
		GuildFindInfoManager.instance.m_selete = null;
		GuildFindInfoManager.instance.m_seleteNode = null;
		if(GuildFindInfoManager.instance.m_findType != m_type)
		{
			ResetPosition();
			m_type = GuildFindInfoManager.instance.m_findType;
		}
	}
	protected override void DragFinish()
	{
		// A further request is made only when the integer ratio of result count to m_page is
		// exactly 10, for example 20 results with m_page 2.
		if(GuildFindInfoManager.instance.GetCount() / GuildFindInfoManager.instance.m_page == 10)
		{
			Vector3 vec = m_view.panel.CalculateConstrainOffset(m_view.bounds.min,m_view.bounds.min);
			// A vertical constrain offset of at most 1 is treated as having reached the bottom.
			if(vec.y <= 1)
			{
				GuildFindInfoManager.instance.SendGuildFindInfo();
			}
		}
	}
}
