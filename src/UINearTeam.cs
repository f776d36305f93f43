/*
 * Switches the nearby-teams panel between the list of all nearby teams (Init, on Team_NearTeamRef)
 * and one team's member slots (InfoRef, on Team_NearTeamInfoRef). Exactly one of the two views is
 * active after either call.
 */
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

public class UINearTeam : MonoBehaviour
{
    [SerializeField]
    private UITeamInfoNode[] m_infos;
    [SerializeField]
    private UINearTeamList m_allList;
    [SerializeField]
    private GameObject m_allInfos;
    [SerializeField]
    private GameObject m_oneInfo;

    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Team_NearTeamRef, Init);
        SingleInstance<UIEventManager>.instance.AddEvent<List<TeamMemberInfo>, long>(UIEventEnum.Team_NearTeamInfoRef, InfoRef);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<List<TeamMemberInfo>, long>(UIEventEnum.Team_NearTeamInfoRef, InfoRef);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Team_NearTeamRef, Init);
    }

    void Init()
    {
        m_allInfos.SetActive(true);
        m_oneInfo.SetActive(false);
        
        m_allList.Ref(SingleInstance<TeamManager>.instance.GetNearTeamInfos());
    }

    /// <summary>
    /// The given leaderId goes to slot 0 and the other members fill slots from 1. Unused slots are
    /// reset but, unlike in UIMyTeam, their active state is left unchanged.
    /// </summary>
    void InfoRef(List<TeamMemberInfo> infos, long leaderId)
    {
        m_allInfos.SetActive(false);
        m_oneInfo.SetActive(true);
        
        int i = 1;
        foreach (var item in infos)
        {
            if (item.m_memberID == leaderId)
            {
                m_infos[0].SetInfo(item, leaderId);
            }
            else
            {
                m_infos[i].SetInfo(item, SingleInstance<TeamManager>.instance.m_leaderID);
                i += 1;
            }
        }

        for (; i < m_infos.Length; i++)
        {
            m_infos[i].Reset(leaderId);
        }
    }
}
