/*
 * Identifiers for UI events, grouped by feature under heading comments. Only NONE, ControlKey_Move
 * and ControlKey_Stop have explicit numbers. Every later member counts up by one in declaration
 * order, so a member's value depends on every member above it. Heading comments and blank lines
 * take no value. The closing block reuses existing values under other names instead of adding new
 * ones. Inserting or removing a member shifts everything below it, which matters for any code that
 * stores, sends or compares the raw integers.
 */
using UnityEngine;

public enum UIEventEnum
{
    /// <summary>
    /// Zero, so default(UIEventEnum) and any unset field of this type read as NONE.
    /// </summary>
    NONE = 0,
    /// <summary>
    /// These two values are set by hand. The next member, LoginServerConnectSuccess, takes 3
    /// implicitly.
    /// </summary>
    ControlKey_Move = 1,
    ControlKey_Stop = 2,
    LoginServerConnectSuccess,
    GameServerConnectSuccess,
    BLL_UI_Flush,
    MapServerLogin,
    ServerChoice,
    ServerTable,
    ServerChoiceClose,
    BLL_UI_HintRefresh,
    /// <summary>
    /// UI_BLL_FriendOnClick is 11. This run of friend click and change events ends with
    /// UI_BLL_RevengeOnClick at 22.
    /// </summary>
    UI_BLL_FriendOnClick,
    UI_BLL_FriendValidateOnClick,
    UI_BLL_NearbyOnClick,
    UI_BLL_BlacklistOnClick,
    UI_BLL_EnemyOnClick,
    UI_BLL_FriendExitOnClick,
    UI_BLL_AddFriendByIdOnChange,
    UI_BLL_AddFriendByNameOnChange,
    UI_BLL_AddFriendOnClick,
    UI_BLL_BlacklistDeleteOnClick,
    UI_BLL_EnemyDeleteOnClick,
    UI_BLL_RevengeOnClick,
    BLL_UI_FriendSystemRefresh,
    BLL_UI_FriendSystemShow,
    BLL_UI_FriendSystemHide,
    //聊天系统
    Social_Hide,
    /// <summary>
    /// Social_Hide, above, is 26, directly after BLL_UI_FriendSystemHide at 25, even with the
    /// heading comment between them, and this member is 27.
    /// </summary>
    Social_Chat_Show,               //聊天系统事件类型
    Social_Chat_MinChat,            //实现最小化显示聊天
    Social_Chat_Init,               //初始化聊天系统聊天框
    Social_Chat_Private_Init,       //初始化私聊
    Social_Chat_Reminder,           //红点提示
    /// <summary>
    /// This member has its own value, 32, separate from Social_Chat_Reminder at 31, so a listener
    /// on one name never receives the other.
    /// </summary>
    Social_Chat_Reminder_1,           //红点提示
    Social_Chat_Private_Reminder,	//私聊红点提示
    Social_Reminder,				//社交红点提示
    Social_Private_Reminder,		//私聊红点提示
    Social_Chat_Insert,             //插入聊天信息
    Social_Chat_Portrait,           //点击聊天头像  
    Social_Friend_Show,             //显示好友列表
    Social_Friend_Operation,        //请求好友操作
    Social_Voice_Room_Go_Result,    //播放语音进入语音房间视频
    Social_Voice_Room_Exit_Result,  //播放语音进入语离开语音房间
    Social_Voice_Yet_Play,          //播放语音进入视频结束
    Social_Chat_Private_New,        //建立新的私聊
    //快捷键
    QuickItemInit,          //初始化
    QuickItemSelect,
    //技能
    BLL_UI_SetQuickItem,	//设置快捷栏内容
    BLL_UI_UpdateQuickItemNumber,   //更新数量
    //跑马灯
    BLL_UI_MarqueeFlush,	//刷新跑马灯
    BLL_UI_MarqueeOtherFlush,//刷新其他玩家的跑马灯
    BLL_UI_HornFlush,		//刷新即时喇叭
    BLL_UI_NoticeFlush,		//刷新系统公告
    BLL_UI_NoticeClick,		//系统公告点击回调
    //主界面
    AnimatorEnabled,
    SkillButton,
    ServerLVLimit,
    BindHeadName,//绑定头像名称
    BindMonsterHpInfoChang,//绑定怪物血条显示
    BindLeagueChange,
    BindCampState,//绑定头像名称旁边的阵营图片
    /// <summary>
    /// MainHeadHpInfoChange is 60. MainPlayerHPChange at the end is defined by name, so it stays
    /// equal to this member even if members above are added or removed.
    /// </summary>
    MainHeadHpInfoChange,
    MainHeadMpInfoChange,
    MainHeadLevelInfoChange,
    MainHeadVipLvChange,  //玩家Vip等级改变 
    /// <summary>
    /// VipReminder sits between the two head groups and takes 64. That makes OtherHeadHpInfoChange
    /// 65, so each Main and Other pair differs by five: Hp 60 and 65, Vip 63 and 68.
    /// </summary>
    VipReminder,          //Vip红点提示
    OtherHeadHpInfoChange,
    OtherHeadMpInfoChange,
    OtherHeadLevelInfoChange,
    OtherHeadVipLvChange,
    StateSet,
    SkillUse,
    SkillDragStart,//改变技能图标位置
    SkillDratStay,//改变技能图标位置交换技能图标位置
    SkillCDToOver,//技能CD结束
    MinMapChange,
    LineChange,
    LineMax,
    MainPlayerExpChange,
    MainPlayerMaxExpChange,
    MainPlayerPropertyChange,
    MainPlayerEquipChange,
    MainPlayerWeaponChange,
    MainPlayerPanelModelChange,
    MainPlayerClotheChange,
    /// <summary>
    /// The player bag events run List, Add, Remove, Change (84 to 87), but the warehouse events
    /// below run Add, Remove, Change, List (88 to 91). Matching members therefore do not differ by
    /// one fixed offset: MainPlayerBagList 84 pairs with WHouseBagList 91, while MainPlayerBagAdd
    /// 85 pairs with WHouseBagAdd 88.
    /// </summary>
    MainPlayerBagList,
    MainPlayerBagAdd,
    MainPlayerBagRemove,
    MainPlayerBagChange,
    WHouseBagAdd,
    WHouseBagRemove,
    WHouseBagChange,
    WHouseBagList,
    MainPlayerItemDrag,
    MainPlayerItemPress,
    WHouseItemDrag,
    WHouseItemPress,
    MainPlayerFightingChange,
    ChatItemShow,
    ShopItemChange,
    ShopItemCallBack,
    ShopOneKeyChange,
    ShopRecaver,
    ShopFlite,
    ShopChangeTitle,
    ShopOpenThis,
    MainPlayerMoneyChange,
    EquipIntensifyItemChange,
    EquipIntensifyRecaver,
    EquipIntensifyResult,
    WeaponIntensifyResult,
    EquipIntensifyRef,
    NewMessage,
    NewsTips,
    NewPropertise,

    /// <summary>
    /// Team_Show is 114, one past NewPropertise at 113. The team run ends with Kick_Member at 130,
    /// and members without a Team_ prefix, such as Join_Team, sit in the same unbroken run.
    /// </summary>
    Team_Show,
    Team_MyTeamRef,
    Team_NearTeamRef,
    Team_FriendOrNearyRef,
    Team_RequestRef,
    Team_NearTeamInfoRef,
    Team_InfoSelete,
    Team_FriendList,
    Team_InfoSee,
    Join_Team,
    Invite_Team,
    Refuse_Invite,
    Agree_Invite,
    Refuse_Join,
    Agree_Join,
    Leave_Team,
    Kick_Member,


    /// <summary>
    /// BottomBtns is 131, directly after Kick_Member. The blank lines between them take no value.
    /// </summary>
    BottomBtns,

    /// <summary>
    /// OpenBox is 132, so the skill group below starts at 133 with Skill_Selete.
    /// </summary>
    OpenBox,//打开背包

    //技能
    Skill_Selete,
    Refresh_SkillList,
    SkillType_Click,
    Skill_Learn_Button, //学习按钮
    Skill_Clean_Button, //洗点按钮
    Open_LearnFace,
    Refresh_Skill,
    Refresh_SkillInfo,
    Refresh_SkillSlot,
    SkillSlotData,
    SkillSlot_OnClick,
    OpenInterFace,
    
    /// <summary>
    /// SetSkillButton is 145, which is distinct from SkillButton at 54 in the main-interface group,
    /// so a handler for one is not called for the other.
    /// </summary>
    SetSkillButton,
    SetSkillSlot,
    Skill_Shader,
    //活动
    ActivityCallBack,

    //任务
    TaskFindWayBreakOff,

    /// <summary>
    /// TaskFindWayFinish is 150, directly after TaskFindWayBreakOff at 149, even with the blank
    /// line between them.
    /// </summary>
    TaskFindWayFinish,
    FindWayShow,
    ShoeRef,
    MainPlayerPKStateChange,
    MainPlayerPkValueChange,

    //美化
    EquipBaptizeItemChange,
    EquipBaptizeItemLock,
    EquipBaptizeRecaver,
    EquipBaptizeResult,
    EquipBaptizeChooseChange,
    EquipBaptizeRef,
    //宝石镶嵌
    GemInlayItemChange,
    GemInlayChooseChange,
    GemInlayItemRecaver,
    GemInlayTipsOpen,
    GemInlayRefresh,
    GemInlayEquipRef,
    //宝石合成
    GemCompoundItemChange,
    GemCompoundChooseChange,
    GemCompoundRecaver,
    GemCompoundOneKey,
    EquipRecostItemChange,
    EquipRecostChooseChange,
    EquipRecostRecaver,
    EquipRecostRef,
    EquipRecostItemLock,
    EquipRecostResult,
    EquipRecostOldHoleRef,
    EquipRecostRefInlay_Op,
    EquipRecostRefItem,
    //每日副本
    CopyMap_Refresh,
    CopyMap_Selete,
    CopyMap_SeleteClear,
    CopyMap_RefreshSelete,
    CopyMap_ModeSelete,
    CopyMap_NoMode,
    CopyMap_RefreshNumber,
    CopyMap_Over,
    CopyMap_RefreshTime,
    CopyMap_fairylandInit,

    InitPrerogativeCopy,     //初始化副本系统

    RefRightPanle, //刷新并进行到副本界面

    ShowPrerogativeCopy, //进行到副本界面

    UpdatePrerogativeCopy, //刷新副本界面

    CopyClearSelete,

    //阵营
    Camp_Ref,
    CampKill_Ref,
    MapTouchPress, //触摸长按
    MapCurrentMenusClick,//长按触摸菜单选项点击

    //拍卖
    Auction_BrowseCheak,
    Auction_BrowseGoodShow,
    Auction_BrowsePopClick,
    Auction_ConsignmentItemChange,
    Auction_ConsignmentRecaver,
    Auction_ShelfCheak,
    Auction_ShelfGoodShow,
    Auction_Shousuo,

    TriggerNextGuide,
    OverGuide,
    GuideSkillSlot,
    MissionPartyOpen,

    TopRightOpen,

    //商城

    Mall_SeleteButtonClick,
    Mall_Open,
    Mall_ItemSelete,
    Mall_Ref,

	//公会***工会***行会
    Guild_Find_TypeChange,
    Guild_Find_Ref,
    Guild_CreateItem_Ref,
    Guild_Create_Sus,
    Guild_Ref_Join,
    Guild_Show,
    Guild_Ref_Member,
    Guild_Ref_Apply,
    Guild_Init_Info,
    Guild_Ref_Info,
    Guild_Close_Give,
    Guild_InitFindFace,
    Guild_CopyOpen,
    Guild_CopyUpdateState,
    Guild_ShabakeOpen,
    Guild_ShabakeChangeLabel,
    Guild_ShabakeGuildList,
    Guild_ShabakeReward,
    Guild_ShabakeRewardPush,
    Guild_ShabakeJoinEffect,
    Guild_BossPush,
    Guild_ShabakePush,
    Guild_Shop_Ref,

    Cuild_BookHome_Ref,
    Guild_FightGround_Ref,

    // UI信息
    //角色信息
    PlayerInfoShow,
    PlayerInfoHide,

    //进度条
    ProgressPlay,
    ProgressClose,

    //地图名称
    ShowMapName,

    //功能开启UI
    UnLock_Function,
    UnLock_Property,

    //签到
    SignIn_Init,
    SignIn_Result,
    SerialSignIn_Result,
    SignIn_Enabled,

    //签到 + 连续签到
    SignIn_Reminder,

    //活动开启
    ActivityWillOpenNotice, //活动即将开始
    ActivityOpenNotice,     //活动开始
    ActivityWillCloseNotice,//活动即将结束
    ActivityCloseNotice,    //活动结束
    ActivityNoticeClose,    //主界面活动公告关闭

    //每日必做
    ActivityDailyShow,          //打开每日必做界面
    ActivityDailyHide,          //关闭每日必做界面
    ActivityDailyButtonClick,   //点击每日必做按钮
    ActivityDailyOpen,          //活动开始
    ActivityDailyClose,         //活动结束
    ActivityDailyReminder,      //活动未完成
   

    //活动奖励
    ActivityRewardShow,             //打开活动奖励界面
    ActivityRewardHide,             //关闭活动奖励界面
    ActivityRewardTabClick,         //点击活动奖励Tab页
    ActivityRewardButtonClick,      //点击活动奖励按钮
    ActivityRewardOpen,             //签到和vip礼包开始
    ActivityRewardClose,            //签到和vip礼包结束
    ActivityRewardStateChange,      //领取状态改变
    ActivityRewardReceiveSuccess,   //领取成功
    ActivityRewardReceiveFail,      //领取失败
    ActivityRewardReminder,			//红点提示
    ActivityRewardRefresh,          //刷新活动奖励内容
	ActivityVipChange,				//玩家VIP等级变化
    ActivityEveryDay,               //领取每日在线奖励

    //在线奖励
    OnlineStateChange,	//在线奖励领取发生改变

    //彩金转盘
    LotteryWillOpen,    //彩金转盘将要开启(开奖前一分钟)
    LotteryOpen, //彩金转盘开启
    LotteryClose, //彩金转盘关闭
    LotteryAward , //彩金转盘下注开奖
    Lottery_Update,//彩金转盘数据刷新
    Lottery_GoldUpdate,//通用货币改变
    Lottery_Refresh,//界面初始化
    Lottery_ResultRefresh,
    Lottery_TodayResultRefresh,
    Lottery_BetSuccess,//下注成功

    //七天登录
    SevenDaysWillOpen,
    SevenDaysOpen,//七日登录活动开启
    SevenDaysClose,//七日登录活动关闭
    SevenDaysButtonOnClik,
    SevenDaysTabButtonOnClik,

    SevenDaysRewardRefresh, //刷新领取奖励页面
    SevenDaysRewardProgressRefresh,//刷新签到进度文字显示

	SevenDaysShopLevelVipChange,
    SevenDaysShopSurplusChange,//限购返回
    SevenDaysActiveChange,//点击领取返回
    SevenDaysActiveReceiveReturn,     //签到领取
    SevenDaysRewardReminder,//红点提示
    SevenDaysShopReminder, //红点提示
    SevenDaysUnlock,//显示限购列表

	//评论
	CommentCheck,
	CommentShow,
	CommentHide,
	CommentStateChange,

	//梦境之旅
	DreamlandShow,
	DreamlandHide,
	DreamlandOnClick,

	//gift
	GiftShow,
	GiftHide,
	LoginGiftStateChange,

	//Turntable
	TurntableSuccess,
	TurntableFail,
	TurntableCountOrRankingChange,

	//point card
	PointCardChange,
	PointCardReceiveSuccess,
	PointCardReceiveFail,

	//LuckyTurntableMode
	LuckyTurntableShow,
	LuckyTurntableLuckyShow,
	LuckyTurntableDepotShow,
	LuckyTurntableDepotRefresh,
	LuckyTurntableCountRewardShow,
	LuckyTurntableRankingRewardShow,
	LuckyTurntableItemRefresh,
	LuckyTurntableAward,
	LuckyTurntableRecordRefresh,
	LuckyTurntableRewardRefresh,
	LuckyTurntableOpen,
	LuckyTurntableClose,

	//Worship
	WorshipShow,
	WorshipHide,
	WorshipFlower,
	WorshipRottenEgg,
	WorshipFlowerSuccess,
	WorshipFlowerFail,
	WorshipRottenEggSuccess,
	WorshipRottenEggFail,
	WorshipCoinSuccess,
	WorshipCoinFail,
	WorshipGoldSuccess,
	WorshipGoldFail,

	//RechargeRanking
	RechargeRankingShow,
	RechargeRankingClose,
	RechargeRankingRewardShow,     //显示奖励列表
	RechargeRankingRewardRefresh, //刷新奖励列表
	RechargeRankingRewardStateChange, //领取状态改变
	RechargeRankingListShow, //显示充值排行榜
	RechargeRankingListRefresh, //刷新充值排行榜


    //首充礼包
    FirstPayInit,
    FirstPayStateChange,
    FirstPayBtnState,

    //社交系统
    SocialShow,
    SocialHide,
	FriendReminder,//红点提示
	MailReminder,//红点提示
	
	//好友事件
	FriendInit,
	FriendOption,
	FriendOnClick,	//好友列表点击之后
	FriendAdd,
	FriendUpdate,
	FriendDelete,
	FriendOperation,       //好友操作
	FriendChat,

	//邮件事件
	MailClick,
	MailAdd,
	MailOpen,
	MailDelete,

    //深渊模式 目标屏蔽
    OpenTarget,
    CloseTarget,
    PurgatoryProgressUpdate,

    FeastOpen,

    FeastExpUpdate,
    FeastGoldUpdate,
    FeastBuy,

    //武神坛
    KungFuOpen,

    //决战沙城
    SandCityWar,
    SandCityWarUpdateInfo,

    // 镇妖塔
    ExorciseDemonsOpen,
    ExorciseDemonsUpdate,

    // 勇闯虎穴
    BraveTrialsOpen,
    BraveTrialsUpdate,

    // 惩妖除魔奖励
    ActivityAwardOpen,
    ActivityAwardUpdate,

    PurgatoryTeamProgressUpdate,

    //深渊
    PurgatoryInit, //初始化
    PurgatoryPlusSuccess,  //扫荡成功
    PurgatoryPlusFail, //扫荡失败
    PurgatoryBuyTimeSuccess, //购买次数成功
    PurgatoryBuyTimeFail,//购买次数失败
    PurgatorySweepSuccess,//开始扫荡成功
    PurgatorySweepFail, //开始扫荡失败
    PurgatoryDekaronSuccess, //挑战开始成功
    PurgatoryDekaronFail, //挑战开始失败
    PurgatorySuccessInit,//挑战胜利初始化
    PurgatoryFailInit,//挑战失败初始化
    PurgatorySweepsInit,//扫荡初始化
    PurgatoryReminder,//红点提示
    PurgatoryReset,//继续挑战
    PurgatoryTeamPlusSuccess,  //组队扫荡成功
    PurgatoryTeamPlusFail, //扫荡失败
    PurgatoryTeamBuyTimeSuccess, //购买次数成功
    PurgatoryTeamBuyTimeFail,//购买次数失败
    // 封测解锁按钮
    UnlockPackage,

    EquipMark,

    EnableSeleteLineButton,

    Refresh_Buff,

    //翅膀
    Refresh_Wing,       //刷新翅膀栏位                 
    Wing_LevelUp,       //翅膀升级

    MedalReader,//勋章读取完毕

    RegisterOver,

    // 竞技场
    ArenaOpen,                          // 打开竞技场
    ArenaChangePlayer,                  // 切换竞技场玩家
    ArenaMsg,                           // 竞技场信息
    ArenaTopRightTimeOut,               //竞技场匹配
    ArenaReminder,                      //竞技场红点提示

    //称号
    SeleceTitleItem,
    UpdateMineTitle,
    //强化
    Ref_StrongInterFace,
    Ref_StrongTypeSelete,

    Ref_WorldRef,
    Init_WorldFace,
    Ref_WorldRight,
    Ref_WorldListBtn,
    Ref_WorldListState,
    Ref_DailyList,
    Ref_DailyRemind,
    Summon_Boss,
    Summon_Boss_Dead,

    //微信分享
    WeChat_Init,			//初始化
    WeChat_BtnState,		//按钮状态

    //vip客户端内嵌链接
    VIPGuest_BtnState,//领取按钮状态

    //一元礼包
    OnePayShow,
    Ref_Grid,
    CloseOnePayButton,

    //强击榜
    HighAwards_SetInfo,
    HighAwards_RefreshInfo,
    HighAwards_RefreshLabInfo,
    HighAwards_State,
	HighAwards_Reminder, //红点提示
    //红点
    IntensifyReminder,  //强化
    MedalReminder,      //勋章
    StartUpReminder,    //升阶
    WingReminder,       //翅膀
    GuildReminder,      //工会
    //注册
    Register_UIOpen,

    //升阶
    EquipUpStartItemChange,
    EquipUpStartChooseChange,
    EquipUpStartRef,
    EquipUpStartRecaver,

    //武器更换外形
    WeaponChangeTexture,

    DiscountOpen,
    DiscountBtnRefresh,
    DiscountSelecte,
    DiscountBuy,
    DiscountRemind,

    //积分抢购

    IntegralRotate,
    UpdateTruntable,
    ShopingUpdate,
    ScoreOpenClose,
    ScoreRemind,

    // 藏宝图
    TreasueHuntActivityShow,           // 藏宝图活动开启
    TreasueHuntActivityClose,          // 藏宝图活动关闭
    TreasueHunt_Show,
    TreasueHunt_PrizePoolRef,       //奖池刷新
    TreasueHunt_ShowPrizeRef,       //查看奖励刷新
    TreasueHunt_HuntRef,         //寻宝区域 刷新
    TreasueHunt_RecordPersonel,       //寻宝记录 个人记录刷新
    TresueHunt_RecordFullServer, //寻宝记录 全服记录刷新
    TresueHunt_BagShow,       //百宝箱 显示
    TresueHunt_BagRef,        //百宝箱 刷新
    TreasueHunt_ExchangeCostRef,     //兑换界面 刷新
    TreasueHunt_RedeemInit,     //兑换初始化写在别处的 所以必须先写这个事件 但详细查看时不调用
    TreasueHunt_RecordExchange,       //寻宝记录 兑换记录刷新

    BottomReminds, //底部红点
    FucReminds,//功能开启

    BottomRemindsActive,//底部积分抢购红点动效

    GetPathInit,

    Boss_RefRem,
    SkillMovie_Show,

    GuildAuctionBidding,
    GuildAuctionOpen,
    PingValue,

    //设备信息
    BatteryChange,

    //沙巴克状态推送
    SandStatePush,

    //公会商站
    Guild_House_ExChange_Update,
    Guild_House_Cheack,
    Guild_House_Donate_Update,
    Guild_House_Donate_Item,
    Guild_House_Log,
    Guild_House_Recycle_Update,
    Guild_House_Open_Recaver,
    // CharacterBase.ChangeStates raises these; the head panels listen on the same events.
    MainPlayerHPChange = MainHeadHpInfoChange,
    MainPlayerMPChange = MainHeadMpInfoChange,
    MainPlayerLevelChange = MainHeadLevelInfoChange,
    MainPlayerVipChange = MainHeadVipLvChange,
    /// <summary>
    /// Each Target name equals its OtherHead counterpart, 65 to 68 in order, so subscribing under
    /// either name catches raises under both.
    /// </summary>
    TargetPlayerHPChange = OtherHeadHpInfoChange,
    TargetPlayerMPChange = OtherHeadMpInfoChange,
    TargetPlayerLevelChange = OtherHeadLevelInfoChange,
    /// <summary>
    /// The last member reuses an existing value, so the highest value in the enum belongs to
    /// Guild_House_Open_Recaver, the last implicitly numbered member.
    /// </summary>
    TargetPlayerVipChange = OtherHeadVipLvChange
}
