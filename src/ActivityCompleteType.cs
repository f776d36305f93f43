/// <summary>
/// Seven-day target types (SevenactiveDef.m_type).
/// </summary>
public enum ActivityCompleteType
{
    Complete_Tower = 6,
}
