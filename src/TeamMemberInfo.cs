using UnityEngine;

/// <summary>
/// 队伍成员信息: one team member, nearby player or friend as the team panels show it. Filled by
/// TeamManager and TeamData from team_member_info, and by the nearby-player and friend list
/// messages (which also give the league name).
/// </summary>
public class TeamMemberInfo
{
    public long m_memberID;     // 玩家ID
    public string m_name;       // 名字
    public int m_sex;           // 性别
    public int m_career;        // 职业
    public int m_level;         // 等级
    public int m_fight;         // 战斗力
    public int m_HP;            // 当前血量
    public int m_maxHP;         // 最大血量
    public string m_leagueName; // 帮会名
    public Buff buff;           // 队伍增益
}
