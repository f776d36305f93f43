#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_tower_reset : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_tower_reset, Processergs2c_tower_reset>
    {
        public const int ID = 13035;

        public Processergs2c_tower_reset()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
            if (m_ProtoObj.ret_code == 0)
            {
                SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.ResetLayer();
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.PurgatoryReset, true);
            }
            else
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.PurgatoryReset, false);
            }
        }

    }
}
