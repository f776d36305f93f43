/// <summary>
/// 网络信息中心通知UI、前端事件函数的事件参数
/// </summary>
public enum NetWorkEventEnum
{
    /// <summary>
    /// 全局服连接成功
    /// </summary>
    GlobalServerConnection_Succeed,
    /// <summary>
    /// 全局服连接失败
    /// </summary>
    GlobalServerConnection_Failed,

    /// <summary>
    /// 地图服连接成功(有服务器有多个地图,最先应答的地图服的跳转目标地图)
    /// </summary>
    MapServerConnection_Succeed,
    /// <summary>
    /// 地图服连接失败(有服务器有多个地图,最先应答的地图服的跳转目标地图)
    /// </summary>
    MapServerConnection_Failed,
    /// <summary>
    /// 没有网络连接(无WIFI,无蜂窝网络连接)
    /// </summary>
    NoNetConnection,
    /// <summary>
    /// WIFI网络环境
    /// </summary>
    WIFIConnection,
    /// <summary>
    /// 蜂窝数据网络环境
    /// </summary>
    DataConnection,

    /// <summary>
    /// 连接检查成功,发送Notifier给UI界面，供UI界面自由发挥
    /// </summary>
    Connection_Check_Succeed,
    /// <summary>
    /// 收到服务器的掉线信号
    /// </summary>
    DisConnection,

    /// <summary>
    /// All values here are implicit, so adding an entry anywhere but the end renumbers the later
    /// events.
    /// </summary>
    ChangeMap_MessageGet,
}
