/*
 * Singleton store for auction-house state shared by the panels: the browse list and its page
 * number, the player's own listings, sort and search flags, and the current type filters. Incoming
 * network lists are converted into Auction_Info objects. Replacing the browse list raises
 * Auction_BrowseGoodShow and removing an own listing raises Auction_ShelfGoodShow, but replacing
 * the own list raises no event.
 */
using UnityEngine;
using System.Collections;
using ProtoNetWorkMessage;
using System.Collections.Generic;
using System;


//拍卖行公共数据
public class UAuctionData : SingleInstance.SingleInstance<UAuctionData>
{
    #region 排序标志
    /// <summary>
    /// 物品寻找标志
    /// </summary>
    public bool bSeekState = false;
    /// <summary>
    /// 浏览界面的价格排序
    /// </summary>
    public bool bUnitUpDown = false;
    /// <summary>
    /// 交易界面的价格排序
    /// </summary>
    public bool bRoleUnitUpDown = false;

    public int Num = 0;
    #endregion

    #region 数据定义
    /// <summary>
    /// 拍卖行通知所有数据
    /// </summary>
    public List<Auction_Info> AuctionInfoList;

    /// <summary>
    /// 拍卖行角色自己的数据
    /// </summary>
    public List<Auction_Info> RoleAuctionInfoList;

    #endregion

    #region 寻求物品列表
    public List<int> CurrentSeekList = new List<int>();
    #endregion

    public int m_page = 1;

    /// <summary>
    /// 用于标志当前状态
    /// </summary>
    public int CurrentType;
    /// <summary>
    /// 标志详细的规则筛选列表
    /// </summary>
    public int CurrentDetailType;

    public UAuctionData()
    {
        // Both lists are created here. The methods below clear and refill them in place rather
        // than replacing them.
        AuctionInfoList = new List<Auction_Info>();
        RoleAuctionInfoList = new List<Auction_Info>();
    }
    /// <summary>
    /// 解析拍卖物品数据
    /// </summary>
    /// <param name="infos"></param>
    public void AnalysisAuctionInfo(IList<auction_info> infos, int page = 1)
    {
        // The previous browse page is dropped entirely, and page defaults to 1 when omitted.
        // Listeners are notified only after every entry has been converted.
        AuctionInfoList.Clear();
        m_page = page;
        for (int i = 0; i < infos.Count; i++)
        {
            AuctionInfoList.Add(new Auction_Info(infos[i]));
        }
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Auction_BrowseGoodShow);
    }
    /// <summary>
    /// 解析拍卖物品数据
    /// </summary>
    /// <param name="infos"></param>
    public void AnalysisRoleAuctionInfo(IList<auction_info> infos)
    {
        // Replaces the player's listings without raising an event, so the shelf only shows them
        // the next time InitGoodsItem runs, for example through ShelfPanel.Show.
        RoleAuctionInfoList.Clear();
        for (int i = 0; i < infos.Count; i++)
        {
            RoleAuctionInfoList.Add(new Auction_Info(infos[i]));
        }
    }
    /// <summary>
    /// Removes the listing with this ID and redraws the shelf. An unknown ID is ignored, and only
    /// the first match is removed.
    /// </summary>
    public void ChangeRoleAuctionInfo(long _id)
    {
        Auction_Info _auction = null;
        _auction = RoleAuctionInfoList.Find((Auction_Info x) => { return x.ID.Equals(_id); });
        if(_auction == null)
        {
            return;
        }
        RoleAuctionInfoList.Remove(_auction);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Auction_ShelfGoodShow);
    }

    /// <summary>
    ///按单价排序 [备注: bool标志是购物栏还是交易栏; bool标志升序还是降序 被启用了. 服务器会重列每个数据的顺序]
    /// </summary>
    /// <param name="_UnitSort"></param>
    [Obsolete("弃用,升降序由服务器排列")]
    public void UnitSort(bool Role, bool b)
    {
        // Role selects the own-listings list, otherwise the browse list is sorted. b false sorts
        // by Price ascending and b true descending. List.Sort is not stable, so entries with equal
        // prices may change order.
        if (Role)
        {
            if (!b)
            {
                RoleAuctionInfoList.Sort((Auction_Info t1, Auction_Info t2) =>
                {
                    return (t1.Price).CompareTo(t2.Price);
                });
            }
            else
            {
                RoleAuctionInfoList.Sort((Auction_Info t1, Auction_Info t2) =>
                {
                    return (t2.Price).CompareTo(t1.Price);
                });
            }
        }
        else
        {
            if (!b)
            {
                AuctionInfoList.Sort((Auction_Info t1, Auction_Info t2) =>
                {
                    return (t1.Price).CompareTo(t2.Price);
                });
            }
            else
            {
                AuctionInfoList.Sort((Auction_Info t1, Auction_Info t2) =>
                {
                    return (t2.Price).CompareTo(t1.Price);
                });
            }
        }
    }
}
