public enum SettingBtnType
{
    /// <summary>
    /// These values start at 1, and GameNotive follows as 8.
    /// </summary>
    BaseSetting = 1,//基础设置按钮
    AutoDrink,//自动喝药按钮
    PushSetting,//推送设置按钮
    HangUp,//挂机设置
    ChangeRole,//切换角色
    ChangeServer,//切换服务器
    ExitGame,//退出游戏
    GameNotive,
}
