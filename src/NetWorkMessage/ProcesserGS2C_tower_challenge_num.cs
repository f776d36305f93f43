#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_tower_challenge_num : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_tower_challenge_num, Processergs2c_tower_challenge_num>
    {
        public const int ID = 13037;

        public Processergs2c_tower_challenge_num()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
            switch (m_ProtoObj.type)
            {
                case 0:
                    SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.SetSurplus(m_ProtoObj.left_num);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryBuyTimeSuccess);
                    break;
                case 1:
                    SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.SetTeamSurplus(m_ProtoObj.left_num);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryTeamBuyTimeSuccess);
                    break;
            }
        }

    }
}
