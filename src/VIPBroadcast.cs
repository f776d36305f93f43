/*
 * VIP broadcast messages numbered implicitly from Show = 0. The blank line takes no value, so
 * VipLvChange is 7, directly after Refresh_VipProgess at 6.
 */
using UnityEngine;

public enum VIPBroadcast
{
    Show,
    Hide,
    PageMove,                //换页
    Refresh_VipList,
    Refresh_PaidList,
    Refresh_PaidNode,
    Refresh_VipProgess,

    VipLvChange,             
    VipMaxLvChange,          
    ShowPanel,              
    ClearSelect,             
    GetDailyReward,          //领取vip每日奖励
    GetVipReward,            //vip充值后的领取奖励
    PaidByType,              //充值类型action

}
