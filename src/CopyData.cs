using ProtoNetWorkMessage;
/// <summary>
/// 副本数据
/// </summary>
public class CopyData
{
    /// <summary>
    /// Float time value for this copy; stays 0 until something assigns it.
    /// </summary>
    public float m_fairyTime;
}
