#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_treasure_hunt_start : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_treasure_hunt_start, Processergs2c_treasure_hunt_start>
    {
        public const int ID = 27051;

        public Processergs2c_treasure_hunt_start()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
            if(m_ProtoObj.ret == 1)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TreasueHunt_HuntRef,m_ProtoObj.item_id,m_ProtoObj.item_num,true);
            }
            else
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TreasueHunt_HuntRef, m_ProtoObj.item_id, m_ProtoObj.item_num,false);
            }
        }

    }
}
