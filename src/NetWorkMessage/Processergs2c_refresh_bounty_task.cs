/*
 * On result 0, refreshes the bounty offer board. lucky_count is stored in offerData.tipsStar and
 * bounty_task_daily_limit in surplusTaskNumber. Every offered task is then cleared, the new
 * acceptable list is added, and Offer_Refresh is broadcast. Other results are ignored.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_refresh_bounty_task : ProcesserBase<gs2c_refresh_bounty_task, Processergs2c_refresh_bounty_task>
    {
        public const int ID = 19013;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            switch(m_ProtoObj.result)
            {
                case 0:
                    SingleInstance<TaskManager>.instance.offerData.tipsStar = m_ProtoObj.lucky_count;
                    SingleInstance<TaskManager>.instance.offerData.surplusTaskNumber = m_ProtoObj.bounty_task_daily_limit;
                    // Clearing before adding makes the new list a replacement for the old offers
                    // rather than an addition to them.
                    SingleInstance<TaskManager>.instance.ClearAllOfferTask(false);
                    SingleInstance<TaskManager>.instance.AddCanGetTask(m_ProtoObj.can_accepted_list);
                    SingleInstance<UITaskBroadcastEvent>.instance.OnEvent(TaskBroadcast.Offer_Refresh);
                    break;
                default:
                    break;
            }
        }
    }
}
