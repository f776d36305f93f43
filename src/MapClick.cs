/*
 * Detects when the main character steps into a portal on the current map and starts the transfer
 * to that portal's destination. CreatePorClickPos loads the portal list, and Update tests the
 * character's position against it every frame. BeginTransport hides the UI, stops the character
 * and asks the server to prepare the map change.
 */
using SingleInstance;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapClick :  MonoSingleInstance<MapClick>
{
    List<PortalInfo> m_info;

    PortalInfo m_in = null;

    public void CreatePorClickPos(PortalXmlConfig config)
    {
        m_info = new List<PortalInfo>();
        foreach(var val in config.m_data)
        {
            m_info.Add(val.Value);
        }
        // Priming with the current portal means a character that spawns inside a portal does not
        // trigger it at once.
        m_in = CheckInfo();
    }
	
	void Update () 
    {
        if (MonoSingleInstanceNoCreate<MainCharacter>.instance == null)
            return;
        PortalInfo info = CheckInfo();//最好 前后帧对比一下  有变化才处理
        if (info != null && m_in != info)
        {
            // This is recorded before the checks below, so a missing transdoor or a level that is
            // too low is handled once per entry, not every frame.
            m_in = info;
            SingleInstance.SingleInstance<Scene.SceneEventManager>.instance.OnEvent<PortalInfo>(Scene.SceneEventEnum.MoveInPortal, m_in);
            
            TransdoorsDef t_data = SingleInstance.SingleInstance<TransdoorsDefManager>.instance.GetDataByID(m_in.id);
            if (t_data == null)
            {
                return;
            }
            MapDef c = SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(t_data.m_desMapId);
            if (Helpers.playerInfo.m_level < c.m_minLevel)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(940601),c.m_minLevel));
                return;
            }
            StartCoroutine(BeginTransport(t_data.m_desMapId));
        }
        else if (info == null)
        {
            // Leaving all portals resets the memory, so walking back into the same portal fires
            // again.
            m_in = info;
        }
	}

    PortalInfo CheckInfo()
    {
        Vector3 uipos = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_pos;
        foreach (var val in m_info)
        {
            // Copying the portal's height makes the distance test horizontal only.
            uipos.y = val.position.y;
            // The added 1.0 shrinks the trigger. With radius 3, a horizontal distance of 2 gives 3
            // and counts, while 2.5 gives 3.5 and does not. The first match in list order wins.
            float dis = Vector3.Distance(val.position, uipos) + 1.0f;
            if (dis <= val.radius)
            {
                return val;
            }
        }
        return null;
    }

    IEnumerator BeginTransport(int nextMapID)
    {
        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldAllUI(true);
        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;//屏蔽底部锁的后的显示
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool , System.Action>(UIEventEnum.BottomBtns, false, null);
        SingleInstance.SingleInstance<UIManager>.instance.CloseAllUI();
        MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Stop();
        // The short wait lets the UI shielding and the character stop take effect before the
        // server request goes out.
        yield return new WaitForSeconds(0.15f);
        ProtoNetWorkMessage.c2gs_pre_changemap_at_transport message = new ProtoNetWorkMessage.c2gs_pre_changemap_at_transport();
        message.map_data_id = SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID;
        // The destination is kept in global data, while the message itself carries only the
        // current map id.
        SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_nextMapID = nextMapID;
        SingleInstance.SingleInstance<MapServer>.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_changemap_at_transport);
    }
}
