//登陆游戏界面广播枚举
public enum LoginBroadcast
{
    /// <summary>
    /// These values are implicit and follow declaration order, so inserting an entry in the middle
    /// shifts every value after it.
    /// </summary>
    Login_Success,//登陆成功
    Login_Tourist,//容器游客登陆

    RecentServer_Init,//在最近服务器界面上初始化处理的消息
    RecentServer_Login,//最近服务器上登陆到游戏(从服务器界面上直接点击进入游戏）

    ChoiceServer_Init,//初始化服务器选择窗口
    ChoiceServer_Area,//选择了服务器列表上的一个区域（1区，2区）
    ChoiceServer_Server,//选择了区域下的一个服务器，该服务器已经是选中状态

    Choie_Init,//角色选择界面初始化
    Choie_RoleClick,//选择已经创建的某个角色
    Choie_DeleteSuccess,//成功删除选择的角色，重新获取角色列表并刷新角色列表
    Choie_Hide,//角色选择界面关闭时的消息

    Create_Init,
    Create_Career,
    Create_Hide,
}
