/*
 * Handles the arena open reply by logging it and passing the whole message to
 * UArenaData.instance.AnalysisArenaOpen.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_open_arena : ProcesserBase<gs2c_open_arena, Processergs2c_open_arena>
    {
        public const int ID = (int)GameCode.cmd_gs2c_open_arena;

        public Processergs2c_open_arena()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Unlike the change reply, no event is raised here after parsing.
            UArenaData.instance.AnalysisArenaOpen(m_ProtoObj);
        }
    }
}
