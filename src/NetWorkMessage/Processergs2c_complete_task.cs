/*
 * Handles the server's task-completion reply. On return code zero it marks the task complete,
 * raises the function-unlock and reminder UI events keyed by the task id, and plays a sound
 * effect. -6 and every other code do nothing.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_complete_task : ProcesserBase<gs2c_complete_task, Processergs2c_complete_task>
    {
        public const int ID = 19007;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            switch (m_ProtoObj.ret_code)
            {
                case 0:
                    {
                        // Completion is recorded before the two events are raised, so their
                        // handlers run after TaskManager has processed it.
                        SingleInstance<TaskManager>.instance.CompleteTask(m_ProtoObj.task_data_id);
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.UnLock_Function, m_ProtoObj.task_data_id);
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FucReminds, 1, m_ProtoObj.task_data_id);
                        AudioPlayHelper.PlaySFX(4022);
                    }
                    break;

                case -6:
                    {
                    }
                    break;
            }
        }
    }
}
