/*
 * Sends the client's task requests to the map server: accept, complete, give up, and hand in
 * items. Each method returns without sending when its task (or item) is null. Otherwise it fills a
 * message from the task ID and the given NPC values, sends it with the matching command code, and
 * logs the message under the MapServer debug type.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

public class TaskMsg : SingleInstance.SingleInstance<TaskMsg>
{
    /// <summary>
    /// 接取任务
    /// </summary>
    /// <param name="task">任务</param>
    /// <param name="npcUid">npc uid</param>
    /// <param name="npcId">npc id</param>
    public void SendAcceptTaskMsg(Task task, long npcUid, int npcId)
    {
        if (task != null)
        {
            c2gs_accept_task msg = new c2gs_accept_task();
            msg.task_data_id = task.taskId;
            // npcId goes into npc_data_id and npcUid into npc_id.
            msg.npc_data_id = npcId;
            msg.npc_id = npcUid;
            SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_accept_task);
            DebugHelper.Log(DebugTypeEnum.MapServer, msg.GetType().Name + " : " + msg.ToString(), true);
        }
    }

    /// <summary>
    /// 完成任务
    /// </summary>
    /// <param name="task">任务</param>
    /// <param name="npcUid">npc uid</param>
    /// <param name="npcId">npc id</param>
    public void SendCompleteTaskMsg(Task task, long npcUid, int npcId, int isDouble = 1)
    {
        if (task != null)
        {
            c2gs_complete_task msg = new c2gs_complete_task();
            msg.task_data_id = task.taskId;
            msg.npc_data_id = npcId;
            msg.npc_id = npcUid;
            // isDouble is sent as multi_number; callers that omit it send 1.
            msg.multi_number=isDouble;
            SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_complete_task);
            DebugHelper.Log(DebugTypeEnum.MapServer, msg.GetType().Name + " : " + msg.ToString(), true);
        }
    }

    /// <summary>
    /// 放弃任务
    /// </summary>
    /// <param name="task">任务</param>
    public void SendGiveUpTaskMsg(Task task)
    {
        // Only the task ID is sent; no NPC values are included.
        if (task != null)
        {
            c2gs_give_up_task msg = new c2gs_give_up_task();
            msg.task_data_id = task.taskId;
            SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_give_up_task);
            DebugHelper.Log(DebugTypeEnum.MapServer, msg.GetType().Name + " : " + msg.ToString(), true);
        }
    }

    /// <summary>
    /// 交任务物品
    /// </summary>
    /// <param name="task">任务</param>
    /// <param name="item">物品</param>
    /// <param name="number">物品数量</param>
    public void SendTurnInTaskMsg(Task task, Item item, int number, long npcUid, int npcId)
    {
        // An item is required as well: a hand-in sends its item ID and bag slot (PackagePos) along
        // with the count.
        if (task != null && item != null)
        {
            c2gs_offer_item_task msg = new c2gs_offer_item_task();
            msg.task_id = task.taskId;
            msg.item_id = item.ItemID;
            msg.bag_index = item.PackagePos;
            // The item count sent is the number the caller passes in.
            msg.item_num = number;
            msg.npc_id = npcUid;
            SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_offer_item_task);
            DebugHelper.Log(DebugTypeEnum.MapServer, msg.GetType().Name + " : " + msg.ToString(), true);
        }
    }
}
