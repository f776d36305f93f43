/*
 * Handles a map-change message by recording the server map id and line, then raising
 * ChangeMap_MessageGet.
 */
using SingleInstance;
using UnityCommon.DebugTools;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_change_map : ProcesserBase<ProtoNetWorkMessage.gs2c_change_map, Processergs2c_change_map>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_change_map;

        public Processergs2c_change_map() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // The old id must be compared before it is overwritten below; otherwise the ids would
            // always match, and LinesMax would never be reset when the map really changes.
            if (GameGlobalData.instance.mapData.m_mapServerID != (int)m_ProtoObj.map_id)
            {
                Helpers.instance.LinesMax = 0;
            }
            GameGlobalData.instance.mapData.m_mapServerID = (int)m_ProtoObj.map_id;
            // The line id is stored on every message, even when the map id is unchanged.
            Helpers.instance.CurrentLines = m_ProtoObj.line_id;
            NetWorkEventMananger.instance.OnEvent(NetWorkEventEnum.ChangeMap_MessageGet);
        }
    }
}
