#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_shabake_info : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_shabake_info, Processergs2c_shabake_info>
    {
        public const int ID = 29049;

        public Processergs2c_shabake_info()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
            var t = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.SandCityWar) as SandCityWarActivityData;
            if(t != null)
            {
                t.InitMsg(m_ProtoObj);

                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<SandCityWarActivityData>(UIEventEnum.SandCityWar,t);
            }
        }
    }
}
