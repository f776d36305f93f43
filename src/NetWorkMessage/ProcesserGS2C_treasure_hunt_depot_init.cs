#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_treasure_hunt_depot_init : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_treasure_hunt_depot_init, Processergs2c_treasure_hunt_depot_init>
    {
        public const int ID = 27043;

        public Processergs2c_treasure_hunt_depot_init()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            SingleInstance.SingleInstance<TreasureHuntManager>.instance.TreasureBag.Clear();
            foreach (ProtoNetWorkMessage.depot_item _item in m_ProtoObj.items)
            {
                SingleInstance.SingleInstance<TreasureHuntManager>.instance.AddToDepot(_item.item_id,_item.item_num,_item.item_binding == 1,_item.item_index);
            }
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TresueHunt_BagShow);
        }

    }
}
