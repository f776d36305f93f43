#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_tower_promote : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_tower_promote, Processergs2c_tower_promote>
    {
        public const int ID = 13029;

        public Processergs2c_tower_promote()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            switch (m_ProtoObj.type)
            {
                case 0:
                    switch ((Result_Type)m_ProtoObj.ret_code)
                    {
                        case Result_Type.Success:
                            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.PlusSuccess();
                            UIEndlessPurgatory ui = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIEndlessPurgatory>();
                            if (ui != null && ui.gameObject.activeInHierarchy)
                            {
                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryPlusSuccess);
                            }
                            break;
                        case Result_Type.Fail:
                            UIEndlessPurgatory ui1 = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIEndlessPurgatory>();
                            if (ui1 != null && ui1.gameObject.activeInHierarchy)
                            {
                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryPlusFail);
                            }
                            break;
                    }
                    break;
                case 1:
                    switch ((Result_Type)m_ProtoObj.ret_code)
                    {
                        case Result_Type.Success:
                            SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.TeamPlusSuccess();
                            UIEndlessPurgatory ui2 = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIEndlessPurgatory>();
                            if (ui2 != null && ui2.gameObject.activeInHierarchy)
                            {
                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryTeamPlusSuccess);
                            }
                            break;
                        case Result_Type.TeamPromote:
                        case Result_Type.Fail:
                            if (m_ProtoObj.promote_num == 1)
                            {
                                SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.SetTeamPlus(m_ProtoObj.promote_num - 1);
                            }
                            UIEndlessPurgatory ui3 = SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIEndlessPurgatory>();
                            if (ui3 != null && ui3.gameObject.activeInHierarchy)
                            {
                                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PurgatoryTeamPlusFail);
                            }
                            break;
                    }
                    break;
            }

        }

    }
}
