/// <summary>
/// Item.Param5: whether an equipment can be baptized.
/// </summary>
public enum XILIAN_SWITCH
{
    LIVETYPE_NO = 0,
    LIVETYPE_YES = 1,
}
