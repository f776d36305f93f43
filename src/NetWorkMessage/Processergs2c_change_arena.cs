/*
 * Handles the arena opponent change reply: UArenaData parses the whole message, then
 * ArenaChangePlayer is raised.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_change_arena : ProcesserBase<gs2c_change_arena, Processergs2c_change_arena>
    {
        public const int ID = (int)GameCode.cmd_gs2c_change_arena;

        public Processergs2c_change_arena()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // This runs before the event below, so the redraw it triggers happens after UArenaData
            // already holds this reply.
            UArenaData.instance.AnalysisArenaChange(m_ProtoObj);
            // ArenaCurrent redraws the opponents on ArenaChangePlayer, which nothing else raises.
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ArenaChangePlayer);
        }
    }
}
