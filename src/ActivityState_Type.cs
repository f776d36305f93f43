/// <summary>
/// Close is 0, so an activity whose state is never set reads as closed.
/// </summary>
public enum ActivityState_Type
{
    Close = 0,
    Open = 1,
}
