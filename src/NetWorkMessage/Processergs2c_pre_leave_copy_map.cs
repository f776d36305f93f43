/*
 * Readies the move out of a copy map: it marks a map change in progress, stores the destination
 * and starts the leave-copy scene change.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_pre_leave_copy_map : ProcesserBase<ProtoNetWorkMessage.gs2c_pre_leave_copy_map, Processergs2c_pre_leave_copy_map>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_pre_leave_copy_map;

        public Processergs2c_pre_leave_copy_map() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            GameGlobalData.instance.mapData.m_isChangingMap = true;
            // The destination comes from copy_id, where the other pre-transfer messages use
            // map_data_id.
            GameGlobalData.instance.mapData.m_mapID = m_ProtoObj.copy_id;
            GameGlobalData.instance.playerData.m_info.m_pos = Vector3SCChange.S2C(m_ProtoObj.x, m_ProtoObj.y, m_ProtoObj.z);
            SceneHelper.ChangeSceneByLeaveCopy();
        }
    }
}
