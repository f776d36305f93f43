/// <summary>
/// Guild roles as GuildInfo.m_role holds them (an int): 2 is the leader.
/// </summary>
public static class RoleType
{
    public const int LEADER = 2;
}
