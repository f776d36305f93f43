#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_offline_exp : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_offline_exp, Processergs2c_offline_exp>
    {
        public const int ID = 32001;

        public Processergs2c_offline_exp()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            SingleInstance.SingleInstance<OfflineRewardManager>.instance.Init(m_ProtoObj);
        }

    }
}
