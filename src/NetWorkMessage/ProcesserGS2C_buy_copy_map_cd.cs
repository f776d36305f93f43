#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_buy_copy_map_cd : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_buy_copy_map_cd, Processergs2c_buy_copy_map_cd>
    {
        public const int ID = 13031;

        public Processergs2c_buy_copy_map_cd()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
            switch(m_ProtoObj.type)
            {
                case 0:
                    if((Result_Type)m_ProtoObj.ret_code != Result_Type.Success)
                    {
                        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryBuyTimeFail);
                    }
                    else
                    {
                        SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.SurplusSuccess();
                        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryBuyTimeSuccess);
                    }
                    break;
                case 1:
                    if ((Result_Type)m_ProtoObj.ret_code != Result_Type.Success)
                    {
                        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryTeamBuyTimeFail);
                    }
                    else
                    {
                        SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.TeamSurplusSuccess();
                        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryTeamBuyTimeSuccess);
                    }
                    break;
            }
        }

    }
}
