/*
 * Applies the server's reply to a lottery bet. The lottery activity's bet flag, ordered period and
 * bet record list are rebuilt from the returned bet list, and then the bet-success and refresh UI
 * events fire. The events are raised even when no lottery activity is found, so listeners may see
 * unchanged data.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;

namespace NetWorkMessage
{
    public class Processergs2c_bet_return : ProcesserBase<gs2c_bet_return, Processergs2c_bet_return>
    {
        public const int ID = 0x7d3d;
        public Processergs2c_bet_return()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            LotteryActivityData data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;
            if (null != data)
            {
                // A non-empty bet list marks the player as having bet, and an empty one clears the
                // flag.
                data.isBet = m_ProtoObj.bet_list.Count > 0;
                data.orderPeriods = m_ProtoObj.period_number;
                // The record list is replaced, not merged: each bet_info2 becomes one
                // LotteryRecordData, in message order.
                data.record.Clear();
                LotteryRecordData recordData = null;
                foreach (bet_info2 tmp in m_ProtoObj.bet_list)
                {
                    recordData = new LotteryRecordData();
                    recordData.gold = tmp.count;
                    recordData.index = tmp.index;
                    recordData.order = tmp.ticket_number;
                    data.record.Add(recordData);
                }
            }
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Lottery_BetSuccess);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Lottery_Refresh);
        }
    }
}
