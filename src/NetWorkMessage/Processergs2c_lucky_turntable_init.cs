/*
 * Initialises all client-side lucky turntable state from the server's opening snapshot. It
 * replaces the wheel items, raises a refresh and stores the reel price and shop id. It then
 * updates three related activities in ActivityManager when they are present: reel spend,
 * count-reward progress and ranking-reward progress. Reward states for the last two come from a
 * bit field per activity. Finally both record lists are cleared, so record messages that arrive
 * after this build fresh lists.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using DataCenter;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_lucky_turntable_init : ProcesserBase<gs2c_lucky_turntable_init, Processergs2c_lucky_turntable_init>
    {
        public const int ID = 27036;

        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<LuckyTurntableManager>.instance.items.Clear();
            foreach(lucky_turntable_item luckyTurntableItem in m_ProtoObj.items)
            {
                PropData propData = new PropData(luckyTurntableItem.item_data_id, luckyTurntableItem.cnt, false);
                SingleInstance<LuckyTurntableManager>.instance.items.Add(propData);
            }
            // This event is raised before reelPrice and shopId are set, so a handler of it still
            // sees the previous price and shop id.
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableItemRefresh);
            SingleInstance<LuckyTurntableManager>.instance.reelPrice = m_ProtoObj.sell_price;
            SingleInstance<LuckyTurntableManager>.instance.shopId = m_ProtoObj.shop_id;

            LuckyTurntableActivityData luckyTurntableActivity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntable) as LuckyTurntableActivityData;
            if(luckyTurntableActivity != null)
            {
                luckyTurntableActivity.expend = m_ProtoObj.use_reel_num;
            }

            LuckyTurntableCountActivityData luckyTurntableCountActivity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntableCount) as LuckyTurntableCountActivityData;
            if(luckyTurntableCountActivity != null)
            {
                luckyTurntableCountActivity.count = m_ProtoObj.count;
                for(int i = 0; i < luckyTurntableCountActivity.prize.Count; i++)
                {
                    PrizeData prize = luckyTurntableCountActivity.GetActivityPrizeData(i + 1);
                    // A prize becomes claimable once the draw count reaches its condition. With
                    // condition 10, a count of 9 gives SCondition and a count of 10 gives RCanGet.
                    ActivityPrizeState_Type state = luckyTurntableCountActivity.count < prize.condition ? ActivityPrizeState_Type.SCondition : ActivityPrizeState_Type.RCanGet;
                    // Prize n reads bit n of count_state, and bit 0 is never read. For example,
                    // count_state 6 (binary 110) marks prizes 1 and 2 as already received, and the
                    // rest keep the state computed above.
                    luckyTurntableCountActivity.RewardStateChange(i + 1, (m_ProtoObj.count_state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.SHaveAlreadyGet : state, true);
                }
            }

            LuckyTurntableRankingActivityData luckyTurntableRankingActivity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntableRanking) as LuckyTurntableRankingActivityData;
            if(luckyTurntableRankingActivity != null)
            {
                luckyTurntableRankingActivity.ranking = m_ProtoObj.ranking;
                for(int i = 0; i < luckyTurntableRankingActivity.prize.Count; i++)
                {
                    PrizeData prize = luckyTurntableRankingActivity.GetActivityPrizeData(i + 1);
                    // A prize is claimable only when ranking lies in the closed range from param1
                    // to condition. With param1 4 and condition 10, rankings 4 through 10 give
                    // RCanGet, while 3 or 11 give SCondition.
                    ActivityPrizeState_Type state = luckyTurntableRankingActivity.ranking < prize.param1 || luckyTurntableRankingActivity.ranking > prize.condition ? ActivityPrizeState_Type.SCondition : ActivityPrizeState_Type.RCanGet;
                    luckyTurntableRankingActivity.RewardStateChange(i + 1, (m_ProtoObj.ranking_state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.SHaveAlreadyGet : state, true);
                }
            }

            SingleInstance<LuckyTurntableManager>.instance.personalRecords.Clear();
            SingleInstance<LuckyTurntableManager>.instance.anybodyRecords.Clear();
        }
    }
}
