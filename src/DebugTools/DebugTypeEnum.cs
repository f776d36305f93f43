namespace UnityCommon.DebugTools
{
	public enum DebugTypeEnum
	{
		Start = 0,
		
		ResourseLog = 1,  //  资源加载
        PathLog = 2,  //  寻路
        OtherLog = 3,  //  其他
        RunningLog = 4,  //敏感区域日志
        DownLoadLog = 5,    //下载模块日志
        MsgLog = 6,  //消息模块
        NetWorkLog = 7,
        Skill = 8, //技能相关调试器
        Ranking = 9, //排行模块相关   
        Activity = 10, //活动模块相关
        EndlessPurgatory = 11,  // 无限炼狱模块相关
		Task = 12, //任务模块功能相关
		/// <summary>
		/// End sits one past the channels the debug window steps through (1 to 12). The channels
		/// after it are the callers' other log channels; they take the values that follow.
		/// </summary>
		End = 13,

		Assets,
		BugSystem,
		ClientGame,
		ClientNet,
		COMMON,
		Custom,
		Data,
		Debug,
		Defalut,
		DEFAULT,
		Default,
		Division_UI,
		Effect,
		Empty,
		Error,
		Exception,
		Framework_Core_U3D_Logic_Individuation,
		G_NetWork,
		Game,
		Green,
		Http,
		Login,
		LogNetFunction,
		M_UnityCommmon,
		Main_Create,
		MapServer,
		Message,
		money,
		Move,
		MsgLogNoEncryption,
		NetWork,
		Network,
		NoForbiddenActivity,
		Normal,
		Other,
		PACKAGE,
		Particle,
		ResourceSystem,
		Robotor,
		Script,
		SDK,
		Sound,
		System,
		Task_error,
		TYPE_SKILL,
		UI,
		UnitCreat,
		ViewElement,
		VOICE,
		VoIP,
		XW,
		ZentaDor,

	}
}
