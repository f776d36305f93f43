/*
 * Initialises the current lottery period from the server: period number, seal and award times,
 * stage and the player's existing bets. The two odds go into static fields of LotteryActivityData,
 * so they are shared rather than kept per instance. A refresh event follows whether or not the
 * activity was found.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;

namespace NetWorkMessage
{
    public class Processergs2c_init_only_period : ProcesserBase<gs2c_init_only_period, Processergs2c_init_only_period>
    {
        public const int ID = 0x7d3e;
        public Processergs2c_init_only_period()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            LotteryActivityData data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;
            if(null!=data)
            {
                data.periods = m_ProtoObj.period_number;
                data.sealTime = m_ProtoObj.seal_time;
                data.openAwardTime = m_ProtoObj.award_time;
                // The server rates are narrowed to float when they are stored.
                LotteryActivityData.m_odds0 = (float)m_ProtoObj.small_rate;
                LotteryActivityData.m_odds1 = (float)m_ProtoObj.big_rate;
                // orderPeriods takes the same period number as periods, and the bet record list is
                // rebuilt from bet_list in message order.
                data.isBet = m_ProtoObj.bet_list.Count > 0;
                data.orderPeriods = m_ProtoObj.period_number;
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
                // isNeedNext is set to true here, as it is in the refresh handler.
                data.isNeedNext = true;
                data.stage = m_ProtoObj.stage;
            }
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Lottery_Refresh);            
        }
    }
}
