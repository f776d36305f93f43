using System;

/// <summary>
/// Each value equals its multiplier, so Double is 2 and FiveTime is 5; there are no values 3 or 4.
/// </summary>
public enum Offline_Type
{
	/// <summary>
	/// 免费挂机
	/// </summary>
	Free = 1,
	/// <summary>
	/// 双倍挂机
	/// </summary>
	Double = 2,
	/// <summary>
	/// 五倍挂机
	/// </summary>
	FiveTime = 5,
}
