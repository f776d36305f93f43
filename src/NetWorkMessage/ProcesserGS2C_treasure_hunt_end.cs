#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_treasure_hunt_end : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_treasure_hunt_end, Processergs2c_treasure_hunt_end>
    {
        public const int ID = 27053;

        public Processergs2c_treasure_hunt_end()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            if(m_ProtoObj.ret == 1)
            {
                SingleInstance.SingleInstance<TreasureHuntManager>.instance.ShowPrizes.Clear();

                foreach (ProtoNetWorkMessage.lucky_turntable_item _item in m_ProtoObj.items)
                {
                    PropData _itemData = new PropData(_item.item_data_id, _item.cnt);
                    SingleInstance.SingleInstance<TreasureHuntManager>.instance.ShowPrizes.Add(_itemData);
                }

                SingleInstance.SingleInstance<TreasureHuntManager>.instance.Integral = m_ProtoObj.score;

                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TreasueHunt_PrizePoolRef,SingleInstance.SingleInstance<TreasureHuntManager>.instance.ShowItems);
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TreasueHunt_ShowPrizeRef);
            }
        }

    }
}
