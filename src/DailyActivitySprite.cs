/// <summary>
/// Positions in the SpriteArray of an activity time button, one sprite per daily activity.
/// </summary>
public enum DailyActivitySprite
{
    SandCityWar = 0,
    ExorciseDemons = 1,
    BraveTrials = 2,
    Feast = 3,
    Fam = 4,
    MonsterSiege = 5,
    KungFu = 6,
    FamTreasure = 7
}
