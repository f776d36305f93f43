using UnityEngine;

/// <remarks>
/// 超链接的类型
/// </remarks>
public enum Url_Type
{
    /// <summary>
    /// Url_Player is 0, so an unset Url_Type reads as a player link.
    /// </summary>
    Url_Player,     //跳转到玩家的系统设置文本界面
    Url_Prop        //查看道具
}
