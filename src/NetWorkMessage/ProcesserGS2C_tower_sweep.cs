#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_tower_sweep : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_tower_sweep, Processergs2c_tower_sweep>
    {
        public const int ID = 13027;

        public Processergs2c_tower_sweep()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
            if (m_ProtoObj.ret_code == 0)
            {
                //扫荡成功
                SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.SweepSuccess();
                UIEndlessPurgatory ui = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIEndlessPurgatory>();
                if (ui != null && ui.gameObject.activeInHierarchy)
                {
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatorySweepSuccess);
                }

                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIPurgatorySweeps>();
            }
            else
            {
                //扫荡失败
                UIEndlessPurgatory ui = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIEndlessPurgatory>();
                if (ui != null && ui.gameObject.activeInHierarchy)
                {
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatorySweepFail);
                }
            }
        }

    }
}
