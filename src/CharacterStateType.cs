/// <summary>
/// Implicitly numbered states, from IDLE_STATE at 0 (the default) to GROW_STATE at 7.
/// </summary>
public enum CharacterStateType
{
    IDLE_STATE,
    FIGHT_IDLE_STATE,
    MOVE_STATE,
    PUSH_MOVE_STATE,
    SKILL_STATE,
    HIT_STATE,
    DEAD_STATE,
    GROW_STATE,
}
