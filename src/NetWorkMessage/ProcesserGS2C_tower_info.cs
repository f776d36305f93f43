#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_tower_info : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_tower_info, Processergs2c_tower_info>
    {
        public const int ID = 13025;

        public Processergs2c_tower_info()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.Init(m_ProtoObj);
            UIEndlessPurgatory ui = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIEndlessPurgatory>();
            if (ui != null && ui.gameObject.activeInHierarchy)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryInit);
            }
        }

    }
}
