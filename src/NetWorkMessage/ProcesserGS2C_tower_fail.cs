#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_tower_fail : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_tower_fail, Processergs2c_tower_fail>
    {
        public const int ID = 13030;

        public Processergs2c_tower_fail()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            switch (m_ProtoObj.type)
            {
                case 0:
                    SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.DekaronFail();
                    break;
                case 1:
                    SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.TeamDekaronFail();
                    break;
            }

            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.delay = SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(DelayFunction, 1.8f);

        }

        private void DelayFunction(object o)
        {
            SingleInstance.SingleInstance<UIManager>.instance.CloseAllUI();
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMain>();
            SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(true);
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIPurgatoryFail>();
        }

    }
}
