#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_get_offline_exp : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_get_offline_exp, Processergs2c_get_offline_exp>
    {
        public const int ID = 32003;

        public Processergs2c_get_offline_exp()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            //关闭离线奖励界面

            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIOfflineReward>();
            AudioPlayHelper.PlaySFX(4022);
        }

    }
}
