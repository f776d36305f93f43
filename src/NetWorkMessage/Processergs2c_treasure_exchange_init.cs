/*
 * Initialises the treasure exchange list by passing the server entries to
 * TreasureHuntManager.InitRedeems. RedeemList is then read from the manager and sent with the
 * redeem-init event, so listeners receive it after initialisation.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;

namespace NetWorkMessage
{
    public class Processergs2c_treasure_exchange_init : ProcesserBase<gs2c_treasure_exchange_init, Processergs2c_treasure_exchange_init>
    {
        public const int ID = 0x69a7; // 27047
        public Processergs2c_treasure_exchange_init()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);

            SingleInstance.SingleInstance<TreasureHuntManager>.instance.InitRedeems(m_ProtoObj.exchange_infos);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<System.Collections.Generic.List<ExchangeData>>(UIEventEnum.TreasueHunt_RedeemInit, SingleInstance.SingleInstance<TreasureHuntManager>.instance.RedeemList);
        }

    }
}
