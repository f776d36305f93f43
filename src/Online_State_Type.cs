/// <summary>
/// Offline is 0 even though it is listed second, so a state that was never set reads as offline.
/// </summary>
public enum Online_State_Type
{
    /// <summary>
    /// 在线
    /// </summary>
    Online = 1,
    /// <summary>
    /// 离线
    /// </summary>
    Offline = 0,
    isOnline = Online,
}
