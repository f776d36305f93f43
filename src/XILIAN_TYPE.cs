/// <summary>
/// What a baptize costs, sent as c2gs_equip_xilian.type.
/// </summary>
public enum XILIAN_TYPE
{
    WITH_COIN = 1,
    WITH_GOLD = 2,
    WITH_GOLD_BIND = 3,
}
