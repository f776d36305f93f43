/// <summary>
/// 转盘类型
/// </summary>
public enum Turntable_Type
{
	/// <summary>
	/// None is 0, so Free is 1, Once is 2 and TenTime is 3.
	/// </summary>
	None =0,
	Free,
	Once,
	TenTime,
}
