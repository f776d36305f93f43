/// <summary>
/// Purgatory kinds, implicitly numbered: Normal is zero, Team is one.
/// </summary>
public enum Purgatory_Type
{
    Normal,
    Team
}
