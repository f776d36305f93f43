/*
 * Sets the opening counter on one of two map activities. Type 1 targets ExorciseDemons and type 2
 * targets BraveTrials, and each then raises its own Open UI event with the activity. Any other
 * type, or an activity not present in ActivityManager, changes nothing. The update handler for
 * these maps follows the same pattern but raises Update events instead.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_exp_coin_map : ProcesserBase<gs2c_exp_coin_map, Processergs2c_exp_coin_map>
    {
        public const int ID = 31009;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            switch (m_ProtoObj.type)
            {
                case 1:
                    ExorciseDemonsActivityData exorciseDemonsActivity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.ExorciseDemons) as ExorciseDemonsActivityData;
                    if (exorciseDemonsActivity != null)
                    {
                        // The number is written before the event is raised, so the opened view
                        // reads the server's value.
                        exorciseDemonsActivity.number = m_ProtoObj.value;
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ExorciseDemonsOpen, exorciseDemonsActivity);
                    }
                    break;
                case 2:
                    BraveTrialsActivityData braveTrialsActivity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.BraveTrials) as BraveTrialsActivityData;
                    if (braveTrialsActivity != null)
                    {
                        braveTrialsActivity.number = m_ProtoObj.value;
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BraveTrialsOpen, braveTrialsActivity);
                    }
                    break;
            }
        }
    }
}
