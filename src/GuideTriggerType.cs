/// <summary>
/// Task trigger kinds numbered 1 to 3; no member has value 0.
/// </summary>
public enum GuideTriggerType
{
    AcceptTask = 1,
    FinishTask = 2,
    TaskEndPoint = 3,
}
