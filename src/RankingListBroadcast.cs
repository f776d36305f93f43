public enum RankingListBroadcast
{
	/// <summary>
	/// These values are implicit and follow order; the three suffixed name buttons run M, P, W as
	/// 5, 6, 7.
	/// </summary>
	Show,//显示
	Hide,//隐藏
	RankingListOption,//排行榜选项
	ItemButtonClick,//名字下的按钮点击
	NameButtonClick, // 玩家名字的玩家
	NameButtonClickM, // 玩家名字的战士
	NameButtonClickP, // 玩家名字的法师
	NameButtonClickW, // 玩家名字的道士
	TopListOption,//垃圾排行-人物选项
}
