/*
 * Readies a teleport started by shoes. It stores the destination map and position and then starts
 * the shoes scene change.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_pre_transfer_shoes : ProcesserBase<ProtoNetWorkMessage.gs2c_pre_transfer_shoes, Processergs2c_pre_transfer_shoes>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_pre_transfer_shoes;

        public Processergs2c_pre_transfer_shoes() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // Unlike the item and leave-copy handlers, this one leaves m_isChangingMap unchanged.
            GameGlobalData.instance.mapData.m_mapID = m_ProtoObj.map_data_id;
            GameGlobalData.instance.playerData.m_info.m_pos = Vector3SCChange.S2C(m_ProtoObj.x,m_ProtoObj.y,m_ProtoObj.z);
            SceneHelper.ChangeSceneByShoes();
        }
    }
}
