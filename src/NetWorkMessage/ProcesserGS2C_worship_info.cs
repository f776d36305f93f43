#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_worship_info : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_worship_info, Processergs2c_worship_info>
    {
        public const int ID = 29068;

        public Processergs2c_worship_info()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
            switch (m_ProtoObj.have_host)
            {
                case 0:
                    UIWorshipSystem ui = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIWorshipSystem>();
                    if(ui != null && ui.gameObject.activeSelf)
                        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIWorshipSystem>();
                    break;
                case 1:
                    SingleInstance.SingleInstance<WorshipSystemManager>.instance.SetWorshipData(m_ProtoObj);

                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISandcastleControll>();

                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIWorshipSystem>();

                    SingleInstance.SingleInstance<UIManager>.instance.PushRelevan<UIWorshipSystem, UISandcastleControll>();

                    break;
            }
        }

    }
}
