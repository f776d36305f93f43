/*
 * Tells the server that the client side of a map change is done, then waits for its reply. Enter
 * subscribes Over to the ChangeMap_MessageGet network event and sends the message matching
 * data.m_changeMapType. Each type fills its fields from global data, Helpers, AutoRealize or the
 * right button, as it needs. Update moves to SceneChangeOperationOver once Over has run, and
 * Release unsubscribes Over so this instance stops receiving the event.
 */
using UnityCommon.DebugTools;
using UnityEngine;
using Common.Utils;

using CommonEnum;
using ProtoNetWorkMessage;

namespace Scene
{
    public class MapChangeOverSendMessage : SceneState
    {
        public override void Enter(SceneStateData data)
        {
            // Subscribing before any send means the reply event cannot slip in between sending and
            // subscribing.
            SingleInstance.SingleInstance<NetWorkEventMananger>.instance.AddEvent(NetWorkEventEnum.ChangeMap_MessageGet, Over);
            // The switch picks one request per change type, and each send is followed by a log of
            // the message.
            switch (data.m_changeMapType)
            {
                case ChangeMapTypeEnum.Enter_Game:
                    ProtoNetWorkMessage.c2gs_enter_map message = new ProtoNetWorkMessage.c2gs_enter_map();
                    SingleInstance.SingleInstance<MapServer>.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_enter_map);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + message.ToString(), true);
                    break;
                case ChangeMapTypeEnum.Port_Map:
                    ProtoNetWorkMessage.c2gs_changemap_at_transport message3 = new ProtoNetWorkMessage.c2gs_changemap_at_transport();
                    // A portal transfer reports mapData.m_mapID, the same map that LoadMap just
                    // loaded.
                    message3.map_data_id = SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID;
                    SingleInstance.SingleInstance<MapServer>.instance.Send(message3, ProtoNetWorkMessage.GameCode.cmd_c2gs_changemap_at_transport);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + message3.ToString(), true);
                    break;
                case ChangeMapTypeEnum.Line_Map:
                    c2gs_change_line message4 = new c2gs_change_line();
                    // Line changes send Helpers.NextLines, so it must hold the target line before
                    // the change starts.
                    message4.line_id = SingleInstance.SingleInstance<Helpers>.instance.NextLines;
                    SingleInstance.SingleInstance<MapServer>.instance.Send(message4, ProtoNetWorkMessage.GameCode.cmd_c2gs_change_line);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + message4.ToString(), true);
                    break;
                case ChangeMapTypeEnum.Copy_Map:
                    c2gs_enter_copy_map message5 = new c2gs_enter_copy_map();
                    // The copy id comes from mapData.m_copyMapConfigID, not from the map id.
                    message5.copy_id = SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_copyMapConfigID;
                    SingleInstance.SingleInstance<MapServer>.instance.Send(message5, ProtoNetWorkMessage.GameCode.cmd_c2gs_enter_copy_map);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + message5.ToString(), true);
                    break;
                case ChangeMapTypeEnum.Npc_Map:
                    c2gs_transport_by_npc msg = new c2gs_transport_by_npc();
                    // NPC transport names its target through Helpers.NpcMapID.
                    msg.to_npc_data_id = SingleInstance.SingleInstance<Helpers>.instance.NpcMapID;
                    SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_transport_by_npc);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + msg.ToString(), true);
                    break;
                case ChangeMapTypeEnum.Shoes_Map:
                    c2gs_transfer_shoes msg2 = new c2gs_transfer_shoes();
                    msg2.map_data_id = SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID;
                    int x, y, z;
                    // The player position, already set by CreatMainCharacter from any pending
                    // target, is converted into the integer server coordinates x, y and z.
                    Vector3SCChange.C2S(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_pos, out x, out y, out z);
                    msg2.x = x;
                    msg2.y = y;
                    msg2.z = z;
                    // use_type and use_id copy AutoRealize's pending use, and the use type decides
                    // the line choice below.
                    msg2.use_type = (int)SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useType;
                    msg2.use_id = SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useId;
                    // With no shoe use type, the line comes from the current camp kill record,
                    // which is cleared once it is used. A camp battle use takes Helpers.EnemyLines
                    // instead, and other types do not set line_id.
                    if (msg2.use_type == (int)ShoesUse_Type.Null)
                    {
                        CampKillData.CampKillDataInfo info = SingleInstance.SingleInstance<CampKillData>.instance.GetCurData();
                        if (info != null)
                        {
                            msg2.line_id = info.m_line;
                            SingleInstance.SingleInstance<CampKillData>.instance.Clear();
                        }
                    }
                    else if(msg2.use_type == (int)ShoesUse_Type.CampBattle)
                    {
                        msg2.line_id = SingleInstance.SingleInstance<Helpers>.instance.EnemyLines;
                    }
                    SingleInstance.SingleInstance<MapServer>.instance.Send(msg2, ProtoNetWorkMessage.GameCode.cmd_c2gs_transfer_shoes);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + msg2.ToString(), true);

                    // Read again after the send: a task use marks the fly shoes as used and
                    // resumes the task.
                    ShoesUse_Type shoesType = SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useType;
                    switch (shoesType)
                    {
                        case ShoesUse_Type.Task://飞到任务点，继续执行任务
                            Task.startUseFlyshoes = true;
                            Task.Keep();
                            break;
                    }
                    // The use type and id are reset after the send so the next shoe transfer does
                    // not inherit them.
                    SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useType = ShoesUse_Type.Null;
                    SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.m_useId = 0;
                    break;
                case ChangeMapTypeEnum.Reel_Map:
                    c2gs_use_item useItemMessage = new c2gs_use_item();
                    // Reel_Map sends a use-item request for the slot stored in
                    // RightButton.g_this.m_packagePos, with a count of one.
                    useItemMessage.index = RightButton.g_this.m_packagePos;
                    useItemMessage.type = 1;
                    useItemMessage.num = 1;
                    SingleInstance.SingleInstance<MapServer>.instance.Send(useItemMessage, ProtoNetWorkMessage.GameCode.cmd_c2gs_use_item);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + useItemMessage.ToString(), true);
                    break;
                case ChangeMapTypeEnum.LeaveCopy_Map:
                    c2gs_leave_copy_map leaveMessage = new c2gs_leave_copy_map();
                    // This request and the arena, activity and guild ones below carry no fields
                    // beyond their message code.
                    SingleInstance.SingleInstance<MapServer>.instance.Send(leaveMessage, ProtoNetWorkMessage.GameCode.cmd_c2gs_leave_copy_map);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + leaveMessage.ToString(), true);
                    break;
                case ChangeMapTypeEnum.Arena_Map:
                    c2gs_start_arena arenaMessage = new c2gs_start_arena();
                    SingleInstance.SingleInstance<MapServer>.instance.Send(arenaMessage, ProtoNetWorkMessage.GameCode.cmd_c2gs_start_arena);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + arenaMessage.ToString(), true);
                    break;
                case ChangeMapTypeEnum.Activity_Map:
                    c2gs_enter_map_activity actMessage = new c2gs_enter_map_activity();
                    SingleInstance.SingleInstance<MapServer>.instance.Send(actMessage, ProtoNetWorkMessage.GameCode.cmd_c2gs_enter_map_activity);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + actMessage.ToString(), true);
                    break;
                case ChangeMapTypeEnum.Guild_Copy_Map:
                    c2gs_enter_league guildMessage = new c2gs_enter_league();
                    SingleInstance.SingleInstance<MapServer>.instance.Send(guildMessage,GameCode.cmd_c2gs_enter_league);
                    DebugHelper.Log(DebugTypeEnum.PACKAGE, "MapChangeOverSendMessage + " + guildMessage.ToString(), true);
                    break;
                // Any other type sends nothing, so the state advances only if ChangeMap_MessageGet
                // is raised anyway.
                default:
                    break;

            }

        }

        public override void Update(SceneStateData data)
        {
            // m_isOver changes only through Over, which the network event calls.
            if (m_isOver)
                data.m_fsm.NextState(new SceneChangeOperationOver());
        }

        public override void Release(SceneStateData data)
        {
            SingleInstance.SingleInstance<NetWorkEventMananger>.instance.RemoveEvent(NetWorkEventEnum.ChangeMap_MessageGet, Over);
        }

        /// <summary>
        /// Each map change builds a new state instance, so this starts false.
        /// </summary>
        bool m_isOver = false;
        void Over()
        {
            m_isOver = true;
        }
    }
}
