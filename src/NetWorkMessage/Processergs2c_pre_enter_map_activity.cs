/*
 * Readies entry into an activity map by closing the daily-activity window and storing the
 * destination before the scene change starts.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_pre_enter_map_activity : ProcesserBase<ProtoNetWorkMessage.gs2c_pre_enter_map_activity, Processergs2c_pre_enter_map_activity>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_pre_enter_map_activity;

        public Processergs2c_pre_enter_map_activity() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            UIManager.instance.Close<UIDailyActivity>();
            // The map id and position are written before ChangeSceneByEnterActivityMap is called,
            // so GameGlobalData already holds the destination when the change begins.
            GameGlobalData.instance.mapData.m_mapID = m_ProtoObj.map_data_id;
            GameGlobalData.instance.playerData.m_info.m_pos = Vector3SCChange.S2C(m_ProtoObj.x, m_ProtoObj.y, m_ProtoObj.z);
            SceneHelper.ChangeSceneByEnterActivityMap();
        }
    }
}
