/// <summary>
/// State of one day of the high awards. HighAwardsManager marks a day not yet taken as Normal, and
/// HighAwards shows the daily button for Can, so Normal is Can.
/// </summary>
public enum HighAwardState_Type
{
    Cant = 0,
    Can = 1,
    Normal = Can,
    Yet = 2,
}
