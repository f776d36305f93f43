/// <summary>
/// Seven-day target types (SevenactiveDef.m_type, an int). SevenDaysTargetDataManager.ProgressChange
/// gives type 9 the worn medal, type 10 the wings and type 12 a count against condition2.
/// </summary>
public static class Sevenactive_type
{
    public const int SevenactiveWearability = 8;
    public const int SevenactiveWeaponsUpLevel = 9;
    public const int SevenactiveWeaponsColor = 10;
    public const int SevenactiveFuwenType = 12;
}
