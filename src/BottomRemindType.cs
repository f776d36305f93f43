/// <summary>
/// Index of a badge in ButtomTips.m_bottomReminds (the full refresh sets badges 0 to 8 in this order);
/// None is negative and asks for a full refresh.
/// </summary>
public enum BottomRemindType
{
    None = -1,
    EquipIntensify = 0,
    EquipLStart = 1,
    GemCompound = 2,
    Medal = 3,
    Wing = 4,
    Mail = 5,
    Skill = 6,
    Guild = 7,
    Team = 8,
}
