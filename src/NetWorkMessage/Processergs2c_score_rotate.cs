/*
 * Handles the score rotate reply by logging it and passing the whole message to
 * IntegralDataMgr.instance.RecaverScoreRotate.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_score_rotate : ProcesserBase<gs2c_score_rotate, Processergs2c_score_rotate>
    {
        public const int ID = (int)GameCode.cmd_gs2c_score_rotate;

        public Processergs2c_score_rotate()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Nothing else changes here; the result is handled inside this call.
            IntegralDataMgr.instance.RecaverScoreRotate(m_ProtoObj);
        }
    }
}
