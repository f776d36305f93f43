/// <summary>
/// Stone stat kinds, implicitly numbered from zero with NONE first; Length, equal to twelve, counts
/// the entries before it.
/// </summary>
public enum Item_Stone_Type
{
    NONE,
    Item_Stone_Type_HP,
    Item_Stone_Type_Atk,
    Item_Stone_Type_Magic_Atk,
    Item_Stone_Type_Dow_Atk,
    Item_Stone_Type_Def,
    Item_Stone_Type_Magic_Def,
    Item_Stone_Type_Hit,
    Item_Stone_Type_Miss,
    Item_Stone_Type_Crit,
    Item_Stone_Type_Crit_Dodge,
    Item_Stone_Type_Exp,
    Length
}
