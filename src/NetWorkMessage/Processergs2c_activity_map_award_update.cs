/*
 * Applies award item counts to the daily activity resolved from activity_id, then raises
 * ActivityAwardUpdate. It differs from the award-open handler only in raising ActivityAwardUpdate
 * instead of ActivityAwardOpen.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_activity_map_award_update : ProcesserBase<gs2c_activity_map_award_update, Processergs2c_activity_map_award_update>
    {
        public const int ID = 27019;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The as-cast yields null for a missing activity or for one of another kind, and both
            // cases skip the whole update and the event.
            DailyActivityDataBase dailyActivity = SingleInstance<ActivityManager>.instance.GetActivity(m_ProtoObj.activity_id) as DailyActivityDataBase;
            if (dailyActivity != null)
            {
                foreach (activity_map_award activity_Map_Award in m_ProtoObj.items)
                {
                    dailyActivity.UpdateAwardNumber(activity_Map_Award.item_id, activity_Map_Award.item_number);
                }
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityAwardUpdate, dailyActivity);
            }
        }
    }
}
