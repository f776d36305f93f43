/*
 * Handles the end-of-arena reply by logging it and giving the whole message to
 * UArenaData.instance.AnalysisArenaMsg.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_end_arena : ProcesserBase<gs2c_end_arena, Processergs2c_end_arena>
    {
        public const int ID = (int)GameCode.cmd_gs2c_end_arena;

        public Processergs2c_end_arena()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // No UI event is raised here, unlike the opponent change reply.
            UArenaData.instance.AnalysisArenaMsg(m_ProtoObj);
        }
    }
}
