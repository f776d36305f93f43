/*
 * Pages through the rescue notices queued in CampKillData inside the UICampKillTips panel. Each
 * CampKill_Ref event pops the next notice and shows its text. Close moves to the next notice, or
 * closes the panel when none is left. Go teleports the player to the position in the current
 * notice, provided the player meets the map's minimum level.
 */
using ProtoNetWorkMessage;
using UnityEngine;

public class UICampKillTIpsControl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_text;

    private void Awake()
    {
        // Registered in Awake and removed in OnDestroy, so the handler lives as long as this
        // object.
        UIEventManager.instance.AddEvent(UIEventEnum.CampKill_Ref, Ref);
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.CampKill_Ref, Ref);
    }

    public void Close()
    {
        /// <summary>
        /// 关闭
        /// </summary>
        var _data = CampKillData.instance.PopData();
        if (_data != null)
        {
            SetText(CampKillData.instance.GetCurData().m_str);
        }
        else
        {
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICampKillTips>(PanelShowStyle.Nomal);
        }
    }

    public void Go()
    {
        var data = CampKillData.instance.GetCurData();
        // A player below the map's minimum level gets a message with that level, and the panel
        // closes without sending anything.
        if (Helpers.playerInfo.m_level < SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(data.m_mapID).m_minLevel)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(940601), SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(data.m_mapID).m_minLevel));
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICampKillTips>(PanelShowStyle.Nomal);
            return;
        }

        c2gs_pre_transfer_shoes msg = new c2gs_pre_transfer_shoes();
        msg.map_data_id = data.m_mapID;
        msg.x = data.m_x;
        msg.y = data.m_y;
        // Only x and y come from the notice, which holds whole units after its division by 100000,
        // and z is always sent as 0.
        msg.z = 0;
        msg.use_type = (byte)ShoesUse_Type.Shoes;
        msg.use_id = data.m_triangleIndex;
        msg.line_id = data.m_line;

        // The use type and triangle index are copied into AutoRealize before the request is sent.
        RoleAutoAction.AutoRealize.instance.m_useType = ShoesUse_Type.Shoes;
        RoleAutoAction.AutoRealize.instance.m_useId = data.m_triangleIndex;
        UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.Normal, "(int)AutoManager.instance.m_useType " + (int)RoleAutoAction.AutoRealize.instance.m_useType + "AutoManager.instance.m_useId" + RoleAutoAction.AutoRealize.instance.m_useId, true);
        SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_pre_transfer_shoes);
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICampKillTips>(PanelShowStyle.Nomal);
        AudioPlayHelper.PlaySFX(4032);
    }

    private void Ref()
    {
        // The pop here is what advances to a new notice on each refresh event.
        CampKillData.instance.PopData();
        SetText(CampKillData.instance.GetCurData().m_str);
    }

    public void SetText(string text)
    {
        m_text.text = text;
    }
}
