/*
 * Forwards a task's new progress count to TaskManager.ProgressUpdate, taking cur_count from the
 * message's progress_list.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_player_task_progress_changed : ProcesserBase<gs2c_player_task_progress_changed, Processergs2c_player_task_progress_changed>
    {
        public const int ID = 19005;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Only cur_count is passed on; no other progress_list fields are read.
            SingleInstance<TaskManager>.instance.ProgressUpdate(m_ProtoObj.task_data_id, m_ProtoObj.progress_list.cur_count);
        }
    }

}
