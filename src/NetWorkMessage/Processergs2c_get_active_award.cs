/*
 * Handles the reply to claiming an activity reward. On success, the prize state for the activity
 * id and order is set to Yet and a success event fires. For activity 38, extra HighAwards events
 * also fire, and a sound plays. The three listed failure codes each raise the same fail event with
 * id and order.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_get_active_award : ProcesserBase<gs2c_get_active_award, Processergs2c_get_active_award>
    {
        public const int ID = 27009;

        public Processergs2c_get_active_award()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // A ret_code that matches none of the four cases is logged and otherwise ignored.
            switch ((ActivityPrizeResult_Type)m_ProtoObj.ret_code)
            {
                case ActivityPrizeResult_Type.Sucess:
                    // The state change comes before the success event, so listeners read the
                    // updated state.
                    ActivityManager.instance.ChangeState(m_ProtoObj.id, m_ProtoObj.order, ActivityPrizeState_Type.Yet);
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardReceiveSuccess, m_ProtoObj.id, m_ProtoObj.order);

                    // 神武奇物领取成功
                    if (m_ProtoObj.id == 38)
                    {
                        // The refresh target works out to min(order + 1, 7): order 3 refreshes 4,
                        // order 6 refreshes 7, and order 9 also refreshes 7.
                        if (m_ProtoObj.order < 6)
                        {
                            // 刷新当前信息
                            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.HighAwards_RefreshInfo, m_ProtoObj.order + 1);
                        }
                        else
                        {
                            // 刷新当前信息
                            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.HighAwards_RefreshInfo, 7);
                        }

                        // 刷新状态
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.HighAwards_State);
                        // 刷新提示
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.HighAwards_Reminder);
                    }

                    // The sound is played only inside the Sucess case, so failed claims stay
                    // silent.
                    AudioPlayHelper.PlaySFX(4022);
                    break;
                case ActivityPrizeResult_Type.OrderError:
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardReceiveFail, m_ProtoObj.id, m_ProtoObj.order);
                    break;
                case ActivityPrizeResult_Type.ReceiveError:
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardReceiveFail, m_ProtoObj.id, m_ProtoObj.order);
                    break;
                case ActivityPrizeResult_Type.LevelError:
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardReceiveFail, m_ProtoObj.id, m_ProtoObj.order);
                    break;
            }
        }
    }
}
