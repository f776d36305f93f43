using SingleInstance;

/// <summary>
/// The boss summoned with a summon item: where it stands (map, line, position, monster). Opening and
/// closing are told to the UI through Summon_Boss and Summon_Boss_Dead.
/// </summary>
public class SummonManager : SingleInstance<SummonManager>
{
    public int m_mapID;
    public int m_lineID;
    public int m_posX;
    public int m_posY;
    public int m_monsterID;

    /// <summary>
    /// leftTime is the boss's remaining life in seconds; isSelf is true when the player summoned it.
    /// </summary>
    public void OpenWorldBoss(float leftTime, bool isSelf)
    {
        SingleInstance<UIEventManager>.instance.OnEvent<float, bool>(UIEventEnum.Summon_Boss, leftTime, isSelf);
    }

    public void CloseWorldBoss()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Summon_Boss_Dead);
    }
}
