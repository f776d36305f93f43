/// <summary>
/// 幸运大转盘 类型
/// </summary>
public enum LuckyTurntable_Type
{
    /// <summary>
    /// 螃蟹
    /// </summary>
    Lucky,
    /// <summary>
    /// 转盘
    /// </summary>
    Depot,
    /// <summary>
    /// 荣誉领取次数
    /// </summary>
    CountReward,
    /// <summary>
    /// 排行榜
    /// </summary>
    RankingReward,
}
