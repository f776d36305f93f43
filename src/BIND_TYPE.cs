/// <summary>
/// Item.Bind: 1 is bound.
/// </summary>
public enum BIND_TYPE
{
    BIND = 1,
}
