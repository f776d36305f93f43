using SingleInstance;

namespace NetWorkMessage
{
    /// <summary>
    /// The arena's answer to c2gs_begin_start_arena: the arena map and the place in it. Like the other
    /// pre-change replies, it stores them and starts the arena map change, whose last step sends
    /// c2gs_start_arena.
    /// </summary>
    public class Processergs2c_begin_start_arena : ProcesserBase<ProtoNetWorkMessage.gs2c_begin_start_arena, Processergs2c_begin_start_arena>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_begin_start_arena;

        public Processergs2c_begin_start_arena() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            GameGlobalData.instance.mapData.m_mapID = m_ProtoObj.map_data_id;
            GameGlobalData.instance.playerData.m_info.m_pos = Vector3SCChange.S2C(m_ProtoObj.x, m_ProtoObj.y, m_ProtoObj.z);
            SceneHelper.ChangeSceneByArena();
        }
    }
}
