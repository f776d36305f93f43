/// <summary>
/// These values are fixed explicitly from 1 to 3.
/// </summary>
public enum Specialunlock_Type
{
    /// <summary>
    /// 特权副本
    /// </summary>
    PrivilegeCopy = 1,
    /// <summary>
    /// 随身仓库
    /// </summary>
    CarryStore = 2,
    /// <summary>
    /// 魂兽分解
    /// </summary>
    BreakDown = 3
}
