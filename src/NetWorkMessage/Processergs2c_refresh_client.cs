/*
 * Advances the lottery to the next period. The activity takes the new period number, seal and
 * award times and stage, and its bet flag is reset. A refresh event is raised whether or not the
 * activity exists.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_refresh_client : ProcesserBase<gs2c_refresh_client, Processergs2c_refresh_client>
    {
        public const int ID = 0x7d3f;
        public Processergs2c_refresh_client()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            LotteryActivityData data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;
            if (null != data)
            {
                // This is read before isBet is reset below, because the choice to clear the
                // records depends on the previous value.
                bool hasPendingBets = data.isBet;
                data.periods = m_ProtoObj.next_priod_number;
                data.sealTime = m_ProtoObj.seal_time;
                data.openAwardTime = m_ProtoObj.award_time;
                data.isBet = false;
                data.isNeedNext = true;
                data.stage = m_ProtoObj.stage;                
                // Without bets awaiting a draw, the previous records no longer apply and are discarded.
                if (!hasPendingBets)
                    data.record.Clear();
            }

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Lottery_Refresh);
        }
    }
}
