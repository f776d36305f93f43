#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_team_copy_award : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_team_copy_award, Processergs2c_team_copy_award>
    {
        public const int ID = 13036;

        public Processergs2c_team_copy_award()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.TeamDekaronSuccess();
            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.TeamResult(m_ProtoObj);
            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.delay = SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask((object o) =>
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseAllUI();
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMain>();
                SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(true);
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIPurgatorySuccess>();
            }, 1.8f);
        }

    }
}
