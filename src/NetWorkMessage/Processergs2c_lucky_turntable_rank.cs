/*
 * Passes the server's rank value to the LuckyTurntableRanking activity through SetRanking; if that
 * activity is not registered in ActivityManager, the message has no effect. Unlike the init
 * handler, this one neither recomputes reward states nor raises a UI event.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_lucky_turntable_rank : ProcesserBase<gs2c_lucky_turntable_rank, Processergs2c_lucky_turntable_rank>
    {
        public const int ID = 27042;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            LuckyTurntableRankingActivityData luckyTurntableRankingActivity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntableRanking) as LuckyTurntableRankingActivityData;
            if(luckyTurntableRankingActivity != null)
            {
                luckyTurntableRankingActivity.SetRanking(m_ProtoObj.rank);
            }
        }
    }
}
