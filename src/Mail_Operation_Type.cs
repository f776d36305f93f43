/// <summary>
/// Read is 1 and Delete follows as 2; nothing here is 0.
/// </summary>
public enum  Mail_Operation_Type
{
    /// <summary>
    /// 阅读
    /// </summary>
    Read = 1,
    /// <summary>
    /// 删除
    /// </summary>
    Delete,
}
