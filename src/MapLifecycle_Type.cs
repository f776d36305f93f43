public enum  MapLifecycle_Type
{
    /// <summary>
    /// None is 0, so a map that was never set reads as None and not as Loading.
    /// </summary>
    None,
    /// <summary>
    /// 加载中
    /// </summary>
    Loading,
    /// <summary>
    /// 正常状态
    /// </summary>
    Normal,
    /// <summary>
    /// 普通副本卸载中
    /// </summary>
    NoramlUnLoading,
    /// <summary>
    /// 多人副本卸载中
    /// </summary>
    TeamUnLoading,
}
