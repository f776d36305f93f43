/*
 * Handles the reply to a time-card daily gold claim. The message type picks the card activity:
 * types 1 and 2 both map to the MonthCard activity, and type 3 maps to the YearCard one. When no
 * matching activity is found, a warning is logged. When one is found, the type is checked again to
 * choose between two outcomes: marking the reward received and raising a success event, or raising
 * a failure event.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;
using DebugTools = UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_get_time_card_daily_gold : ProcesserBase<gs2c_get_time_card_daily_gold, Processergs2c_get_time_card_daily_gold>
    {
        public const int ID = 21013;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // This stays null for any type other than 1, 2 or 3, which sends the message to the
            // warning branch.
            PointCardActivityDataBase pointCardActivityData = null;
            switch(m_ProtoObj.type)
            {
                case 1:
                case 2:
                    pointCardActivityData = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
                    break;
                case 3:
                    pointCardActivityData = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.YearCard) as PointCardActivityDataBase;
                    break;
            }
            if(pointCardActivityData != null)
            {
                switch(m_ProtoObj.type)
                {
                    case 0:
                        {
                            pointCardActivityData.SetReceiveState(m_ProtoObj.type, true);
                            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PointCardReceiveSuccess, m_ProtoObj.type);
                        }
                        break;
                    // Any type other than 0 raises the failure event and passes the type along
                    // with it.
                    default:
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PointCardReceiveFail, m_ProtoObj.type);
                        break;
                }
            }
            else
            {
                DebugTools.DebugHelper.LogWarning(DebugTools.DebugTypeEnum.Activity, "未购买月卡，季卡，终身卡", true);
            }
        }
    }
}
