namespace CommonEnum
{
    /// <summary>
    /// SkillDef.m_recipientResLock.
    /// </summary>
    public enum IsLock
    {
        IS_TO_LOCK = 1,
    }
}
