/*
 * Team sidebar that shows the member list when the player has a team and a no-team view otherwise.
 * SetInfo fills member slots with the leader always first, hides unused slots and scrolls the
 * clipped panel. The three callbacks send create, nearby-team and same-map-player requests to
 * MapServer. When m_copyType is set, Team_Create and Team_Dismiss events switch the views. The
 * first Team_Create after this object sent a create request also opens the team window on its
 * MyTeam tab.
 */
using System.Collections.Generic;
using GameSpace;
using SingleInstance;
using UnityEngine;

public class TeamInterFace : MonoBehaviour
{
	[SerializeField]
	private GameObject m_list;

	[SerializeField]
	private UIPanel m_panel;

	[SerializeField]
	private TeamInterFaceNode[] m_node;

	[SerializeField]
	private GameObject m_invite;

	[SerializeField]
	private GameObject m_noTeam;

	[SerializeField]
	private UIGrid m_grid;

	/// <summary>
	/// Only when this is true does the instance listen for team create and dismiss events.
	/// </summary>
	[SerializeField]
	private bool m_copyType;

	[SerializeField]
	private float m_sizeY = 100f;

	/// <summary>
	/// Set by CreateTeamCallBack and cleared once Enable has opened the team window.
	/// </summary>
	private bool isFirst;

	private void Awake()
	{
		if (m_copyType)
		{
			SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Team_Create, Enable);
			SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Team_Dismiss, Disable);
		}
	}

	private void OnDestroy()
	{
		if (m_copyType)
		{
			SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Team_Create, Enable);
			SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Team_Dismiss, Disable);
		}
	}

	private void Start()
	{
		if (SingleInstance<TeamManager>.instance.HaveTeam())
		{
			m_list.SetActive(true);
			// When a team already exists at start, TeamManager.UpdateUI is asked to refresh the
			// list.
			SingleInstance<TeamManager>.instance.UpdateUI();
			m_noTeam.SetActive(false);
		}
		else
		{
			m_list.SetActive(false);
			m_noTeam.SetActive(true);
		}
	}

	public void Enable()
	{
		if (SingleInstance<TeamManager>.instance.HaveTeam())
		{
			m_list.SetActive(true);
			SingleInstance<TeamManager>.instance.UpdateUI();
			m_noTeam.SetActive(false);
			if (isFirst)
			{
				SingleInstance<UIManager>.instance.OpenUI<UITeam>(PanelShowStyle.Nomal).OpenPanel(TabType.MyTeam);
				isFirst = false;
			}
		}
		else
		{
			m_list.SetActive(false);
			m_noTeam.SetActive(true);
		}
	}

	public void Disable()
	{
		if (!SingleInstance<TeamManager>.instance.HaveTeam())
		{
			m_list.SetActive(false);
			m_noTeam.SetActive(true);
		}
	}

	public void SetInfo(Dictionary<long, TeamMemberInfo> list, long leaderID)
	{
		// Updates are dropped while this object is hidden.
		if (base.gameObject == null || !base.gameObject.activeSelf)
		{
			return;
		}
		// Slot 0 is kept for the leader, so other members fill slots from 1 in dictionary order.
		int num = 1;
		foreach (KeyValuePair<long, TeamMemberInfo> item in list)
		{
			TeamMemberInfo value = item.Value;
			if (item.Key == leaderID)
			{
				m_node[0].gameObject.SetActive(true);
				m_node[0].SetName(value.m_name);
				m_node[0].SetHP(value.m_HP, value.m_maxHP);
				m_node[0].SetID(value.m_memberID);
				m_node[0].SetLV(value.m_level);
				m_node[0].SetHead((CommonEnum.Career_Type)value.m_career);
				m_node[0].SetBuff(value.buff);
				continue;
			}
			m_node[num].gameObject.SetActive(true);
			m_node[num].SetName(value.m_name);
			m_node[num].SetHP(value.m_HP, value.m_maxHP);
			m_node[num].SetID(value.m_memberID);
			m_node[num].SetLV(value.m_level);
			m_node[num].SetHead((CommonEnum.Career_Type)value.m_career);
			m_node[num].SetBuff(value.buff);
			num++;
		}
		m_noTeam.SetActive(false);
		m_invite.SetActive(false);
		// Remaining slots are hidden, and the invite button shows whenever at least one slot is
		// empty.
		for (; num < m_node.Length; num++)
		{
			m_node[num].gameObject.SetActive(false);
			m_invite.SetActive(true);
		}
		if (m_panel != null)
		{
			// How far the rows overflow the panel height. With m_sizeY 100, 4 members and a panel
			// 250 tall, the overflow is 150, and the panel moves to y 150 with clip offset -150
			// only if that is below its current y. With no overflow it resets to zero.
			float num2 = m_sizeY * (float)list.Count - m_panel.height;
			if (num2 > 0f)
			{
				if (num2 < m_panel.transform.localPosition.y)
				{
					m_panel.transform.localPosition = Vector3.up * num2;
					m_panel.clipOffset = Vector2.up * num2 * -1f;
				}
			}
			else
			{
				m_panel.transform.localPosition = Vector3.zero;
				m_panel.clipOffset = Vector2.zero;
			}
		}
		m_grid.repositionNow = true;
	}

	public void CreateTeamCallBack()
	{
		ProtoNetWorkMessage.c2gs_create_team c2gs_create_team = new ProtoNetWorkMessage.c2gs_create_team();
		c2gs_create_team.invitee_id = Helpers.playerData.m_info.m_ID;
		SingleInstance<MapServer>.instance.Send(c2gs_create_team, ProtoNetWorkMessage.GameCode.cmd_c2gs_create_team);
		// Lets the next team-created event open the team window once.
		isFirst = true;
	}

	public void SeeTeamCallBack()
	{
		SingleInstance<TeamManager>.instance.m_infoType = TeamManager.OpenInfoType.Nearby;
		ProtoNetWorkMessage.c2gs_team_info_list c2gs_team_info_list = new ProtoNetWorkMessage.c2gs_team_info_list();
		c2gs_team_info_list.type = 0;
		c2gs_team_info_list.map_data_id = SingleInstance<GameGlobalData>.instance.mapData.m_mapID;
		SingleInstance<MapServer>.instance.Send(c2gs_team_info_list, ProtoNetWorkMessage.GameCode.cmd_c2gs_team_info_list);
	}

	public void InviteTeamCallBack()
	{
		ProtoNetWorkMessage.c2gs_same_map_playerlist c2gs_same_map_playerlist = new ProtoNetWorkMessage.c2gs_same_map_playerlist();
		SingleInstance<MapServer>.instance.Send(c2gs_same_map_playerlist, ProtoNetWorkMessage.GameCode.cmd_c2gs_same_map_playerlist);
	}
}
