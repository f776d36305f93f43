/// <summary>
/// Each manager reports through Init whether it set up correctly, so a caller can tell failure from
/// success.
/// </summary>
public interface IManager
{
    /// <summary>
    /// 初始化manager
    /// </summary>
    bool Init();
}
