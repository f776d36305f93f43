namespace CommonEnum
{
    /// <summary>
    /// Camp ids as GamePlayerInfo.m_camp and CampManager.m_campID hold them (ints); 0 is no camp.
    /// </summary>
    public static class CampBattle
    {
        public const int NONE = 0;
        public const int DUSK = 1;
        public const int DAWN = 2;
    }
}
