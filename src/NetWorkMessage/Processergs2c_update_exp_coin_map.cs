/*
 * Updates the counter of one of two map activities. Type 1 sets ExorciseDemons and type 2 sets
 * BraveTrials, and each then raises its Update UI event with the activity. It mirrors the exp coin
 * map handler, which writes the same field but raises the Open events instead. Other types, or
 * missing activities, change nothing.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using DataCenter;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_update_exp_coin_map : ProcesserBase<gs2c_update_exp_coin_map, Processergs2c_update_exp_coin_map>
    {
        public const int ID = 31010;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            switch (m_ProtoObj.type)
            {
                case 1:
                    // The as-cast yields null both for a missing activity and for one of another
                    // type, and either way the update and the event are skipped.
                    ExorciseDemonsActivityData exorciseDemonsActivity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.ExorciseDemons) as ExorciseDemonsActivityData;
                    if (exorciseDemonsActivity != null)
                    {
                        exorciseDemonsActivity.number = m_ProtoObj.value;
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ExorciseDemonsUpdate, exorciseDemonsActivity);
                    }
                    break;
                case 2:
                    BraveTrialsActivityData braveTrialsActivity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.BraveTrials) as BraveTrialsActivityData;
                    if (braveTrialsActivity != null)
                    {
                        braveTrialsActivity.number = m_ProtoObj.value;
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BraveTrialsUpdate, braveTrialsActivity);
                    }
                    break;
            }
        }
    }
}
