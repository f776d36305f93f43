public enum MallType
{
	/// <summary>
	/// None is 0 and the tabs follow as 1 to 5 in declaration order.
	/// </summary>
	None = 0,
	Day,//日常新品
	Gold,//金币
	Point,//积分
	Drug,//药品
	Gems,//宝石
}
