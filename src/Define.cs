/// <summary>
/// Gathers the client's shared values in one class that has no methods: result and mode codes,
/// limits and timings, scene and resource names, and integer keys for text, sound and sprite
/// tables. It also holds two-element string arrays that pair a key written as a string with a text,
/// plus format templates, two colors and a few settings. Every value is read by outside code as
/// Define.Name. The const members are fixed when code is compiled, and the static readonly arrays
/// fix only the array reference. The plain static fields (the colors, address and URL templates,
/// versions, IssueName, ShowName) are shared state that any code can reassign at run time. Several
/// groups reuse the same numbers, so a value has meaning only together with the group it was taken
/// from.
/// </summary>
public class Define {
    /// <summary>
    /// 0 is the only success value and 1 to 3 are three separate failures. A single test against
    /// SignIn_Success therefore separates success from every failure listed here. No two of these
    /// four share a value, so a switch can still tell the failures apart.
    /// </summary>
    public const int SignIn_Success = 0;
    public const int SignIn_OrderError = 1;
    public const int SignIn_ReceiveError = 2;
    public const int SignIn_LevelLimit = 3;
    /// <summary>
    /// These reset-period codes reuse 1 and 2, which also mean SignIn_OrderError and
    /// SignIn_ReceiveError above. A raw 1 can't show which group it came from, so keep result codes
    /// and reset codes in separate variables. Mixing both groups in one switch gives equal case
    /// labels, which C# rejects at compile time.
    /// </summary>
    public const int SignIn_ResetDay = 1;
    public const int SignIn_ResetMonth = 2;
    //测试场景
    public const string EMPTYSCENE = "Login";
    /// <summary>
    /// Scene names compare as case-sensitive strings with ==. EMPTYSCENE is "Login" while LOGIN
    /// below is "login", so those two never match. INITSCENE and SCENE differ only by a suffix, so
    /// a check that uses StartsWith(INITSCENE) would accept both of them.
    /// </summary>
    public const string INITSCENE = "xuanren";
    /// <summary>
    /// Like every const here, this value is copied into the code that uses it when that code is
    /// compiled, so a change only takes effect in code rebuilt against it. A const int can also
    /// serve as a case label, an array size or an attribute argument; the plain static fields near
    /// the end of the class cannot.
    /// </summary>
    public const int SMSMAXNUMBER = 50;
    public const int SIGNINDAY = 28;
    /// <summary>
    /// Taken as an inclusive highest index, 4 covers five slots: 0, 1, 2, 3 and 4. A loop written i
    /// &lt; SERIALSIGNIN stops at 3 and skips the last slot, while i &lt;= SERIALSIGNIN visits all
    /// five.
    /// </summary>
    public const int SERIALSIGNIN = 4;//连续登陆 0-4 对应money
    //vip 等级
    public const int VIPLVMAX = 10;
    /// <summary>
    /// Used as a cap, the form of the check decides the limit. With count &gt;= FRIENDNUMMAX, the
    /// 20th entry is accepted and the 21st is refused. With count &gt; FRIENDNUMMAX, a 21st entry
    /// still fits.
    /// </summary>
    public const int FRIENDNUMMAX = 20;

    //好友邀请消失时间
    public const float FRIENDTIME = 10;
    /// <summary>
    /// This value is a float, while the next two timers are long. In an expression that mixes them,
    /// the long is promoted to float. Storing a float in a long needs an explicit cast, which
    /// truncates: (long)1.8f is 1.
    /// </summary>
    public const float PURGATORYFAILTIME = 10f;
    public const long PURGATORY_AUTO_TIME = 10;  //炼狱自动返回时间
    /// <summary>
    /// 30 here against 10 for PURGATORY_AUTO_TIME. Neither constant carries a unit, so each must be
    /// compared with timer values in the same unit as the code that reads it.
    /// </summary>
    public const long RESURGENCE_AUTO_TIME = 30;  //炼狱失败自动复活时间
    /// <summary>
    /// The f suffix is required: 1.8 alone is a double and cannot initialize a const float without
    /// it.
    /// </summary>
    public const float PURGATORYFAILDELAYTIME = 1.8f;
    //阵营战出现任务延迟
    public const float CAMPTASKDELAY = 0.5f;
    //活动奖励图标最大个数
    public const int ACTIVITYPRIZEMAXNUM = 4;
    /// <summary>
    /// LOGIN has the same value as loginComplete further down, so the two names compare equal. They
    /// can't both appear as case labels in one switch on a string.
    /// </summary>
    public const string LOGIN = "login";
    public const string SCENE = "xuanren01";

    /// <summary>
    /// This is a plain int threshold. Compared with &gt;=, level 10 itself passes; compared with
    /// &gt;, the first passing level is 11.
    /// </summary>
    public const int INT_TASK_GRADE = 10; //任务播放等级
    /// <summary>
    /// Taken as an exact length, a 16-character code matches. string.Length also counts surrounding
    /// spaces, so two spaces plus 16 characters gives 18 unless the input is trimmed first.
    /// </summary>
    public const int INT_CDKEY_LENGTH = 16; //礼包码长度
    /// <summary>
    /// This is a long, so int operands mixed with it widen to long without a cast. 180 * 1000 gives
    /// 180000, far inside the long range.
    /// </summary>
    public const long LONG_ACTIVITY_TIME_LIMIT = 180; //活动3分钟时间

    /// <summary>
    /// string.Length counts UTF-16 code units. Six common CJK characters give a length of 6, but a
    /// character outside the Basic Multilingual Plane counts as 2, so such a name reaches the limit
    /// sooner.
    /// </summary>
    public const int USER_NAME_LENGTH = 6; //用户名称长度限制

    //角色衣服
    public const string WARRIOR_BASE_CLOTHES = "ZS01_LV01_BuYi";
    /// <summary>
    /// Each outfit name must match its resource exactly, including case. None of these strings is
    /// derived from another, so the base entry and the display entry for a career have to be
    /// changed separately.
    /// </summary>
    public const string MASTER_BASE_CLOTHES = "FS02_LV01_BuYi";
    public const string TAOIST_BASE_CLOTHES = "DS01_LV01_BuYi";
    public const string WARRIOR_MAX_CLOTHES = "ZS01_Display";
    public const string MASTER_MAX_CLOTHES = "FS01_Display";
    public const string TAOIST_MAX_CLOTHES = "DS01_Display";
    public const string PET_ATL_CLOTHES = "BB_KuLou_Lv01";

    //聊天模块/密聊最大记录条数
    public const int MAX_RECORD_NUM = 50;
    //仓库总条数
    public const int MAX_DEPOT_NUM = 400;
    //仓库一页显示40条
    public const int Page_DEPOT_NUM = 40;
    //寻宝 仓库最大240格
    public const int Max_HuntDEPOT_NUM = 240;

    //finish task effect id
    public const string EFFECT_FINISH_TASK = "ui_wanchengrenwu";

    //CommonTips Contents表的ID
    #region Contents
    //设置30级错误提示
    public const int ID_Role_Level = 10113;
    //选择服务器错误提示
    public const int ID_Server_Area = 10112;
    /// <summary>
    /// 320701 falls outside the 101xx run of its neighbours. These keys are not ordered, so none
    /// can be computed from another, and each must be read from its own constant.
    /// </summary>
    public const int ID_Server_Weihu = 320701;
    //选择服务器错误提示-已绑定角色服务器
    public const int ID_Server_HaveRole = 10114;
    //账号为空错误提示
    public const int ID_Account_Is_Empty = 10117;
    //密码为空错误提示
    public const int ID_Password_Is_Empty = 10118;
    //角色名为空提示
    public const int ID_RoleName_Is_Empty = 10119;
    //服务器上没有角色删除
    public const int ID_No_Role_Need_Delete = 10120;
    //确认是否删除角色提示
    public const int ID_Sure_Delete_Role = 10121;
    //没有选中角色
    public const int ID_No_Choice_Role = 10122;

    //登陆异常所有错误码用这个标识
    public const int ID_Login_Tips = 1030;

    //名字前缀
    public const int ID_Name_Keyword = 10110;
    //名字前缀
    public const int ID_FactionName_Keyword = 10166;
    //对象面板菜单设置
    //密聊
    public const int ID_Private_Chat = 10124;
    //查看信息
    public const int ID_See_Info = 10125;
    //添加好友
    public const int ID_Add_Friend = 10126;
    //组队邀请
    public const int ID_Request_To_Team = 10127;
    //背包已满
    public const int ID_BagFull = 70034;
    //仓库已满
    public const int ID_StorehouseFull = 70382;
    //拍卖行条件
    public const int ID_AuctionHouseCondition = 900122;
    //曜晶分解条件
    public const int ID_DecomposeHint = 901055;
    //截图条件
    public const int ID_QuickItem_Exhausted = 10115;
    public const int ID_No_Set_QuickItem = 10116;
    //截图
    public const int ID_QuickItem_Title = 32401;
    public const int ID_QuickItem_Tips = 32402;
    //确定、取消
    public const int ID_Sure = 70001;
    public const int ID_Cancel = 70002;
    //元宝不足、充值
    public const int ID_Paycheck = 70339;
    /// <summary>
    /// 10030 is also the value of ID_Purgatory_SureSpend and ID_Activity_CardBuy. Any of the three
    /// names yields the same int, and code that receives it cannot tell which name was meant.
    /// </summary>
    public const int ID_Buy = 10030;
    //前往
    public const int ID_GetPath = 901112;
    public const int ID_AutoResurgence = 901120;
    //金币不足
    public const int ID_GoldLess_Paycheck = 100016;
    public const int ID_DoubleReelHint = 901431;
    //目标地图等级受限
    public const int ID_TargetMapLimitLevel = 940601;
    #endregion

    #region  Lauguage 
    //本频道
    public const int ID_Chat_CurrentChannel = 10001;
    //组队频道
    public const int ID_Chat_TeamChannel = 10002;
    //家族频道
    public const int ID_Chat_FactionChannel = 10003;
    //阵营频道
    public const int ID_Chat_CampChannel = 10004;
    //世界频道
    public const int ID_Chat_WorldChannel = 10005;
    //密聊频道
    public const int ID_Chat_PrivateChannel = 10006;
    //系统频道
    public const int ID_Chat_SystemChannel = 10007;

    // 【世界】-- 102134：“”说：""
    public const int ID_Chat_PlayerSay = 10009;
    // 【密语】-- 对方 102135：“”说：""
    public const int ID_Chat_SelfToPlayerSay = 10010;
    // 【密语】-- 自己 102135：“自己”说：""
    public const int ID_Chat_PlayerToSelfSay = 10011;

    // 你已发起语言聊天，点击发送语音聊天完成录音。
    public const int ID_Chat_SelfSay = 10014;
    // “”对你说：你已发起语言聊天，点击发送语音聊天完成录音。
    public const int ID_Chat_Display = 10015;
    public const int ID_Chat_Player = 10017;
    // 你对“”说：你已发起语言聊天，点击发送语音聊天完成录音。
    public const int ID_Chat_Self = 10018;

    // 私聊对象
    public const int ID_Chat_PrivateName = 10025;
    //天聊语音语音已暂停发送
    public const int ID_Chat_VoIP_No = 901074;
	//世界
    public const int ID_Chat_World = 30117;
    //黑名单
    public const int ID_Chat_Yet_Exist_Display = 10123;
    //当前聊天室已存在
    public const int ID_Chat_Yet_Exist_Room = 906512;
    //玩家不在线
    public const int ID_Chat_Not_Online = 906513;
    /// <summary>
    /// 906515 to 906518 follow ID_Chat_Yet_Exist_Room and ID_Chat_Not_Online at 906512 and 906513.
    /// This chat run has no constant at 906514, so adding an offset to its first key lands on the
    /// wrong entry from the third step onward.
    /// </summary>
    public const int ID_Friend_Apply = 906515;
    public const int ID_Voice_Time_Most_Limit = 906516;
    public const int ID_Voice_Time_Least_Limit = 906517;
    public const int ID_Voice_Tips= 906518;
    //冷却中
    public const int ID_Chat_Time_Limit = 70033;
    //世界聊天需要30等级
    public const int ID_Chat_World_Level_Limit = 902371;
    //XX级后可开启
    public const int ID_Chat_Current_Level_Limit = 902372;
    #endregion



    //任务系统
    //任务未完成
    public const int ID_Task_Main_NotCompleted = 11101;
    //完成任务
    public const int ID_Task_Main_Completed = 11102;
    //已接任务
    public const int ID_Task_YetReceived = 11103;
    //可接任务
    public const int ID_Task_CanReceived = 11104;
    //完成任务
    public const int ID_Task_Completed = 11105;
    //主线追踪
    public const int ID_Task_NPC_MainFeeder = 11114;
    //日常任务
    public const int ID_Task_NPC_Daily = 11115;
    //已完成任务
    public const int ID_Task_NPC_MainFeeder_Completed = 11116;
    //已完成日常
    public const int ID_Task_NPC_Daily_Completed = 11117;
    //主线未完成
    public const int ID_Task_NPC_MainFeeder_NotCompleted = 11118;
    //未完成任务
    public const int ID_Task_NPC_Daily_NotCompleted = 11119;
    //任务完成数
    public const int ID_Task_TargetNumber = 11120;
    //暂无任务
    public const int ID_Task_NoTask = 900302;
    //放弃任务
    public const int ID_Task_GiveUp = 10111;

    /// <summary>
    /// The guild task keys 920304 to 920306 are listed out of numeric order, with 920306 first.
    /// ID_Task_FactionSureTurnIn at 920522 lies in another run, so neither sorting by value nor
    /// adding offsets matches these names.
    /// </summary>
    public const int ID_Task_FactionLoop = 920306;
    public const int ID_Task_FactionPleaseTurnIn = 920304;
    public const int ID_Task_FactionTurnInError = 920305;
    public const int ID_Task_FactionSureTurnIn = 920522;
    /// <summary>
    /// The task type keys run from 920220 to 920224 in the order main, feeder, daily, faction,
    /// offer, so 920220 + i maps i = 0 to 4 in that order. The type-name keys further down do not
    /// follow this pattern.
    /// </summary>
    public const int ID_Task_MainType = 920220;
    public const int ID_Task_FeederType = 920221;
    public const int ID_Task_DailyType = 920222;
    public const int ID_Task_FactionType = 920223;
    public const int ID_Task_OfferType = 920224;
    public const int ID_Task_ReceiveTaskText = 920504;
    /// <summary>
    /// 80034 is shared with ID_GiftPacks_Receive and ID_Comment_GetReward. All three names produce
    /// one int, so code that receives it can't tell which context asked for it.
    /// </summary>
    public const int ID_Task_ReceiveAwardText = 80034;
    public const int ID_Task_TurnItemIn = 920505;
    public const int ID_Task_SureTurnIn = 920506;
    public const int ID_Task_OfferDes = 920508;
    public const int ID_Task_OfferTarget = 920510;
    public const int ID_Task_OfferReward = 920511;
    public const int ID_Task_OfferGet = 920512;
    public const int ID_Task_OfferTitle = 920509;
    public const int ID_Task_OfferTips = 920507;
    public const int ID_Task_OfferTipsStar = 920513;
    public const int ID_Task_OfferRefresh = 920514;
    public const int ID_Task_OfferCanGet = 920515;
    public const int ID_Task_OfferGoing = 920516;
    public const int ID_Task_OfferFinish = 920518;
    public const int ID_Task_OfferGetGo = 920519;
    public const int ID_Task_OfferRefreshTips1 = 920520;
    public const int ID_Task_OfferRefreshTips2 = 920521;
    /// <summary>
    /// 100016 is also ID_GoldLess_Paycheck and ID_CostLimit. Because the three are equal consts,
    /// putting any two of them as case labels in one switch does not compile.
    /// </summary>
    public const int ID_Task_OfferSpendLimit = 100016;
    public const int ID_Task_GuildTaskTips = 920310;

    public const int ID_Task_MainTypeName = 930201;
    public const int ID_Task_FeederTypeName = 930202;
    /// <summary>
    /// 70211 lies outside the 9302xx run of the other type-name keys. The main, feeder, stuff and
    /// offer names (930201 to 930204) cannot be reached from it by any offset.
    /// </summary>
    public const int ID_Task_DailyTypeName = 70211;
    public const int ID_Task_StuffTypeName = 930203;
    public const int ID_Task_OfferTypeName = 930204;
    public const int ID_Task_FactionTypeName = 930206;
    public const int ID_Task_TaskName = 930209;
    public const int ID_Task_TaskDes = 11109;
    public const int ID_Task_OfferTaskDes = 930205;
    public const int ID_Task_FactionTaskDes = 930207;
    public const int ID_Task_NotTask = 930208;
    public const int ID_Task_AutoTask = 10021;
    public const int ID_Task_GiveUpTask = 11112;
    public const int ID_Task_GetOfferTask = 930251;
    public const int ID_Task_GetFactionTask = 930252;
    public const int ID_Task_CompleteTask = 70320;

    //社交
    //好友
    public const int ID_Social_Friend = 80072;
    //邮件
    public const int ID_Social_Mail = 80073;
    //我的好友
    public const int ID_Social_MyFriend = 80001;
    //验证消息
    public const int ID_Social_FriendValidate = 80002;
    //附近玩家
    public const int ID_Social_NearbyPlayer = 80003;
    //等级
    public const int ID_Social_FriendLevel = 80004;
    //战力
    public const int ID_Social_FriendFighting = 80005;
    //操作
    public const int ID_Social_FriendOperation = 80006;
    //好友数量
    public const int ID_Social_FriendNumberText = 80007;
    //好友数量
    public const int ID_Social_FriendNumber = 80008;
    //申请好友
    public const int ID_Social_FriendAdd = 80009;
    //接受好友
    public const int ID_Social_FriendAgree = 80010;
    //拒绝好友
    public const int ID_Social_FriendRefuse = 80011;
    //全部接受
    public const int ID_Social_FriendAgrees = 80012;
    //全部拒绝
    public const int ID_Social_FriendRefuses = 80013;
    //申请好友附近
    public const int ID_Social_ApplyFriend = 80014;
    public const int ID_Social_Refresh = 80015;
    public const int ID_Social_AddFriend = 80016;
    //聊天附近
    public const int ID_Social_FriendChat = 80017;
    //组队附近
    public const int ID_Social_FriendTeam = 80018;
    //邮件
    public const int ID_Social_FriendMail = 80019;
    //删除
    public const int ID_Social_FriendDelete = 80020;
    //查看
    public const int ID_Social_FriendSee = 80021;
    public const int ID_Social_FriendSureAdd = 80023;
    public const int ID_Social_FriendCancelAdd = 80024;
    public const int ID_Social_FriendDeleteConfirm = 80025;
    public const int ID_Social_FriendAddTitle = 80026;
    public const int ID_Social_FriendInputText = 80027;
    /// <summary>
    /// The minute, hour and day keys are consecutive: 80037, 80038 and 80039. Adding an offset of
    /// 0, 1 or 2 to ID_Social_MailExpireMinute reaches each of them, but only while the three stay
    /// contiguous.
    /// </summary>
    public const int ID_Social_MailExpireMinute = 80037;
    public const int ID_Social_MailExpireHour = 80038;
    public const int ID_Social_MailExpireDay = 80039;
    public const int ID_Social_MailAttachment = 80041;
    public const int ID_Social_MailNumber = 80042;
    public const int ID_Social_MailReceives = 80043;
    public const int ID_Social_MailReceive = 80044;
    public const int ID_Social_MailDelete = 80045;
    /// <summary>
    /// 80072 is also ID_Social_Friend, so the two names are interchangeable wherever only the int
    /// is passed on.
    /// </summary>
    public const int ID_Social_FriendText = 80072;

    //console
    public const int Chat_System = 952061;//system频道
    public const int Chat_World = 952067;//world频道
    public const int Chat_Faction = 952060;//faction频道
    /// <summary>
    /// 10006 is the only key in this console group outside the 9520xx range. It equals
    /// ID_Chat_PrivateChannel, so one int serves both names.
    /// </summary>
    public const int Chat_Private = 10006;//private频道
    public const int Chat_Team = 952059;//team频道
    public const int Chat_Current = 952058;//current频道
    public const int Chat_Command = 906510;//command错误提示
    //锚点太多
    public const int Chat_Anchor = 952402;
    //集星魄还不到一升
    public const int Chat_Pointer = 902161;
    /// <summary>
    /// 952401 sits directly before Chat_Anchor at 952402, while Chat_Pointer at 902161 lies in a
    /// different range. Grouping by name here does not follow grouping by value.
    /// </summary>
    public const int Chat_YetExistPoint = 952401;//锚点已存在

    /// <summary>
    /// 炼狱
    /// </summary>

    #region 炼狱
    public const int ID_Purgatory_HistoryMaxLayer = 10026;
    public const int ID_Purgatory_HistoryMaxLayerNumber = 10027;
    public const int ID_Purgatory_Plus = 10028; 
    public const int ID_Purgatory_PlusNumber = 10029;
    /// <summary>
    /// 10030 again: ID_Buy and ID_Activity_CardBuy carry the same value.
    /// </summary>
    public const int ID_Purgatory_SureSpend = 10030;
    public const int ID_Purgatory_RuleTitle = 10031; 
    public const int ID_Purgatory_Rule = 10032; 
    public const int ID_Purgatory_LayerNumber = 10033; 
    public const int ID_Purgatory_RecommendFighting = 10034;
    public const int ID_Purgatory_BossLevel = 10035; 
    public const int ID_Purgatory_RewardTitle = 10036;
    public const int ID_Purgatory_SurplusTime = 10037;
    public const int ID_Purgatory_Sweeps = 10038; 
    //重置到当前最高层
    public const int ID_Purgatory_ResetCurrentLayer = 10203;
    public const int ID_Purgatory_Dekaron = 10039; 
    public const int ID_Purgatory_CurrentLayer = 10040; 
    public const int ID_Purgatory_BuyPlusHint = 10041; 
    public const int ID_Purgatory_BuyPlusLimit = 10042; 
    public const int ID_Purgatory_BuyTimeHint = 10043;
    public const int ID_Purgatory_BuyTimeVip = 10044; 
    public const int ID_Purgatory_BuyTimeLimit = 10045;
    public const int ID_Purgatory_KillBoss = 400019; 
    /// <summary>
    /// 70127 equals ID_SignIn_MonthSignInNumber. Code holding only the int cannot tell the
    /// purgatory kill count from the sign-in count.
    /// </summary>
    public const int ID_Purgatory_KillNumber = 70127; 
    public const int ID_Purgatory_Next = 400020;
    public const int ID_Purgatory_Leave = 400022; 
    public const int ID_Purgatory_FailTime = 70341; 
    public const int ID_Purgatory_FailLeave = 70342; 
    public const int ID_Purgatory_Target = 400023;
    public const int ID_Purgatory_Complete = 400024;
    public const int ID_Purgatory_CannotSweeps = 400025;
    public const int ID_Purgatory_SweepsReward = 400026;
    public const int ID_Purgatory_CannotDekaron = 400027;
    public const int ID_Purgatory_DekaronMax = 401056; 
    public const int ID_Purgatory_LimitUseProp = 70344; 
    public const int ID_Purgatory_AutoGoNext = 30118;
    public const int ID_Purgatory_AutoLeave = 30119;
    public const int ID_Purgatory_Normal = 360009;
    /// <summary>
    /// The team keys span 360001 to 360010 but are listed out of numeric order, and
    /// ID_Purgatory_Normal at 360009 sits inside that run. Nothing here maps a layer, rule or
    /// reward to an offset.
    /// </summary>
    public const int ID_Purgatory_Team = 360001;
    public const int ID_Purgatory_TeamLayer = 360003;
    public const int ID_Purgatory_TeamRule = 360004;
    public const int ID_Purgatory_TeamEnterNeedTeam = 360008;
    public const int ID_Purgatory_TeamPassTimeLabel = 360005;
    public const int ID_Purgatory_TeamPassTimeText = 360006;
    public const int ID_Purgatory_TeamPassLayerLabel = 360007;
    public const int ID_Purgatory_TeamRewardLabel = 360002;
    public const int ID_Purgatory_TeamRewardNumber = 360010;
    public const int ID_NoOperation = 70347;
    #endregion

    /// <summary>
    /// 副本
    /// </summary>

    #region 副本
    public const int ID_CostLimit = 100016;
    public const int ID_ExitCopy = 70311;
    #endregion

    /// <summary>
    /// 单人活动
    /// </summary>

    #region 单人活动
    public const int ID_OpenCountdown = 900238;
    public const int ID_Activitying = 10066;
    public const int ID_ActivityRemind = 10067;

    //战力赛
    public const int ID_BagIsFull = 10071;
    //签到
    //本月签到
    public const int ID_SignIn_MonthSignInText = 70126;
    //1/天数
    public const int ID_SignIn_MonthSignInNumber = 70127;
    //天
    public const int ID_SignIn_MonthSignInDayText = 70128;
    //连续签到
    public const int ID_SignIn_SerialDays = 70129;
    //签到
    public const int ID_SignIn_SignIn = 70130;
    //已领取
    public const int ID_SignIn_YetReceive = 70131;
    //领取
    public const int ID_SignIn_Vip = 70132;

    //活动中心
    //奖励面板
    public const int ID_Activity_RewardTab = 730001;
    //限时面板
    public const int ID_Activity_LimitTimeTab = 730002;
    //每日面板
    public const int ID_Activity_DailyTab = 730003;
    //返利
    public const int ID_Activity_RebateTab = 30090;
    //天榜
    public const int ID_Activity_RankingTab = 901951;
    //倒计时
    public const int ID_Activity_CountDown = 730004;
    public const int ID_Activity_CountDown1 = 730005;
    /// <summary>
    /// The int 730005 matches the string "730005" at index 0 of ID_Lottery_ActivityCountdownFormat.
    /// Comparing the two needs a conversion: int.Parse("730005") == ID_Activity_CountDown1 is true,
    /// but comparing the int with the string directly does not compile.
    /// </summary>
    public const int ID_Activity_CountDown2 = 730006;
    //开始时间
    public const int ID_Activity_TimeTitle = 730007;
    //活动说明
    public const int ID_Activity_ExplainTitle = 730008;
    //领取按钮
    public const int ID_Activity_Receive = 730009;
    //补领
    public const int ID_Activity_ReplenishReceive = 740001;
    //补领扣除
    public const int ID_Activity_ReplenishReceiveTips = 740002;
    //兑换
    public const int ID_Activity_Exchange = 901313;
    //未完成
    public const int ID_Activity_NotCanReceive = 730010;
    //前往按钮
    public const int ID_Activity_Goto = 400028;
    //CDKey
    public const int ID_Activity_CDKeyExchange = 400029;
    //输入CDKey
    public const int ID_Activity_InputCDKey = 400030;
    //输入礼包码
    public const int ID_Activity_InputCDKeyPay = 80000091;
    //输入礼包码错误
    public const int ID_Activity_InputCDKeyError = 901068;

    //元宝祈福
    //获得经验
    public const int ID_Activity_FeastGetExp = 400031;
    //获得元宝
    public const int ID_Activity_FeastGetGold = 400032;
    //购买2倍
    public const int ID_Activity_FeastBuyDouble = 400033;
    //倒计时
    public const int ID_Activity_FeastCountdown = 400034;
    //领取
    public const int ID_Activity_FeastGet = 10301;
    public const int ID_Activity_NoOpen = 900201;
    //活动已经结束，下次再来哦
    public const int ID_Activity_YetEnd = 900200;
    //活动时间
    public const int ID_Activity_CountDown3 = 900202;
    //活动什么时候开启
    public const int ID_Activity_FeastNoOpen = 900203;
    //芳华祈福 活动 元宝祈福
    public const int ID_Activity_FeastYetDouble = 730016;//您已购买2倍经验，累计签到可得双倍经验
    /// <summary>
    /// 730017 and 730018 follow 730016 above. They share the 7300xx range with the activity-center
    /// tab keys and ID_Activity_KungFuExit at 730027, but none of these runs are consecutive with
    /// each other.
    /// </summary>
    public const int ID_Activity_FeastBuy = 730017;//购买金币可获得双倍
    public const int ID_Activity_FeastExit = 730018;//退出活动
    public const int ID_Activity_MonsterSiegeNoOpen = 900242;//结束
    public const int ID_Activity_MonsterSiegeCanJion = 900243;//进入场景
    public const int ID_Activity_FamNoOpen = 900245;//刷新财神
    public const int ID_Activity_WillOpen = 900246;//即将开启
    public const int ID_Activity_FamExit = 900247;//退出财神
    public const int ID_Activity_NoOpenTips = 70352;//活动未开启!

    //活动
    public const int ID_Activity_TimeLimit = 901069;

    //Vip优惠活动
    public const int ID_Activity_VipDiscountTips = 30402;
    public const int ID_Activity_VipDiscountGoto = 30404;
    public const int ID_Activity_VipDiscountLevelLimit = 30406;

    //天榜
    //领先
    public const int ID_Activity_RankingLead = 901910;
    //无名次
    public const int ID_Activity_RankingNone = 901916;
    public const int ID_Activity_BuyGrowthFundGoto = 902153;
    public const int ID_Activity_BuyGrowthFundTips = 902154;

    //成长基金
    public const int ID_Online_Time = 80035;
    /// <summary>
    /// 80036 is also ID_Activity_CardReceive, and ID_Online_NotReceive at 32403 lies in an
    /// unrelated range.
    /// </summary>
    public const int ID_Online_Receive = 80036;
    public const int ID_Online_NotReceive = 32403;

    //礼包
    public const int ID_GiftPacks_Receive = 80034;
    /// <summary>
    /// 10070 matches the string key "10070" in ID_Lottery_RuleClose. The int form and the string
    /// form only compare after int.Parse or ToString.
    /// </summary>
    public const int ID_GiftPacks_IKnow = 10070;
    //已领取
    public const int ID_GiftPacks_YetReceive = 70131;

    //天运转盘
    //免费
    public const int ID_Turntable_Free = 10077;
    //一次
    public const int ID_Turntable_Once = 10078;
    //十次
    public const int ID_Turntable_TenTimes = 10079;
    //次
    public const int ID_Turntable_Times = 10080;
    //恭喜玩家xxx获得奖励，可惜你并未获得，下次再来试试吧！
    public const int ID_Turntable_Fail = 900262;
    //天运提示
    public const int ID_Turntable_Tips = 10095;
    //天运提示
    public const int ID_Turntable_TipsTitle = 900286;
    //天运中奖
    public const int ID_Turntable_Winning = 900287;

    public const int ID_Turntable_Count = 901117;
    public const int ID_Turntable_Ranking = 901118;

    //幻境修炼
    public const int ID_Dreamland_Title = 401150;
    public const int ID_Dreamland_PropTitle = 900225;
    public const int ID_Dreamland_Level = 30085;
    public const int ID_Dreamland_Goto = 30087;
    public const int ID_Dreamland_GotoLevel = 401175;
    public const int ID_Dreamland_GotoVipLevel = 401176;
    public const int ID_Dreamland_GotoGoldLess = 100048;
    public const int ID_Dreamland_GotoSure = 100049;

    //热血功夫
    public const int ID_Activity_KungFuNoOpen = 30115;
    public const int ID_Activity_KungFuLevelLimit = 30116;
    //分数
    public const int ID_Activity_KungFuScore = 30111;
    //击杀数
    public const int ID_Activity_KungFuKillNumber = 30112;
    //排名
    public const int ID_Activity_KungFuRanking = 30113;
    public const int ID_Activity_KungFuCountdown = 400035;
    public const int ID_Activity_KungFuRevive = 30110;
    public const int ID_Activity_KungFuReviveTips = 30109;
    //退出功夫
    public const int ID_Activity_KungFuExit = 730027;

    //沙城战
    public const int ID_SandCityWarHonour0 = 901300;
    /// <summary>
    /// Honour0 to Honour2 run from 901300 to 901302, and the empty case follows at 901303. For i =
    /// 0 to 2 the key is 901300 + i, and i = 3 reaches the empty entry.
    /// </summary>
    public const int ID_SandCityWarHonour1 = 901301;
    public const int ID_SandCityWarHonour2 = 901302;
    public const int ID_SandCityWarHonourEmpty = 901303;
    public const int ID_SandCityWarExit = 901304;
    /// <summary>
    /// Here the 0 suffix holds the larger value, so the key for index i, with i = 0 or 1, is 906103
    /// - i. The formula 906103 + i would give 906104 for index 1, which no constant here uses.
    /// </summary>
    public const int ID_SandCityWarRewardText0 = 906103;
    public const int ID_SandCityWarRewardText1 = 906102;

    //膜拜
    //XXX膜拜了XXX玩家，获得了元宝。
    public const int ID_Worship_Not = 910206; //没人膜拜
    /// <summary>
    /// The worship keys lie between 910201 and 910214 but are listed in no numeric order. Look each
    /// one up by name rather than by position.
    /// </summary>
    public const int ID_Worship_NotFaction = 910201;
    public const int ID_Worship_Title = 910211;
    public const int ID_Worship_Rule = 910207; 
    public const int ID_Worship_RuleContent = 910202;
    public const int ID_Worship_Flower = 910208;
    public const int ID_Worship_RottenEgg = 910209;
    public const int ID_Worship_Surplus = 910210;
    public const int ID_Worship_Time_Limit = 910212;
    public const int ID_Worship_Flower_Limit = 910213;
    public const int ID_Worship_RottenEgg_Limit = 910214;
    public const int ID_Worship_Coin_Spend = 910204;
    public const int ID_Worship_Coin_Less = 910203;
    public const int ID_Worship_Gold_Spend = 910205;



    //除魔
    public const int ID_Activity_ExorciseDemonsTitle = 901401;
    /// <summary>
    /// The titles 901401 and 901402 pair with the exits 901403 and 901404 by adding 2.
    /// ID_Activity_FamTreasureTitle at 901450, with its exit at 901405, does not follow that
    /// pairing.
    /// </summary>
    public const int ID_Activity_ExorciseDemonsExit = 901403;
    public const int ID_Activity_BraveTrialsTitle = 901402;
    public const int ID_Activity_BraveTrialsExit = 901404;
    public const int ID_Activity_FamTreasureTitle = 901450;
    //退出活动
    public const int ID_Activity_FamTreasureExit = 901405;



    //幸运转盘活动
    //当前转盘总池奖励
    public const int ID_Activity_LuckyTurntable_Rule_Title = 904044;
    //仓库
    public const int ID_Activity_LuckyTurntable_Depot = 904041;
    //倒计时
    public const int ID_Activity_LuckyTurntable_Countdown = 904053;
    //排行
    public const int ID_Activity_LuckyTurntable_Ranking = 904045;
    //个
    public const int ID_Activity_LuckyTurntable_Surplus = 904046;
    //消耗
    public const int ID_Activity_LuckyTurntable_Expend = 904047;
    //摇一摇
    public const int ID_Activity_LuckyTurntable_OneTime = 904048;
    //摇十次
    public const int ID_Activity_LuckyTurntable_TenTime = 904049;
    //摇一百次
    public const int ID_Activity_LuckyTurntable_Hundred = 904050;
    //个人收益：
    public const int ID_Activity_LuckyTurntable_Personal = 904051;
    //全服：
    public const int ID_Activity_LuckyTurntable_Anybody = 904052;
    //轮数礼包
    public const int ID_Activity_LuckyTurntable_BuyReel = 904054;
    //轮次不足无法购买
    public const int ID_Activity_LuckyTurntable_ReelLess = 904055;
    //轮次已经进行
    public const int ID_Activity_LuckyTurntable_Running = 904056;
    //活动已经结束，已达到最大轮
    public const int ID_Activity_LuckyTurntable_YetEnd = 904057;
    //每页
    public const int ID_Activity_LuckyTurntable_Page = 904058;
    //个奖励
    public const int ID_Activity_LuckyTurntable_Count = 904059;
    //提取物品
    public const int ID_Activity_LuckyTurntable_Extract = 904060;
    //整理！
    public const int ID_Activity_LuckyTurntable_SortOut = 904061;
    //仓库已满
    public const int ID_Activity_LuckyTurntable_DepotYetFull = 904062;
    //记录
    public const int ID_Activity_LuckyTurntable_Record = 904063;
    //转盘结束后奖列
    public const int ID_Activity_LuckyTurntable_EndReward = 904064;
    //奖品太多，请及时领取点击'领取'按钮到仓库领取奖品
    public const int ID_Activity_LuckyTurntable_BagWillFull = 904065;
    //进入仓库提示
    public const int ID_Activity_LuckyTurntable_EnterDepotTips = 906204;

    //征服一方大战
    public const int ID_Activity_Score_RuleTitle = 906201;
    /// <summary>
    /// Rule0 to Rule3 are 906202, 906203, 906205 and 906206, which skip 906204. 906202 + 2 gives
    /// 906204, and that is ID_Activity_LuckyTurntable_EnterDepotTips, not Rule2.
    /// </summary>
    public const int ID_Activity_Score_Rule0 = 906202;
    public const int ID_Activity_Score_Rule1 = 906203;
    public const int ID_Activity_Score_Rule2 = 906205;
    public const int ID_Activity_Score_Rule3 = 906206;

    //将获得
    public const int ID_Activity_Score_WillGetScore = 905113;

    //多倍经验道具
    public const int ID_Team_TeamExpItem = 47000007;

    //礼包的时间
    public const int ID_Activity_Gold = 901064;
    /// <summary>
    /// An eight-digit value such as 80000120 stays far below int.MaxValue (2147483647), so these
    /// keys fit in int without overflow.
    /// </summary>
    public const int ID_Activity_BindGold = 80000120;
    public const int ID_Activity_SurplusDay = 901066;
    public const int ID_Activity_Forever = 901067;

    //月卡
    //购买
    public const int ID_Activity_CardBuy = 10030;
    //领取
    public const int ID_Activity_CardReceive = 80036;
    //已领取
    public const int ID_Activity_CardYetReceive = 70131;

    //月卡提示
    public const int ID_Activity_MonthCardTips = 902121;
    //显示左侧卡
    public const int ID_Activity_MonthCardLeftName = 902122;
    //显示右侧卡
    public const int ID_Activity_MonthCardRightName = 902123;
    //一次消费xx 元宝
    public const int ID_Activity_MonthCardNeedGold = 902124;
    //同时激活%s和%s
    public const int ID_Activity_MonthCardGet1 = 902125;
    //激活%s或%s
    public const int ID_Activity_MonthCardGet2 = 902126;
    #endregion

    /// <summary>
    /// 离线经验
    /// </summary>

    #region 离线经验
    public const int ID_Offline_Title = 900296;
    //挂机时长
    public const int ID_Offline_Time = 900288;
    /// <summary>
    /// 900327 lies apart from the 900288 to 900297 run used by the rest of the offline keys. The
    /// run itself is listed out of order, with 900296 first.
    /// </summary>
    public const int ID_Offline_TimeTips = 900327;
    //最多计算n小时  23344X23
    public const int ID_Offline_Exp = 900289;
    public const int ID_Offline_ExpTips = 900291;
    public const int ID_Offline_VipExpTips = 900292;
    //离线额度
    public const int ID_Offline_ExtraTitle = 900290; 
    //免费
    public const int ID_Offline_FreeReceive = 900293;
    //2倍
    public const int ID_Offline_DoubleReceive = 900294;
    //5倍
    public const int ID_Offline_FiveTimeReceive = 900295;

    public const int ID_Offline_NoExtra = 900297; 
    #endregion

    //公共按钮
    public const int ID_ButtonTitle = 901110;
    //职业
    public const int ID_CareerWarrior = 20011;
    /// <summary>
    /// The career keys 20011, 20012 and 20013 follow the order warrior, master, taoist. 20011 + i
    /// therefore names each career for i from 0 to 2 in that order.
    /// </summary>
    public const int ID_CareerMaster = 20012;
    public const int ID_CareerTaoist = 20013;
    //强化（字符串部分）
    public const int ID_Strengthen = 901111;
    /// <summary>
    /// 404023 and 404024 are separate from the reconnect keys 902411 to 902413 below, although both
    /// groups concern reconnecting.
    /// </summary>
    public const int ID_Network_ReLogin = 404023;
    public const int ID_Network_Connect = 404024;

    //断线重连
    public const int ID_DisConnect = 902411;
    public const int ID_Get_Update_Fail = 902412;
    public const int ID_ReLogin = 902413;

    //角色改名
    public const int ID_ChangeName_Title = 902601;
    /// <summary>
    /// The rename keys 902601 to 902604 are consecutive in the order title, current name, new name,
    /// tips.
    /// </summary>
    public const int ID_ChangeName_CurrentName = 902602;
    public const int ID_ChangeName_NewName = 902603;
    public const int ID_ChangeName_Tips = 902604;

    //商品购买
    //标题
    public const int ID_Buy_Title = 40002;
    //等级
    public const int ID_Buy_Level = 300008;
    //数量
    public const int ID_Buy_Number = 300018;
    //单价
    public const int ID_Buy_UnitPrice = 100036;
    //总价
    public const int ID_Buy_TotalPrice = 300010;
    //购买
    public const int ID_Buy_Label = 40002;

    //评价
    //标题
    public const int ID_Comment_Title = 320938;
    //你对画面还满意吗
    public const int ID_Comment_Content = 920401;
    //评价
    public const int ID_Comment_Comment = 920531;
    //领取
    public const int ID_Comment_GetReward = 80034;

    /// <summary>
    /// The two slogan keys are consecutive eight-digit values, 80000080 and 80000081, so A + 1
    /// gives B.
    /// </summary>
    public const int ID_Comment_BloodSlogan_A = 80000080;
    public const int ID_Comment_BloodSlogan_B = 80000081;

    //技能卡
    public const int ID_Skill_SetTips = 320981;

    //背景音乐
    public const int ID_Music_Login = 1006;//登陆界面背景音乐
    /// <summary>
    /// The sound keys form a third numbering, separate from the text and sprite keys. The list is
    /// not sorted by value, so look each one up by name.
    /// </summary>
    public const int ID_Music_Hint = 4004;//提示
    public const int ID_Musci_Choice = 1000;//角色选择界面
    public const int ID_Music_TaskComplete = 4006;
    public const int ID_Music_WarriorDisplay = 4008;//战士界面背景音乐
    public const int ID_Music_MasterDisplay = 4009;//剑师界面背景音乐
    public const int ID_Music_TaoistDisplay = 40010;//道师界面背景音乐
    public const int ID_Music_CommonButton = 4014;//按钮等音乐
    public const int ID_Music_TurntableGoing = 4016;//天运转动中
    public const int ID_Music_TurntableFinish = 4017;//天运停止
    public const int ID_Music_Win = 3401;//胜利音乐
    public const int ID_Music_Fail = 3402;//失败音乐
    public const int ID_Music_ReceiveRewardSuccess = 4022;//悬赏任务领取奖励
    public const int ID_Music_OpenTheDoor = 4020;//开门等聚宝盆音乐
    public const int ID_Music_UseShop = 4032;//商店舞台界面音乐

    /// <summary>
    /// Fail n equals 760000 + n for n from 1 to 6. The run continues into ID_NetworkException at
    /// 760007, so n = 7 does not name a seventh add-friend failure.
    /// </summary>
    public const int ID_AddFriendFail1 = 760001;
    public const int ID_AddFriendFail2 = 760002;
    public const int ID_AddFriendFail3 = 760003;
    public const int ID_AddFriendFail4 = 760004;
    public const int ID_AddFriendFail5 = 760005;
    public const int ID_AddFriendFail6 = 760006;

    //网络异常
    public const int ID_NetworkException = 760007;

    public const int ID_ChatSendObjectIsNull = 760008;

    public const int ID_ChatSendContentIsNull = 760009;

    //消息内容为空
    public const int ID_ChatContentIsNull = 760010;
    //该功能尚未开放
    public const int ID_FunctionNotOpen = 760011;

    //喇叭不足
    public const int ID_HornNotEnough = 760012;

    //未找到阵营
    public const int ID_NotCamp = 760013;

    //未找到家族
    public const int ID_NotFaction = 760014;
    //未找到队伍
    public const int ID_NotTeam = 760015;
    //找不到队伍不可用
    public const int ID_NotTeamForbidUse = 920301;
    //队伍队员不足2人不能使用
    public const int ID_NotEnoughTeamForbidUse = 930330;

    /// <summary>
    /// 760016 to 760020 continue the 7600xx run without gaps, from ID_ChatCannotSelf to
    /// ID_RankingListWithout.
    /// </summary>
    public const int ID_ChatCannotSelf = 760016;
    public const int ID_ChatVip = 760017;
    public const int ID_ActivityExchangeFormat = 760018;

    public const int ID_RankingListNone = 760019;
    public const int ID_RankingListWithout = 760020;

    /// <summary>
    /// The login and server keys continue the 7600xx run from 760021 to 760033, with the four
    /// server messages 70803 to 70806 placed among them. No two of these share a value, so a switch
    /// can give each its own case.
    /// </summary>
    public const int ID_ChoiceArea = 760021;
    public const int ID_AreaName = 760022;
    public const int ID_ChangeArea = 760023;
    public const int ID_ServerMaintenance = 70803;
    public const int ID_ServerNotExist = 70804;
    public const int ID_ServerYetClose = 70805;
    public const int ID_ServerConnectError = 70806;
    public const int ID_LoginFail = 760024;
    public const int ID_VersionError = 760025;
    public const int ID_AccountError = 760026;
    public const int ID_AccountTimeout = 760027;
    public const int ID_SignError = 760028;
    public const int ID_LoginException = 760029;
    public const int ID_AccountProhibit = 760030;
    public const int ID_ServerFull = 760031;
    public const int ID_LoginError = 760032;
    public const int ID_ItemNotExist = 760033;
    //商城 自己vip界面 VIP
    public const int ID_ShopSelfVipOpen = 902305;

    //访问家族位置 族长
    public const int ID_Faction_Position0 = 920219;
    //副族长
    public const int ID_Faction_Position1 = 920218;
    //平民 ：
    public const int ID_Faction_Position2 = 920217;

    //服务器状态
    public const int ID_ServerState_Normal = 930105;
    /// <summary>
    /// The server states run from 930105 to 930108 in the order normal, hot, full, maintenance, so
    /// 930105 + i covers i from 0 to 3.
    /// </summary>
    public const int ID_ServerState_Hot = 930106;
    public const int ID_ServerState_Full = 930107;
    public const int ID_ServerState_Weihu = 930108;




    /// <summary>
    /// The role-creation keys 760034 to 760037 and the login keys 760038 to 760041 below extend the
    /// same 7600xx run without gaps.
    /// </summary>
    public const int ID_CreateRoleFail = 760034;
    public const int ID_CreateRoleNameInvalid = 760035;
    public const int ID_CreateRoleNameExist = 760036;
    public const int ID_CreateRoleException = 760037;

    public const int ID_RepeatLogin = 760038;
    public const int ID_Plug = 760039;
    public const int ID_SystemMaintain = 760040;
    public const int ID_UnknownError = 760041;

    public const int ID_LoginLineUp = 70601;
    public const int ID_OperationOften = 70602;

    //聊天频道消息
    public const string loginComplete = "login";
    /// <summary>
    /// These five names have distinct values, but loginComplete repeats the value of LOGIN. A
    /// string switch can hold these five together with only one of the two login names.
    /// </summary>
    public const string EnterGame = "entergame";
    public const string JoinGame = "joingame";
    public const string CharacterCreate = "createrole";
    public const string ChooseServer = "chooseserver";
    public const string LevelUp = "level";

    //sprite标签
    //聊天频道打开图标
    public const int ID_Sprite_Chat_ChannelOpen = 10;
    //聊天频道关闭图标
    public const int ID_Sprite_Chat_ChannelClose = 11;
    //本场图标
    public const int ID_Sprite_Chat_CurrentChannel = 12;
    //组队图标
    public const int ID_Sprite_Chat_TeamChannel = 13;
    //家族图标
    public const int ID_Sprite_Chat_FactionChannel = 14;
    //阵营图标
    public const int ID_Sprite_Chat_CampChannel = 15;
    //世界图标
    public const int ID_Sprite_Chat_WorldChannel = 16;
    //私聊图标
    public const int ID_Sprite_Chat_PrivateChannel = 17;
    //系统图标
    public const int ID_Sprite_Chat_SystemChannel = 18;

    //任务图标
    //主线任务
    public const int ID_Sprite_Task_Icon_Main = 1;
    //支线
    public const int ID_Sprite_Task_Icon_Feeder = 2;
    //日常任务
    public const int ID_Sprite_Task_Icon_Daily = 3;

    //NPC头顶任务图标
    //主线任务可接任务
    public const int ID_Sprite_Task_Npc_MainFeederCanReceivedState = 4;
    //主线任务可交任务
    public const int ID_Sprite_Task_Npc_MainFeederCanCompletedState = 5;
    //日常任务可接任务
    public const int ID_Sprite_Task_Npc_DailyCanReceivedState = 6;
    //日常任务可交任务
    public const int ID_Sprite_Task_Npc_DailyCanCompletedState = 7;

    //菜单社交
    //mail
    public const int ID_Sprite_Social_MailOpen = 8;
    /// <summary>
    /// The mail open and close sprites are 8 and 9, right after the task sprite keys 1 to 7 and
    /// before the chat sprite keys 10 to 18.
    /// </summary>
    public const int ID_Sprite_Social_MailClose = 9;

    /// <summary>
    /// The sprite keys 1 to 21, 101 and 102 form their own numbering. An equal value elsewhere,
    /// such as VIPLVMAX at 10 and ID_Sprite_Chat_ChannelOpen at 10, means nothing across groups.
    /// </summary>
    public const int ID_Sprite_Head_F = 19;
    public const int ID_Sprite_Head_B = 20;

    public const int ID_Sprite_VIP_Pay = 21;

    public const int ID_Sprite_LeagueSkill_Attac = 101;
    public const int ID_Sprite_LeagueSkill_Defen = 102;

    //积分兑换
    #region 积分兑换
    //******Lottery 时时彩*******

    //时时彩

    //游戏规则
    public static readonly string[] ID_Buy_MouthCard = new string[] { "70507", "必须购买月卡后才可以使用" };
    /// <summary>
    /// Each array here has exactly two elements: index 0 holds a key as a decimal string and index
    /// 1 holds a text. Numeric comparison needs int.Parse first; int.Parse(ID_Lottery_RuleTitle[0])
    /// gives 940511.
    /// </summary>
    public static readonly string[] ID_Lottery_RuleTitle = new string[] { "940511", "游戏规则" };
    //知道了
    public static readonly string[] ID_Lottery_RuleClose = new string[] { "10070", "知道了" };
    /// <summary>
    /// readonly fixes only the array reference. An assignment such as ID_Lottery_Title[1] = x still
    /// compiles, and every later reader sees the new text, because all of them share this one array
    /// instance.
    /// </summary>
    public static readonly string[] ID_Lottery_Title = new string[] { "940501", "时时彩" };
    //活动时间：
    public static readonly string[] ID_Lottery_ActivityTimeTitle = new string[] { "940502", "活动时间：" };
    //活动结束倒计时：
    public static readonly string[] ID_Lottery_ActivityCountdownTitle = new string[] { "730004", "活动结束倒计时：" };
    //{0}天{1}时{2}分{3}秒
    public static readonly string[] ID_Lottery_ActivityCountdownFormat = new string[] { "730005", "{0}天{1}时{2}分{3}秒" };
    //主页
    public static readonly string[] ID_Lottery_HomeTitle = new string[] { "940504", "主页" };
    //开奖结果
    public static readonly string[] ID_Lottery_Result = new string[] { "940505", "开奖结果" };
    //今日已结
    public static readonly string[] ID_Lottery_TodayResult = new string[] { "940506", "今日已结" };
    //第
    public static readonly string[] ID_Lottery_Di = new string[] { "940507", "第" };
    //期
    public static readonly string[] ID_Lottery_Qi = new string[]{ "940581", "期" };
    //距离封盘
    public static readonly string[] ID_Lottery_Seal = new string[] { "940508", "距离封盘" };
    //距离开奖
    public static readonly string[] ID_Lottery_Reward = new string[] { "940509", "距离开奖" };
    /// <summary>
    /// D2 pads an integer to at least two digits. string.Format with 5 and 7 gives "05:07", 12 and
    /// 30 give "12:30", and 125 stays "125". D accepts integral types only, so passing a float or
    /// double throws FormatException.
    /// </summary>
    public static readonly string[] ID_Lottery_TimeFormat = new string[] { "940582", "{0:D2}:{1:D2}" };
    public static readonly string[] ID_Lottery_Refresh = new string[] { "940510", "刷新" };
    /// <summary>
    /// string.Format treats only braces as placeholders, so the bracketed tags pass through
    /// unchanged as part of the text at index 1.
    /// </summary>
    public static readonly string[] ID_Lottery_RuleButton = new string[] { "940583", "[u]游戏规则[/u]" };
    //注单号
    public static readonly string[] ID_Lottery_OrderTitle = new string[] { "940526", "注单号" };
    //下注元宝
    public static readonly string[] ID_Lottery_GoldTitle = new string[] { "940577", "下注元宝：" };
    //可赢元宝
    public static readonly string[] ID_Lottery_WinGoldTitle = new string[] { "940584", "可赢元宝：" };
    //第{0}球
    public static readonly string[] ID_Lottery_QiuNumber = new string[] { "940536", "第{0}球" };
    /// <summary>
    /// The placeholder sits in the text at index 1, not in the key at index 0.
    /// string.Format(ID_Lottery_QiNumber[1], 12) gives 第12期.
    /// </summary>
    public static readonly string[] ID_Lottery_QiNumber = new string[]{ "940585", "第{0}期" };
    //第一球--第五球
    public static readonly string[] ID_Lottery_QiuList = new string[] { "940537", "一,二,三,四,五" };
    /// <summary>
    /// Big, small, single and double run from 940541 to 940544, and their sum counterparts below
    /// run from 940555 to 940558 in the same order. After int.Parse, each sum key equals its
    /// counterpart plus 14.
    /// </summary>
    public static readonly string[] ID_Lottery_Big = new string[] { "940541", "大" };
    public static readonly string[] ID_Lottery_Small = new string[] { "940542", "小" };
    public static readonly string[] ID_Lottery_Single = new string[] { "940543", "单" };
    public static readonly string[] ID_Lottery_Double =new string[] { "940544", "双" };
    //总和大
    public static readonly string[] ID_Lottery_Bigs = new string[] { "940555", "总和大" };
    //总和小
    public static readonly string[] ID_Lottery_Smalls = new string[] { "940556", "总和小" };
    //总和单
    public static readonly string[] ID_Lottery_Singles = new string[] { "940557", "总和单" };
    //总和双
    public static readonly string[] ID_Lottery_Doubles = new string[] { "940558", "总和双" };

    //最新注单
    public static readonly string[] ID_Lottery_NewOrderTitle = new string[] { "940522", "最新注单" };
    //下注期数
    public static readonly string[] ID_Lottery_QiNumberTitle = new string[] { "940523", "下注期数：" };
    //下注单数
    public static readonly string[] ID_Lottery_CountTitle = new string[] { "940524", "下注单数：" };
    //合计元宝
    public static readonly string[] ID_Lottery_BetGoldTitle = new string[] { "940525", "合计元宝：" };
    //{0}单
    public static readonly string[] ID_Lottery_CountOrderTitle = new string[] { "940538", "{0}单" };

    //领取福利
    public static readonly string[] ID_Lottery_RewardReceiveTitle = new string[] { "940571", "時時彩福利禮包" };
    //领取福利
    public static readonly string[] ID_Lottery_RewardReceiveTips = new string[] { "940572", "活動期間，每天可領取一份福利禮包！" };
    //去下注
    public static readonly string[] ID_Lottery_RewardReceiveGoPlay = new string[] { "940573", "去下注" };
    //领取
    public static readonly string[] ID_Lottery_RewardReceive = new string[] { "940574", "領取" };

    //总和
    public static readonly string[] ID_Lottery_HomeAll = new string[] { "940567", "总和" };
    //元宝
    public static readonly string[] ID_Lottery_HomeGoldTitle = new string[] { "27028", "元宝" };
    //预设元宝
    public static readonly string[] ID_Lottery_HomePreset = new string[] { "940545", "预设元宝" };
    //充值
    public static readonly string[] ID_Lottery_HomePay = new string[] { "70339", "充值" };
    //重置
    public static readonly string[] ID_Lottery_HomeReset = new string[] { "940546", "重置" };
    //确定
    public static readonly string[] ID_Lottery_HomeSure = new string[] { "940547", "确定" };
    //清除当前所有已填写的下注数据
    public static readonly string[] ID_Lottery_HomeResetTips = new string[] { "940539", "清除当前所有已填写的下注数据。" };

    //请确认注单
    public static readonly string[] ID_Lottery_ConfirmTitle = new string[] { "940549", "请确认注单" };
    //号码
    public static readonly string[] ID_Lottery_ConfirmCodeTitle = new string[] { "940550", "号码" };
    //赔率
    public static readonly string[] ID_Lottery_ConfirmObbsTitle = new string[] { "940551", "赔率" };
    //元宝数量
    public static readonly string[] ID_Lottery_ConfirmGoldTitle = new string[] { "940552", "元宝数量" };
    //注单数
    public static readonly string[] ID_Lottery_ConfirmOrderCount = new string[] { "940553", "注单数：{0}" };
    //元宝总数
    public static readonly string[] ID_Lottery_ConfirmGoldCount = new string[] { "940554", "元宝总数：{0}" };

    //下注
    public static readonly string[] ID_Lottery_ConfirmSure = new string[] { "940540", "下注" };
    //已下注
    public static readonly string[] ID_Lottery_YetConfirmSure = new string[] { "940586", "已下注" };
    //请先下注
    public static readonly string[] ID_Lottery_ConfirmNotTips = new string[] { "940575", "请先下注！" };

    //开奖时间：{0}年{1}月{2}日
    public static readonly string[] ID_Lottery_ResultBigTime = new string[] { "940527", "开奖时间：{0}年{1}月{2}日" };
    //注：只保留当天开奖信息
    public static readonly string[] ID_Lottery_ResultTips = new string[] { "940568", "注：只保留当天开奖信息" };
    //期数
    public static readonly string[] ID_Lottery_ResultPeriods = new string[] { "940564", "期数" };
    //开奖时间
    public static readonly string[] ID_Lottery_ResultOpenAwardTime = new string[] { "940565", "开奖时间" };
    //开出号码
    public static readonly string[] ID_Lottery_ResultOpenNumber = new string[] { "940566", "开出号码" };
    //总和
    public static readonly string[] ID_Lottery_ResultCount = new string[] { "940528", "总和" };
    //大小
    public static readonly string[] ID_Lottery_ResultBigSamll = new string[] { "940529", "大小" };
    //单双
    public static readonly string[] ID_Lottery_ResultSingleDouble = new string[]{ "940530", "单双" };
    //玩法
    public static readonly string[] ID_Lottery_ResultPlayWayTitle = new string[] { "940576", "玩法" };
    //下注金额
    public static readonly string[] ID_Lottery_ResultGoldTitle = new string[] { "940577", "下注金额" };
    //结果
    public static readonly string[] ID_Lottery_ResultTodayTitle = new string[] { "940578", "结果" };
    //盈利：{0}
    public static readonly string[] ID_Lottery_ResultTodayAward = new string[] { "940579", "盈利：" };

    //你的元宝不足，请前往商城充值！
    public static readonly string[] ID_Lottery_GoldLess = new string[] { "940531", "你的元宝不足，请前往商城充值！" };
    //每单下注金额最少{0}元宝，最多{1}元宝
    public static readonly string[] ID_Lottery_GoldLimit = new string[] { "940532", "每单下注金额最少{0}元宝，最多{1}元宝" };
    //当期已下注！
    public static readonly string[] ID_Lottery_YetBet = new string[] { "940533", "当期已下注！" };
    //当期预设金额过低，系统已为你自动设置为限制的最小金额
    public static readonly string[] ID_Lottery_GoldMinLimitTips = new string[] { "940534", "当期预设金额过低，系统已为你自动设置为限制的最小金额" };
    //当期预设金额过高，系统已为你自动设置为限制的最高金额
    public static readonly string[] ID_Lottery_GoldMaxLimitTips = new string[] { "940535", "当期预设金额过高，系统已为你自动设置为限制的最高金额" };
    //已封盘，请下一期在下注
    public static readonly string[] ID_Lottery_YetSealBet = new string[] { "940559", "已封盘，请下一期在下注！" };
    //当前时间段禁止下注
    public static readonly string[] ID_Lottery_ForbidTime = new string[] { "940560", "当前时间段禁止下注" };
    //您还未下注！
    public static readonly string[] ID_Lottery_NotBetTips = new string[] { "940575", "您还未下注！" };
    #endregion

    #region 七日目标
    //七日目标
    public static readonly string[] ID_SevenDaysTarget_Title = new string[] { "952201", "七日目标" };
    //天数描述
    public static readonly string[] ID_SevenDaysTarget_DaysDes = new string[] { "952202", "第一天,第二天,第三天,第四天,第五天,第六天,第七天" };
    //活动时间
    public static readonly string[] ID_SevenDaysTarget_TimeContent = new string[] { "952203", "活动剩余时间：{0}天{1}小时{2}分钟{3}秒" };
    //标签页标题
    public static readonly string[] ID_SevenDaysTarget_TabTitle = new string[] { "952204", "限时抢购,强化,洗练,重铸,升星,宝石,炼狱,勋章,翅膀,竞技场,装备,副本,活动,杀怪,Boss" };
    //限时抢购标题
    public static readonly string[] ID_SevenDaysTarget_ShopTitle = new string[] { "952205", "超值限时礼包 仅限新服购买" };
    //活动结束
    public static readonly string[] ID_SevenDaysTarget_YetEnd = new string[] { "952206", "[ff0000]已结束[-]"};
    //已购买
    public static readonly string[] ID_SevenDaysTarget_YetBuy = new string[] { "952207", "[00ff00]已购买[-]" };
    //购买数
    public static readonly string[] ID_SevenDaysTarget_BuyNumber = new string[] { "952208", "购买数：{0}"};
    //时间
    public static readonly string[] ID_SevenDaysTarget_ShopTime = new string[] { "952253", "倒计时：{0}:{1:D2}:{2:D2}" };
    //购买
    public static readonly string[] ID_SevenDaysTarget_BuyLimit = new string[] { "952254", "购  买：{0}" };
    //等级限制
    public static readonly string[] ID_SevenDaysTarget_BuyLimitLevel = new string[] { "952255", "Lv{0}" };
    //限制符号
    public static readonly string[] ID_SevenDaysTarget_BuyLimitSymbol = new string[] { "952256", "," };
    //限制VIP
    public static readonly string[] ID_SevenDaysTarget_BuyLimitVip = new string[] { "952257", "Vip{0}" };
    //活动结束提示
    public static readonly string[] ID_SevenDaysTarget_BuyTimeEnd = new string[] { "952258", "该商品活动时间已结束" };
    //无剩余库存
    public static readonly string[] ID_SevenDaysTarget_BuySurplusLess = new string[] { "952259", "该商品已购买" };
    //等级不足
    public static readonly string[] ID_SevenDaysTarget_BuyLevelLimitTips = new string[] { "952260", "等级不足，无法购买" };
    //Vip等级不足
    public static readonly string[] ID_SevenDaysTarget_BuyVipLimitTips = new string[] { "70409", "Vip等级不足，无法购买" };
    //元宝不足
    public static readonly string[] ID_SevenDaysTarget_BuyGoldLimitTips = new string[] { "952261", "元宝不足，无法购买" };
    //完成度
    public static readonly string[] ID_SevenDaysTarget_CompleteActive = new string[] { "952262", "完成度：{0}/{1}" };
    //标签页图片
    public static readonly string[] ID_SevenDaysTarget_ActiveIcon = new string[] { "952263", "Goods_70000004;Goods_70000005;Goods_70000003;Goods_70000006" };
    //未解锁提示
    public static readonly string[] ID_SevenDaysTarget_UnlockTips = new string[] { "952272", "当前未解锁" };
    //完成一条加1
    public static readonly string[] ID_SevenDaysTarget_ActiveTitleTips = new string[] { "952240", "完成一条加1" };

    #endregion

    /// <summary>
    /// The three-argument UnityEngine.Color constructor sets alpha to 1, so both colors are fully
    /// opaque. The fields are static but not readonly, so any assignment replaces the color for
    /// every later reader.
    /// </summary>
    public static UnityEngine.Color LabNoChoose = new UnityEngine.Color(0.84705883f, 0.84705883f, 0.84705883f);
    public static UnityEngine.Color LabChoose = new UnityEngine.Color(0.93333334f, 0.7882353f, 0.4f);

    /// <summary>
    /// string.Format(Chat_WorldChannelColor, "abc") returns "[b845e3]abc[-]". Braces inside the
    /// argument are copied as they are, because only the template is parsed for placeholders.
    /// </summary>
    public static readonly string Chat_WorldChannelColor = "[b845e3]{0}[-]";

    //游戏服务器地址
    public static string IP = "203.0.113.10";


    //google商城 参数
    //客户端购买完成，通知服务器端验证收据
    public const string PAY_RESPONSE = "RETURN_PAY";
    //客户端查询购买历史记录的返回参数
    public const string CHECKPURCHASE_HISTORY = "RETURN_CHECKPURCHASE_HISTORY";
    //客户端查询商品信息返回的参数
    public const string PRODUCT_INFO = "RETURN_PRODUCT";
    //客户端查询购买能力的返回参数
    public const string PAY_CHECKPURCHASE_BILITY = "RETURN_CHECKPURCHASE_BILITY";
    //修改商品属性
    public const string CHANGEPRODUCT_PROPERTIES = "RETURN_CHANGEPRODUCT_PROPERTIES";
    //验证
    public const string VERIFICA = "RETURN_VERIFICA";

    //google play支付选择IP
    public static string ClientGoogleStorePayWeb = "http://{0}/sdk/pay/google/index.php";
    //版本检测
    public static string ClientVersionCheckWeb = "http://{0}/banben/version/index.php";
    /// <summary>
    /// Each URL template here holds one {0} slot, filled with string.Format. Formatting one with no
    /// arguments throws FormatException. These are plain static fields, so code can swap a template
    /// at run time, and every later format call then uses the new one.
    /// </summary>
    public static string ResourceVersionCheckWeb = "http://{0}/banben/resource/index.php";
    //同一IP检测
    public static string IPCheckWeb = "http://{0}/banben/login_version/index.php";
    //论坛
    public const string ForumWeb = "http://203.0.113.20/luntan/index.php?username={0}&password={1}";


    //获取应用版本等信息关键字
    //版本号
    public const string VerKey = "ver";
    //版本号3
    public const string VersKey = "vers";
    //渠道号
    public const string ChannelKey = "channel";
    //平台号
    public const string PlatformKey = "platform";
    //平台类型
    public const string PlatformValue = "android";
    //客户端版本号 (不修改)
    public static string ClientVersion = "1.0.0";
    //资源版本号
    public static string ResourceVersion = "1";

    //PVP 聊天标示
    public static string IssueName = "1005";

    //是否显示名字
    public static bool ShowName = true;

}
