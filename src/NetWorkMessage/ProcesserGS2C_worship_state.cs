#if NETWORK_MESSAGE_WEBSOCKET
using NetWorkWebSocket;
#else
using NetWorkMessage;
#endif


namespace NetWorkMessage
{
    public class Processergs2c_worship_state : ProcesserBase
                                      <ProtoNetWorkMessage.gs2c_worship_state, Processergs2c_worship_state>
    {
        public const int ID = 29070;

        public Processergs2c_worship_state()
        {

        }
        //override:
        public override void process()
        {

            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.LogNetFunction, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
            switch(m_ProtoObj.result)
            {
                case 0:
                    WorshipData _worshipData = SingleInstance.SingleInstance<WorshipSystemManager>.instance.GetWorshipData((Worship_Type)m_ProtoObj.operation_type);
                    _worshipData.SetSurplus(m_ProtoObj.daily_left_count);

                    switch ((Worship_Type)m_ProtoObj.operation_type)
                    {
                        case Worship_Type.Flower:
                            _worshipData = SingleInstance.SingleInstance<WorshipSystemManager>.instance.GetWorshipData(Worship_Type.RottenEgg);
                            _worshipData.SetSurplus(m_ProtoObj.daily_left_count);

                            SingleInstance.SingleInstance<WorshipSystemManager>.instance.flower = m_ProtoObj.state_count;
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipFlower);
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipFlowerSuccess);
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipRottenEggSuccess);
                            break;
                        case Worship_Type.RottenEgg:
                            _worshipData = SingleInstance.SingleInstance<WorshipSystemManager>.instance.GetWorshipData(Worship_Type.Flower);
                            _worshipData.SetSurplus(m_ProtoObj.daily_left_count);

                            SingleInstance.SingleInstance<WorshipSystemManager>.instance.rottenEgg = m_ProtoObj.state_count;
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipRottenEgg);
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipFlowerSuccess);
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipRottenEggSuccess);
                            break;
                        case Worship_Type.Coin:
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipCoinSuccess);
                            break;
                        case Worship_Type.Gold:
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipGoldSuccess);
                            break;
                    }
                    break;
                default:
                    switch ((Worship_Type)m_ProtoObj.operation_type)
                    {
                        case Worship_Type.Flower:
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipFlowerFail);
                            break;
                        case Worship_Type.RottenEgg:
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipRottenEggFail);
                            break;
                        case Worship_Type.Coin:
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipCoinFail);
                            break;
                        case Worship_Type.Gold:
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WorshipGoldFail);
                            break;
                    }
                    break;
            }

        }

    }
}
