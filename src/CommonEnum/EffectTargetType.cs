namespace CommonEnum
{
    /// <summary>
    /// SkillDef.m_effectType as the target search reads it.
    /// </summary>
    public enum EffectTargetType
    {
        Enemy = 0,
        Friends = 1,
    }
}
