namespace CommonEnum
{
    /// <summary>
    /// Copy_infoDef.m_mapType of the copy tabs; UICopy opens on type 1 (the single copy tab), and type 3
    /// copies share their counts (CopyMapManager).
    /// </summary>
    public enum DuplicateType
    {
        JinBiZhongXin = 1,
        BackPack = 2,
        ComeWell = 3,
        WanMoDian = 4,
    }
}
