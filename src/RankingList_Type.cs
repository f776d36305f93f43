/// <summary>
/// Fighting is 1 and the rest follow in order, so FightingW is 2, FightingM is 3, FightingT is 4
/// and Purgatory is 12. The class suffixes are not in the same order as in the Level group, because
/// FightingT is Taoist while LevelT is Mage.
/// </summary>
public enum RankingList_Type
{
    /// <summary>
    /// 战场-战力
    /// </summary>
    Fighting = 1,

    /// <summary>
    /// 战场-战力 +道士
    /// </summary>
    FightingW,

    /// <summary>
    /// 战场-战力 +战士
    /// </summary>
    FightingM,

    /// <summary>
    /// 战场-战力、法师
    /// </summary>
    FightingT,

    /// <summary>
    /// 帮派
    /// </summary>
    Faction,

    /// <summary>
    /// 天命
    /// </summary>
    Wing,

    /// <summary>
    /// 战场-等级
    /// </summary>
    Level,

    /// <summary>
    /// 战场-等级 +道士
    /// </summary>
    LevelW,

    /// <summary>
    /// 战场-等级 +战士
    /// </summary>
    LevelM,

    /// <summary>
    /// 战场-等级 +法师
    /// </summary>
    LevelT,

    /// <summary>
    /// 战场-财富
    /// </summary>
    Money,

    /// <summary>
    /// 炼狱
    /// </summary>
    Purgatory
}
