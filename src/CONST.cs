/// <summary>
/// Fixed resource names: the starting model of each career, used while a character has no model
/// name of its own, and the weapon shown when a weapon's item definition is missing.
/// </summary>
public static class CONST
{
    public const string ZSINIT_MODEL = "ZS01_LV01_BuYi";
    public const string FSINIT_MODEL = "FS02_LV01_BuYi";
    public const string DSINIT_MODEL = "DS01_LV01_BuYi";
    public const string COMMON_WEAPON = "Common_Weapon";
}
