/*
 * Fills the "my team" panel from TeamManager whenever Team_MyTeamRef fires, and once on Start. It
 * also lets the player request a new team.
 */
using System;
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;
using TableTool;

public class UIMyTeam : MonoBehaviour
{
    [SerializeField]
    private UITeamInfoNode[] m_infos;
    [SerializeField]
    private UILabel curNumber;
    [SerializeField]
    private GameObject m_text;

    void Start()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Team_MyTeamRef, InfoRef);
        InfoRef();
    }
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Team_MyTeamRef, InfoRef);
    }

    /// <summary>
    /// Slot 0 is reserved for the leader, and other members fill slots from 1 upward in list order.
    /// Every remaining slot is reset and still shown. For example, with 3 members and 5 slots, the
    /// leader goes to slot 0, the others to slots 1 and 2, and slots 3 and 4 are reset. There must
    /// be no more non-leader members than m_infos.Length − 1.
    /// </summary>
    void InfoRef()
    {
        curNumber.text = string.Format(Helpers.Language(930310), SingleInstance<TeamManager>.instance.MyTeamInfo.Count);

        if (SingleInstance<TeamManager>.instance.HaveTeam())
        {
            int i = 1;
            m_text.SetActive(false);
            foreach (var item in SingleInstance<TeamManager>.instance.GetMemberInfoList())
            {
                if (item.m_memberID == SingleInstance<TeamManager>.instance.m_leaderID)
                {
                    m_infos[0].SetInfo(item, SingleInstance<TeamManager>.instance.m_leaderID);
                    m_infos[0].gameObject.SetActive(true);
                }
                else
                {
                    m_infos[i].SetInfo(item, SingleInstance<TeamManager>.instance.m_leaderID);
                    m_infos[i].gameObject.SetActive(true);
                    i += 1;
                }
            }

            for (; i < m_infos.Length; i++)
            {
                m_infos[i].Reset(SingleInstance<TeamManager>.instance.m_leaderID);
                m_infos[i].gameObject.SetActive(true);
            }
        }
        else
        {
            m_text.SetActive(true);
            foreach (var item in m_infos)
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The request names the player's own id as invitee_id.
    /// </summary>
    public void CreateTeam()
    {
        c2gs_create_team sendInfo = new c2gs_create_team();
        sendInfo.invitee_id = Helpers.playerData.m_info.m_ID;
        SingleInstance<MapServer>.instance.Send<c2gs_create_team>(sendInfo, GameCode.cmd_c2gs_create_team);
    }
}
