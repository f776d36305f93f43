/// <summary>
/// SkillDef.m_effectType as the skill states switch on it: 1 target, 2 direction, 3 and 4 position effects.
/// </summary>
public enum SkillEffectType
{
    TargetEffect = 1,
    DirectionEffect = 2,
    PostionTarget = 3,
    PostionSelf = 4,
}
