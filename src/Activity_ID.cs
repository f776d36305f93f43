/// <summary>
/// Activity ids (ActivityDef.m_id). HighAwards is 38, the id Processergs2c_get_active_award checks for it.
/// </summary>
public enum Activity_ID
{
    HighAwards = 38,
}
