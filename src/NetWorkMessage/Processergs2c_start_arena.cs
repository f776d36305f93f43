using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    /// <summary>
    /// The arena's answer to c2gs_start_arena: the fight's time in seconds, which the copy info panel
    /// (UICopyInfoInterFace) counts down from.
    /// </summary>
    public class Processergs2c_start_arena : ProcesserBase<gs2c_start_arena, Processergs2c_start_arena>
    {
        public const int ID = (int)GameCode.cmd_gs2c_start_arena;

        public Processergs2c_start_arena()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            UArenaData.instance.m_time = m_ProtoObj.time;
            UIEventManager.instance.OnEvent(UIEventEnum.CopyMap_RefreshNumber);
        }
    }
}
