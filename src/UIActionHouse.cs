/*
 * Auction-house panel that loads its UI resource as "UIAuctionHouse" and asks the server to open
 * the auction house each time it is shown.
 */
using UnityEngine;
using ProtoNetWorkMessage;


/// <summary>
/// 拍卖行
/// </summary>
public class UIActionHouse : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIAuctionHouse";

    void Start()
    {
        name = Name;
        InitResource(Name);
    }

    #region 对外接口

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        // The open request goes out on every Show, before the base panel is displayed.
        SendMessage();
        base.Show();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void Hide()
    {
        base.Hide();
    }

    public override bool IsShield()
    {
        return true;
    }

    #endregion

    #region 私有方法

    /// <summary>
    /// 向服务器就发送消息
    /// </summary>
    void SendMessage()
    {
        c2gs_auction_open _auctionBroseMessage = new c2gs_auction_open();

        SingleInstance.SingleInstance<MapServer>.instance.Send(_auctionBroseMessage, GameCode.cmd_c2gs_auction_open);

    }

    #endregion

}
