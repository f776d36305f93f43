/// <summary>
/// Seven-day target types (SevenactiveDef.m_type).
/// </summary>
public enum SevenDaysTarget_Para_Type
{
    PurgatoryNumberGreater = 6,
}
