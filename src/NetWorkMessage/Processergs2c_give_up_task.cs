/*
 * Handles the server's reply to abandoning a task. On return code zero the task is dropped through
 * TaskManager and a task-list change is broadcast; any other code is ignored.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_give_up_task : ProcesserBase<gs2c_give_up_task, Processergs2c_give_up_task>
    {
        public const int ID = 19009;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            switch (m_ProtoObj.ret_code)
            {
                case 0:
                    {
                        SingleInstance<TaskManager>.instance.GiveUpTask(m_ProtoObj.task_data_id);
                        // The broadcast is sent only after TaskManager has handled the removal.
                        SingleInstance<UITaskBroadcastEvent>.instance.OnEvent(TaskBroadcast.TaskListChange);
                    }
                    break;
            }
        }
    }
}
