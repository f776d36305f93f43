/// <summary>
/// Panel that shows an activity; a panel prefab names its own type in m_panelType. Values start at 1:
/// activities that never set a panel type keep 0 and match a panel that sets none.
/// </summary>
public enum ActivityPanel_Type
{
    VipDiscount = 1,
    Exchange = 2,
    GrowthFund = 3,
    RewardUsual = 4,
    NewServiceLogin = 5,
    PointCard = 6,
    Ranking = 7,
    Turntable = 8,
    DailyNormal = 9,
    DailyUsual = 10,
    CDKey = 11,
    EveryDay = 12,
    HeavenChest = 13,
}
