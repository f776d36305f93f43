/*
 * Holds a team's ids, name and member list, refilled from network member records.
 */
using UnityEngine;
using System.Collections.Generic;
using SoyEngine.Proto59;
using ProtoNetWorkMessage;
using SoyEngine;
using SoyEngine.Proto51;


public class TeamData
{
    public long leaderId;
    public long TeamId;
    public int number;
    public string name;
    public List<TeamMemberInfo> meberinfos;
    public TeamData()
    {
        meberinfos = new List<TeamMemberInfo>();
    }

    /// <summary>
    /// Replaces the list rather than appending: it clears it, then copies eight fields from each
    /// record into a new TeamMemberInfo in input order. Empty input leaves an empty list.
    /// </summary>
    public void SetMeber(IList<ProtoNetWorkMessage.team_member_info> infos)
    {
        meberinfos.Clear();
        foreach (ProtoNetWorkMessage.team_member_info info in infos)
        {
            TeamMemberInfo memberinfo = new TeamMemberInfo();
            memberinfo.m_memberID = info.id;
            memberinfo.m_name = info.name;
            memberinfo.m_sex = info.sex;
            memberinfo.m_maxHP = info.max_hp;
            memberinfo.m_HP = info.hp;
            memberinfo.m_career = info.career;
            memberinfo.m_fight = info.fight;
            memberinfo.m_level = info.level;
            meberinfos.Add(memberinfo);
        }
    }
}
