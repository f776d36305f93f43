public enum ShowGoodTipsType
{
    /// <summary>
    /// SHOW_COMPER is 0 and SHOW_OTHER follows as 3.
    /// </summary>
    SHOW_COMPER = 0,
    SHOW_EQUIP = 1,//背包右键显示界面
    SHOW_PACKAGE,  // 背包内和邮件内容物品 以有T物品信息的item情况
    SHOW_OTHER    //其他界面显示的
}
