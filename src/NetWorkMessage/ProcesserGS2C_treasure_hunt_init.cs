#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_treasure_hunt_init : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_treasure_hunt_init, Processergs2c_treasure_hunt_init>
    {
        public const int ID = 27045;

        public Processergs2c_treasure_hunt_init()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            SingleInstance.SingleInstance<TreasureHuntManager>.instance.ShowItems.Clear();
            foreach (ProtoNetWorkMessage.lucky_turntable_item _item in m_ProtoObj.items)
            {
                PropData _itemData = new PropData(_item.item_data_id,_item.cnt);
                SingleInstance.SingleInstance<TreasureHuntManager>.instance.ShowItems.Add(_itemData);
            }
            SingleInstance.SingleInstance<TreasureHuntManager>.instance.Integral = m_ProtoObj.player_score;
            SingleInstance.SingleInstance<TreasureHuntManager>.instance.OnceCostAndNum(m_ProtoObj.pay_item);
            SingleInstance.SingleInstance<TreasureHuntManager>.instance.InitBtnTypeAndCost(m_ProtoObj.hunt_type);
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UITreasureHunt>();
        }

    }
}
