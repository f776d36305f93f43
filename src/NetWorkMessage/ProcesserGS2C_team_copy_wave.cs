#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_team_copy_wave : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_team_copy_wave, Processergs2c_team_copy_wave>
    {
        public const int ID = 13038;

        public Processergs2c_team_copy_wave()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.wave = m_ProtoObj.wave;
            if (m_ProtoObj.type == 1)
            {
                SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.teamMaxLayer = m_ProtoObj.wave;
            }
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.PurgatoryTeamProgressUpdate, m_ProtoObj.wave);
        }

    }
}
