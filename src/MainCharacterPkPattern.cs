/// <summary>
/// PK modes numbered from one, Peace first through GoodOrEvil five.
/// </summary>
public enum MainCharacterPkPattern
{
    PkPattern_Peace = 1,
    PkPattern_Team,
    PkPattern_Faction,
    PkPattern_All,
    PkPattern_GoodOrEvil,
}
