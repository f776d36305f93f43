/// <summary>
/// 寻宝 界面广播
/// </summary>
public enum Treasure_UIType
{
	/// <summary>
	/// Treasure is 0, Bag is 1 and Redeem is 2.
	/// </summary>
	Treasure = 0,
	Bag,
	Redeem,
}
