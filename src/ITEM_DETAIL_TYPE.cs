public enum ITEM_DETAIL_TYPE
{
    /// <summary>
    /// These values start at 1 and are set by hand, so an added entry needs its own explicit
    /// number.
    /// </summary>
    SKILL_BOOK       = 1,   // 技能书
    TransferReel     = 2,	//传送轴
	DoubleReel		= 3,	//双倍卷轴
	AnyDoubleReel	= 4,	//任意双倍卷轴
	HP				= 5,
	Mp				= 6,

}
