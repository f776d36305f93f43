/// <summary>
/// Tabs numbered from zero: MyTeam, NearTeam, NearPlayers, TeamRequest, MyFriends.
/// </summary>
public enum TabType 
{
	MyTeam = 0,
	NearTeam,
	NearPlayers,
	TeamRequest,
    MyFriends
}
