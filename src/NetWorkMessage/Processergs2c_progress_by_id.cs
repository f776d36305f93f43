/*
 * Forwards a progress update for one reward id to SevenDaysTargetDataManager.RewardProgressChange
 * after logging the message. No other state is changed here.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_progress_by_id : ProcesserBase<gs2c_progress_by_id, Processergs2c_progress_by_id>
    {
        public const int ID = 0x7d4a;
        public Processergs2c_progress_by_id()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.RewardProgressChange(m_ProtoObj.id, m_ProtoObj.progress);
        }
    }
}
