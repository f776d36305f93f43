using UnityEngine;

/// <remarks>
/// 根据相关设计统一驼峰法命名
/// </remarks>
public enum VipAwardState_Type
{
    /// <summary>
    /// Values are explicit, 0 to 2; CantGet is the default, so an unset state never reads as
    /// claimable.
    /// </summary>
    CantGet = 0,
    CanGet = 1,
    IsGet = 2
}
