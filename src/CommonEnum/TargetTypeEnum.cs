/*
 * Five target kinds, 0 to 4; an unset value reads as None.
 */
namespace CommonEnum
{
    /// <summary>
    /// SkillDef.m_targetType.
    /// </summary>
    public enum TargetTypeEnum
    {
        None = 0,
        self = 1,
        Custom = 2,
        Custom_player = 3,
        team = 4,
    }
}
