/// <summary>
/// Tab of an activity (ActivityDef.m_type). None is 0: the tab read when there is no definition, and the
/// "nothing selected" value of ActivityManager.tabType.
/// </summary>
public enum ActivityTab_Type
{
    None = 0,
    RewardActivity = 1,
    LimitTimeActivity = 2,
    DailyActivity = 3,
    RebateActivity = 4,
    RankingActivity = 5,
}
