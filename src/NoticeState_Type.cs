/// <summary>
/// 公告状态类型
/// </summary>
public enum NoticeState_Type
{
	/// <summary>
	/// 普通
	/// </summary>
	Normal = 0,
	/// <summary>
	/// 热门
	/// </summary>
	HOT,
	/// <summary>
	/// 最新
	/// </summary>
	NEW,
}
