/*
 * Readies a teleport started by an item: it marks a map change in progress, stores the destination
 * and starts the scene change.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_pre_transfer_item : ProcesserBase<ProtoNetWorkMessage.gs2c_pre_transfer_item, Processergs2c_pre_transfer_item>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_pre_transfer_item;

        public Processergs2c_pre_transfer_item() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // The flag is set before the scene change is called, so it is already true while that
            // change runs.
            GameGlobalData.instance.mapData.m_isChangingMap = true;
            GameGlobalData.instance.mapData.m_mapID = m_ProtoObj.map_data_id;
            GameGlobalData.instance.playerData.m_info.m_pos = Vector3SCChange.S2C(m_ProtoObj.x, m_ProtoObj.y, m_ProtoObj.z);
            SceneHelper.ChangeSceneByReel();
        }
    }
}
