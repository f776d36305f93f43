namespace DebugTools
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
		/// End sits one past the last real channel, so keep it last when a channel is added.
		/// </summary>
		End = 13,

	}
}
