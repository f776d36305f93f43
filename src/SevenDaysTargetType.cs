/// <summary>
/// Seven-day target types (SevenactiveDef.m_type).
/// </summary>
public enum SevenDaysTargetType
{
    SkillUpgrade = 1,
    ComprehensionReachLevel = 2,
    EquipBaptize = 3,
    EquipVariant = 4,
    EquipExceltProperty = 5,
}
