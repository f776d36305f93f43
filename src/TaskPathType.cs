/// <summary>
/// Task path stages: Receive zero, Complete one, Target two.
/// </summary>
public enum TaskPathType
{
    Receive,
    Complete,
    Target
}
