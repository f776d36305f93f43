/*
 * Holds the local player's team state as a singleton: the team and leader ids, a created flag, a
 * member table keyed by member id, nearby teams and pending requests. UI events registered in the
 * constructor are turned into server messages sent through MapServer. The invite and join replies
 * also drop the matching pending request and refresh the request list and the bottom team
 * reminder. State is written through CreateTeam, AddNearTeam, AddMember, RemoveMember and
 * ChangeInfo, and Clear resets it. Destroy must remove the same handlers the constructor added.
 */
using ProtoNetWorkMessage;
using System;
using System.Collections.Generic;
using CommonEnum;
using GameSpace;
using SingleInstance;
public class TeamManager : SingleInstance<TeamManager>
{
    /// <summary>
    /// Both ids start at zero, and Clear sets them back to zero.
    /// </summary>
    public long m_teamID = 0;
    public long m_leaderID = 0;

    /// <summary>
    /// True from CreateTeam until Clear; HaveTeam reports this flag, not the size of the member
    /// table.
    /// </summary>
    private bool m_isCreate = false;
    /// <summary>
    /// Starts true and is changed only through ChangeAutoState in this class.
    /// </summary>
    public bool m_autoTeam = true;

    /// <summary>
    /// Members keyed by member id; AddMember ignores an id already present, so the first data for a
    /// member stays until it is removed.
    /// </summary>
    private Dictionary<long, TeamMemberInfo> m_teamInfo = null;
    public Dictionary<long, TeamData> m_nearTeam = null;
    public List<TeamMemberInfo> m_nearPlayers = null;
    public List<TeamMemberInfo> m_myFriends = null;
    /// <summary>
    /// Pending requests: type 1 entries are resolved by the invite reply handlers and type 2
    /// entries by the join reply handlers.
    /// </summary>
    public List<RequestData> m_requestList = null;

    /// <summary>
    /// Registers nine UI handlers, five of which receive a long id; Destroy unregisters the same
    /// nine with the same delegates.
    /// </summary>
    public TeamManager()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.Invite_Team, InviteSeletePlayer);
        UIEventManager.instance.AddEvent(UIEventEnum.Team_FriendList, GetFriendInfos);
        UIEventManager.instance.AddEvent<long>(UIEventEnum.Refuse_Invite, RefusingInvite);
        UIEventManager.instance.AddEvent<long>(UIEventEnum.Agree_Invite, AgreeInvite);
        UIEventManager.instance.AddEvent<long>(UIEventEnum.Join_Team, JoinTeam);
        UIEventManager.instance.AddEvent<long>(UIEventEnum.Refuse_Join, RefusingJoin);
        UIEventManager.instance.AddEvent<long>(UIEventEnum.Agree_Join, AgreeJoin);
        UIEventManager.instance.AddEvent(UIEventEnum.Leave_Team, LeaveTeam);
        UIEventManager.instance.AddEvent<long>(UIEventEnum.Kick_Member, KickMember);

        m_teamInfo = new Dictionary<long, TeamMemberInfo>();
        m_nearTeam = new Dictionary<long, TeamData>();
        m_nearPlayers = new List<TeamMemberInfo>();
        m_myFriends = new List<TeamMemberInfo>();
        m_requestList = new List<RequestData>();
    }
    public Dictionary<long, TeamMemberInfo> MyTeamInfo
    {
        get { return m_teamInfo; }
    }
    /// <summary>
    /// True as soon as one request has isOperate false; an empty list gives false.
    /// </summary>
    public bool HaveRequest
    {
        get 
        {
            for (int i = 0; i < m_requestList.Count;i++ )
            {
                if(!m_requestList[i].isOperate)
                {
                    return true;
                }
            }
            return false;
        }
    }
    public void Destroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.Invite_Team, InviteSeletePlayer);
        UIEventManager.instance.RemoveEvent(UIEventEnum.Team_FriendList, GetFriendInfos);
        UIEventManager.instance.RemoveEvent<long>(UIEventEnum.Refuse_Invite, RefusingInvite);
        UIEventManager.instance.RemoveEvent<long>(UIEventEnum.Agree_Invite, AgreeInvite);
        UIEventManager.instance.RemoveEvent<long>(UIEventEnum.Join_Team, JoinTeam);
        UIEventManager.instance.RemoveEvent<long>(UIEventEnum.Refuse_Join, RefusingJoin);
        UIEventManager.instance.RemoveEvent<long>(UIEventEnum.Agree_Join, AgreeJoin);
        UIEventManager.instance.RemoveEvent(UIEventEnum.Leave_Team, LeaveTeam);
        UIEventManager.instance.RemoveEvent<long>(UIEventEnum.Kick_Member, KickMember);

        // The UI handlers are detached before the singleton's own teardown in base.Destroy.
        base.Destroy();
    }
    /// <summary>
    /// The ids and the created flag are set before Team_Create is raised, so listeners already see
    /// HaveTeam as true.
    /// </summary>
    public void CreateTeam(long teamID,long leaderID)
    {
        m_teamID = teamID;
        m_leaderID = leaderID;
        m_isCreate = true;

        GameEventManager.instance.OnEvent(GameEventEnum.Team_Create);
    }

    /// <summary>
    /// Replaces the nearby-team table with the given list. Each team's size is its decoded member
    /// count, and its name is the name of the member whose id equals the leader id; the name stays
    /// unset if no member matches. Two entries with the same team_id make Dictionary.Add throw.
    /// </summary>
    public void AddNearTeam(IList<gs2c_team_info> list)
    {
        m_nearTeam.Clear();
        foreach (var item in list)
        {
            TeamData data = new TeamData();
            data.TeamId = item.team_id;
            data.leaderId = item.leader_id;
            data.SetMeber(item.member_list);
            data.number = data.meberinfos.Count;
            foreach (var member in data.meberinfos)
            {
                if (member.m_memberID == data.leaderId)
                {
                    data.name = member.m_name;
                    break;
                }
            }
            m_nearTeam.Add(item.team_id, data);
        }
    }

    /// <summary>
    /// Returns a new list, so callers can change it without touching m_nearTeam.
    /// </summary>
    public List<TeamData> GetNearTeamInfos()
    {
        return new List<TeamData>(m_nearTeam.Values);
    }
    public void AddMember(team_member_info msg)
    {
        if (m_teamInfo.ContainsKey(msg.id))
            return;

        // A member's fields are copied from the message once; later changes arrive through
        // ChangeInfo.
        TeamMemberInfo info = new TeamMemberInfo();
        info.m_memberID = msg.id;
        info.m_HP = msg.hp;
        info.m_maxHP = msg.max_hp;

        info.m_career = msg.career;
        info.m_level = msg.level;
        info.m_name = msg.name;
        info.m_sex = msg.sex;
        info.m_fight = msg.fight;

        if(msg.buff_info!=null)
        {
            // Duration and total time are divided by 1000 as floats, so 2500 and 10000 become 2.5
            // and 10.
            info.buff = new Buff(msg.buff_info.buff_id, (msg.buff_info.duration * 1.0f) / 1000, (msg.buff_info.total_time * 1.0f)/1000);
        }
        m_teamInfo.Add(msg.id, info);
    }
    /// <summary>
    /// Ids that are not in the table are ignored.
    /// </summary>
    public void RemoveMember(long id)
    {
        if (m_teamInfo.ContainsKey(id))
            m_teamInfo.Remove(id);
    }

    /// <summary>
    /// Resets membership, ids and the created flag, then raises Team_Dismiss and Team_MyTeamRef.
    /// Nearby teams and requests are left as they are.
    /// </summary>
    public void Clear()
    {
        m_teamInfo.Clear();
        m_teamID = 0;
        m_leaderID = 0;
        m_isCreate = false;
        GameEventManager.instance.OnEvent(GameEventEnum.Team_Dismiss);
        UIEventManager.instance.OnEvent(UIEventEnum.Team_MyTeamRef);
    }

    public int Count()
    {
        return m_teamInfo.Count;
    }

    /// <summary>
    /// Both list getters return copies taken when they are called.
    /// </summary>
    public List<long> GetMemberList()
    {
        return new List<long>(m_teamInfo.Keys);
    }

    public bool HaveID(long id)
    {
        return m_teamInfo.ContainsKey(id);
    }

    public bool HaveTeam()
    {
        return m_isCreate;
    }
    /// <summary>
    /// Passes the member dictionary itself, not a copy, together with the leader id.
    /// </summary>
    public void UpdateUI()
    {
        GameEventManager.instance.OnEvent(GameEventEnum.Team_Info, m_teamInfo, m_leaderID);
        UIEventManager.instance.OnEvent(UIEventEnum.Team_MyTeamRef);
    }

    /// <summary>
    /// Updates one field of a known member; unknown ids and property types outside the five handled
    /// cases change nothing. The long value is narrowed to int for the numeric fields.
    /// </summary>
    public void ChangeInfo(long id,int type,long data, player_buff_info msg = null)
    {
        TeamMemberInfo info;
        if (m_teamInfo.TryGetValue(id, out info))
        {
            Property_Type eType = (Property_Type)type;
            switch (eType)
            {
                case Property_Type.Hp:
                    info.m_HP = (int)data;
                    break;
                case Property_Type.HpMax:
                    info.m_maxHP = (int)data;
                    break;
                case Property_Type.Level:
                    info.m_level = (int)data;
                    break;
                case Property_Type.TeamBuff:
                    // The buff is cleared first, so a TeamBuff change with a null msg removes the
                    // member's buff.
                    info.buff = null;
                    if (msg != null)
                    {
                        info.buff = new Buff(msg.buff_id, (msg.duration * 1.0f) / 1000, (msg.total_time * 1.0f) / 1000);
                    }
                    break;
                case Property_Type.FightPower:
                    info.m_fight = (int)data;
                    break;
            }
        }
    }
    public List<TeamMemberInfo> GetMemberInfoList()
    {
        return new List<TeamMemberInfo>(m_teamInfo.Values);
    }

    /// <summary>
    /// Becomes true once ChangeAutoState has applied a state of 0 or 1.
    /// </summary>
    public bool m_autoSet = false;
    public int m_infoType;
    public static class OpenInfoType
    {
        public const int Nearby = 0;
    }
    /// <summary>
    /// State 0 sets m_autoTeam false and 1 sets it true, and both mark m_autoSet; any other value
    /// leaves both fields alone.
    /// </summary>
    public void ChangeAutoState(int state)
    {
        switch(state)
        {
            case 0:
                m_autoTeam = false;
                m_autoSet = true;
                break;
            case 1:
                m_autoTeam = true;
                m_autoSet = true;
                break;
            default:
                break;
        }
    }
    void GetTeamInfos()
    {
        c2gs_team_info_list info = new c2gs_team_info_list();
        info.map_data_id = GameGlobalData.instance.mapData.m_mapID;
        MapServer.instance.Send(info, GameCode.cmd_c2gs_team_info_list);
    }
    /// <summary>
    /// Handler for Team_FriendList; it sends a friend-list request that carries no fields.
    /// </summary>
    void GetFriendInfos()
    {
        c2gs_only_friend_list info = new c2gs_only_friend_list();
        MapServer.instance.Send(info, GameCode.cmd_c2gs_only_friend_list);
    }

    /// <summary>
    /// Does nothing when no character is selected, when the selection is not a player, or when it
    /// is the main character's own control; otherwise it invites the selected character's id.
    /// </summary>
    private void InviteSeletePlayer()
    {
        if (GameGlobalData.instance.m_seleteChatacter == null ||
            GameGlobalData.instance.m_seleteChatacter.m_info.m_objType != OBJECT_TYPE.NTYPE_PLAYER ||
            GameGlobalData.instance.m_seleteChatacter == MainCharacter.instance.m_control)
            return;
        c2gs_invite_team invitee = new c2gs_invite_team();
        invitee.invitee_id = GameGlobalData.instance.m_seleteChatacter.m_info.m_ID;
        MapServer.instance.Send(invitee, GameCode.cmd_c2gs_invite_team);
    }
    /// <summary>
    /// Sends the refusal first, then removes at most one matching pending invite (type 1, not yet
    /// operated). It then refreshes the request UI and the bottom team reminder with the recomputed
    /// HaveRequest.
    /// </summary>
    private void RefusingInvite(long inviterID)
    {
        c2gs_accept_or_refuse_team_invite invite = new c2gs_accept_or_refuse_team_invite();
        invite.is_accept = 0;
        invite.inviter_id = inviterID;
        MapServer.instance.Send(invite, GameCode.cmd_c2gs_accept_or_refuse_team_invite);

        // The loop stops after the first removal, so RemoveAt never shifts entries that are still
        // to be visited.
        for (int i = 0; i < TeamManager.instance.m_requestList.Count;i++)
        {
            if(TeamManager.instance.m_requestList[i].id == inviterID && !TeamManager.instance.m_requestList[i].isOperate && TeamManager.instance.m_requestList[i].type == 1)
            {
                TeamManager.instance.m_requestList.RemoveAt(i);
                break;
            }
        }
        UIEventManager.instance.OnEvent(UIEventEnum.Team_RequestRef);

        UIEventManager.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Team, HaveRequest);
    }
    /// <summary>
    /// Same steps as RefusingInvite, but with is_accept set to 1.
    /// </summary>
    private void AgreeInvite(long inviterID)
    {
        c2gs_accept_or_refuse_team_invite invite = new c2gs_accept_or_refuse_team_invite();
        invite.is_accept = 1;
        invite.inviter_id = inviterID;
        MapServer.instance.Send(invite, GameCode.cmd_c2gs_accept_or_refuse_team_invite);

        for (int i = 0; i < TeamManager.instance.m_requestList.Count; i++)
        {
            if (TeamManager.instance.m_requestList[i].id == inviterID && !TeamManager.instance.m_requestList[i].isOperate && TeamManager.instance.m_requestList[i].type == 1)
            {
                TeamManager.instance.m_requestList.RemoveAt(i);
                break;
            }
        }
        UIEventManager.instance.OnEvent(UIEventEnum.Team_RequestRef);

        UIEventManager.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Team, HaveRequest);
    }
    /// <summary>
    /// Sends a request to join the team led by the given id.
    /// </summary>
    private void JoinTeam(long leaderID)
    {
        c2gs_join_team info = new c2gs_join_team();
        info.leader_id = leaderID;
        MapServer.instance.Send(info, GameCode.cmd_c2gs_join_team);
    }
    /// <summary>
    /// Join requests use type 2 entries, and the requester's id travels in the inviter_id field of
    /// the approval message.
    /// </summary>
    private void RefusingJoin(long ID)
    {
        c2gs_aprove_or_refuse_join_team info = new c2gs_aprove_or_refuse_join_team();
        info.is_approve = 0;
        info.inviter_id = ID;
        MapServer.instance.Send(info, GameCode.cmd_c2gs_aprove_or_refuse_join_team);

        for (int i = 0; i < TeamManager.instance.m_requestList.Count; i++)
        {
            if (TeamManager.instance.m_requestList[i].id == ID && !TeamManager.instance.m_requestList[i].isOperate && TeamManager.instance.m_requestList[i].type == 2)
            {
                TeamManager.instance.m_requestList.RemoveAt(i);
                break;
            }
        }
        UIEventManager.instance.OnEvent(UIEventEnum.Team_RequestRef);

        UIEventManager.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Team, HaveRequest);
    }
    /// <summary>
    /// Approves instead of refusing, and it also opens the team UI on the MyTeam tab before
    /// updating the reminder.
    /// </summary>
    private void AgreeJoin(long ID)
    {
        c2gs_aprove_or_refuse_join_team info = new c2gs_aprove_or_refuse_join_team();
        info.is_approve = 1;
        info.inviter_id = ID;
        MapServer.instance.Send(info, GameCode.cmd_c2gs_aprove_or_refuse_join_team);

        for (int i = 0; i < TeamManager.instance.m_requestList.Count; i++)
        {
            if (TeamManager.instance.m_requestList[i].id == ID && !TeamManager.instance.m_requestList[i].isOperate && TeamManager.instance.m_requestList[i].type == 2)
            {
                TeamManager.instance.m_requestList.RemoveAt(i);
                break;
            }
        }
        UIEventManager.instance.OnEvent(UIEventEnum.Team_RequestRef);
        UIManager.instance.OpenUI<UITeam>(PanelShowStyle.Nomal).OpenPanel(TabType.MyTeam); 
        UIEventManager.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Team, HaveRequest);
    }
    /// <summary>
    /// Sends the current m_teamID; local team state is not cleared here.
    /// </summary>
    private void LeaveTeam()
    {
        c2gs_exit_team info = new c2gs_exit_team();
        info.team_id = m_teamID;
        MapServer.instance.Send(info, GameCode.cmd_c2gs_exit_team);
    }
    /// <summary>
    /// The argument is sent as the id of the member to remove.
    /// </summary>
    private void KickMember(long Index)
    {
        c2gs_team_kick_out_member info = new c2gs_team_kick_out_member();
        info.member_id = Index;
        MapServer.instance.Send(info, GameCode.cmd_c2gs_team_kick_out_member);
    }
}
