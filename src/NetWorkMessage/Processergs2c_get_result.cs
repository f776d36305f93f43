/*
 * Applies a batch of the player's lottery results to the activity's todayResult list and raises a
 * refresh event. A flag of 1 replaces the list with the batch in message order, and a flag of 2
 * puts the batch ahead of the existing entries. With any other flag the items are built but none
 * are stored.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;

namespace NetWorkMessage
{
    public class Processergs2c_get_result : ProcesserBase<gs2c_get_result, Processergs2c_get_result>
    {
        public const int ID = 0x7d3c;
        public Processergs2c_get_result()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            LotteryActivityData data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;
            if (null != data)
            {
                if (m_ProtoObj.flag == 1)
                {
                    data.todayResult.Clear();
                }
                else if(m_ProtoObj.flag == 2)
                {
                    // Each item is inserted at index 0 below, so the batch is walked reversed.
                    // A,B,C becomes C,B,A, and inserting those one by one at the front leaves
                    // A,B,C ahead of the older entries.
                    m_ProtoObj.get_result.Reverse();
                }
                LotteryTodayResultItemData todayResultItem = null;
                foreach (get_result_info tmp in m_ProtoObj.get_result)
                {

                    todayResultItem = new LotteryTodayResultItemData();
                    todayResultItem.order = tmp.ticket_number;
                    todayResultItem.time = tmp.time;
                    todayResultItem.periods = tmp.period_number;
                    todayResultItem.index = tmp.index;
                    todayResultItem.gold = tmp.count;
                    todayResultItem.result = tmp.bonus;
                    if (m_ProtoObj.flag == 1)
                    {
                        data.todayResult.Add(todayResultItem);
                    }
                    else if (m_ProtoObj.flag == 2)
                    {
                        data.todayResult.Insert(0, todayResultItem);
                    }
                }
            }
            // This event is raised even when no lottery activity exists or nothing was added.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Lottery_TodayResultRefresh);
        }
    }
}
