/*
 * Forwards a progress update for one target type to SevenDaysTargetDataManager.ProgressChange. It
 * passes the same false third argument that the bulk load in the config handler uses.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_progress_by_type : ProcesserBase<gs2c_progress_by_type, Processergs2c_progress_by_type>
    {
        public const int ID = 0x7d49;
        public Processergs2c_progress_by_type()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ProgressChange(m_ProtoObj.type, m_ProtoObj.progress, false);
        }
    }
}
