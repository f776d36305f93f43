/// <summary>
/// Guild search kind, sent as c2gs_get_league_list.type.
/// </summary>
public enum GuildButtonType
{
    ALL = 0,
    Find = 1,
    Recommend = 2,
}
