using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    /// <summary>
    /// Reply to c2gs_pre_enter_league (UICopyFace's enter button on a running guild boss): the guild copy's map
    /// and the place on it; the guild screen closes and the map change of the guild copy starts (it sends
    /// c2gs_enter_league when the map is loaded).
    /// </summary>
    public class Processergs2c_pre_enter_league : ProcesserBase<gs2c_pre_enter_league, Processergs2c_pre_enter_league>
    {
        public const int ID = (int)GameCode.cmd_gs2c_pre_enter_league;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<UIManager>.instance.CloseUI<UIGuild>(PanelShowStyle.Nomal);
            GameGlobalData.instance.mapData.m_mapID = m_ProtoObj.map_data_id;
            GameGlobalData.instance.playerData.m_info.m_pos = Vector3SCChange.S2C(m_ProtoObj.x, m_ProtoObj.y, m_ProtoObj.z);
            SceneHelper.ChangeSceneByGuillCopy();
        }
    }
}
