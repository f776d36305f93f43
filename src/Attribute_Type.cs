/// <summary>
/// Attribute ids of item attributes (the keys of the attribute dictionaries, as the server sends them).
/// The ids follow Helpers.GetAttributeStringByType and UIUnlockFunctionShow; Refelect has no entry there.
/// </summary>
public enum Attribute_Type
{
    Max_HP = 2,
    MoveSpeed = 4,
    Min_PhyAttack = 6,
    Max_PhyAttack = 7,
    Min_MagAttack = 8,
    Max_MagAttack = 9,
    Min_TasAttack = 10,
    Max_TasAttack = 11,
    Phy_Defen = 12,
    Mag_Defen = 13,
    Hit_Rate = 14,
    Lose_Rata = 15,
    Attack_Speed = 16,
    Tenacity = 17,
    Refelect = 18,
    DefenOverLook = 20,
    SuckBlood = 22,
    CRI = 26,
    CriticalHit = 27,
    Resist = 28,
}
