/// <summary>
/// Cost kind in a skill cost string; UISkillInfo checks kind 3 against the bound coin.
/// </summary>
public enum Type_Cost
{
    Type_Cost_Ybindcoin = 3,
}
