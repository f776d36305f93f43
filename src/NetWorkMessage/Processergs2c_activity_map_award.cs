/*
 * Loads award item counts into the daily activity named by activity_id, then raises
 * ActivityAwardOpen with that activity so the award view can show them. An id that does not
 * resolve to a DailyActivityDataBase is ignored.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_activity_map_award : ProcesserBase<gs2c_activity_map_award, Processergs2c_activity_map_award>
    {
        public const int ID = 27018;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            DailyActivityDataBase dailyActivity = SingleInstance<ActivityManager>.instance.GetActivity(m_ProtoObj.activity_id) as DailyActivityDataBase;
            if (dailyActivity != null)
            {
                foreach (activity_map_award activity_Map_Award in m_ProtoObj.items)
                {
                    dailyActivity.UpdateAwardNumber(activity_Map_Award.item_id, activity_Map_Award.item_number);
                }
                // The event is raised once, after every item has been applied rather than per
                // item, so listeners read the full updated set.
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityAwardOpen, dailyActivity);
            }
        }
    }
}
