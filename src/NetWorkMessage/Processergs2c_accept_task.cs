/*
 * Handles the server's reply to a task-accept request. On return code zero the task is recorded as
 * accepted in TaskManager; any other code, including -2, leaves client state unchanged.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_accept_task : ProcesserBase<gs2c_accept_task, Processergs2c_accept_task>
    {
        public const int ID = 19004;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            switch (m_ProtoObj.ret_code)
            {
                case 0:
                    {
                        // This runs only on success, so the task list never gains a task the
                        // server refused.
                        SingleInstance<TaskManager>.instance.AcceptTask(m_ProtoObj.task_data_id);
                    }
                    break;
                case -2:
                    {
                    }
                    break;
            }
        }
    }

}
