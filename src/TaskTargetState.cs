/// <summary>
/// Task target states: not started zero, going one, complete two.
/// </summary>
public enum TaskTargetState
{
    TargetNotStart = 0,
    TargetGoing = 1,
    TargetComplete = 2
}
