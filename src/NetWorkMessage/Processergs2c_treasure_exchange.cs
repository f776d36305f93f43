/*
 * Handles the result of a treasure exchange. Only a ret_code of 1 has an effect: the manager's
 * Integral takes the server score, a localized notice is shown, and the exchange cost and exchange
 * record views are told to refresh. Any other code is only logged.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;

namespace NetWorkMessage
{
    public class Processergs2c_treasure_exchange: ProcesserBase<gs2c_treasure_exchange, Processergs2c_treasure_exchange>
    {
        public const int ID = 0x69a9; // 27049

        public Processergs2c_treasure_exchange()
        {

        }

      
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            if(m_ProtoObj.ret_code== 1)
            {
                SingleInstance.SingleInstance<TreasureHuntManager>.instance.Integral = m_ProtoObj.score;
                // The notice text comes from the language table through Helpers.
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance < Helpers >.instance.GetLanguageString(950027));
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TreasueHunt_ExchangeCostRef);
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TreasueHunt_RecordExchange);

            }
        }
    }

}
