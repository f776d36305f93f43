namespace CommonEnum
{
    /// <summary>
    /// Sent as c2gs_recover_life.recover_type.
    /// </summary>
    public enum RecoverLife
    {
        OwnCashOfLog = 1,
        OwnCityItem = 2,
        Delay = 3,
        OwnCash = 4,
        StandAwayBuff = 5,
    }
}
