namespace CommonEnum
{
    /// <summary>
    /// MonsterPropertyDef.m_monster_type (an int).
    /// </summary>
    public static class Monster_Type
    {
        public const int LOW = 1;
        public const int Normal = 2;
        public const int Epic = 3;
    }
}
