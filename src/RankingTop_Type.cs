//排行榜排行类型
public enum RankingTop_Type
{
    /// <summary>
    /// 合计
    /// </summary>
    All = 0,

    /// <summary>
    /// 战士
    /// </summary>
    Warrior,

    /// <summary>
    /// 法师
    /// </summary>
    Master,

    /// <summary>
    /// 道士
    /// </summary>
    Taoist
}
