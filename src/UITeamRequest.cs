/*
 * Request panel with two views: the list of join requests from TeamManager.m_requestList, and one
 * team's details built from a Team_InfoSee message. Init and BackCallBAck show the list;
 * TeamInfoSee switches to the details view.
 */
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

public class UITeamRequest : MonoBehaviour
{
    [SerializeField]
    private UITeamRequestList m_list;
    [SerializeField]
    private UITeamInfoNode[] m_infos;
    [SerializeField]
    private GameObject req;
    [SerializeField]
    private GameObject inf;

    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Team_RequestRef, Init);
        SingleInstance<UIEventManager>.instance.AddEvent<IList<gs2c_team_info>>(UIEventEnum.Team_InfoSee, TeamInfoSee);
    }

    void Start()
    {
        Init();
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Team_RequestRef, Init);
        SingleInstance<UIEventManager>.instance.RemoveEvent<IList<gs2c_team_info>>(UIEventEnum.Team_InfoSee, TeamInfoSee);
    }

    void Init()
    {
        req.SetActive(true);
        inf.SetActive(false);
        m_list.Ref(SingleInstance<TeamManager>.instance.m_requestList);
    }

    /// <summary>
    /// Reads only info[0], so the message must hold at least one team with at least one member. The
    /// team's name is taken from its first member. Members fill slots in the order received, not
    /// leader-first as in UIMyTeam. Extra slots use the argument-less Reset.
    /// </summary>
    void TeamInfoSee(IList<gs2c_team_info> info)
    {
        req.SetActive(false);
        inf.SetActive(true);
        TeamData item = new TeamData();
        item.TeamId = info[0].team_id;
        item.leaderId = info[0].leader_id;
        item.SetMeber(info[0].member_list);
        item.number = item.meberinfos.Count;
        item.name = item.meberinfos[0].m_name;
        
        for (int i = 0; i < m_infos.Length; i++)
        {
            if (item.meberinfos.Count > i)
            {
                m_infos[i].SetInfo(item.meberinfos[i], item.leaderId);
            }
            else
            {
                m_infos[i].Reset();
            }
        }
    }

    public void BackCallBAck()
    {
        Init();
    }
}
