/// <summary>
/// Unread is 0, so a state that was never set reads as unread.
/// </summary>
public enum  Mail_State_Type
{
    /// <summary>
    /// 未读
    /// </summary>
    Unread = 0,
    /// <summary>
    /// 已读
    /// </summary>
    Read,
}
