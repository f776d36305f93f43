/*
 * Passes the whole initial task-list message to TaskManager.Init; this handler itself only logs
 * the message and forwards it.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_init_task_list : ProcesserBase<gs2c_init_task_list, Processergs2c_init_task_list>
    {
        public const int ID = 19001;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<TaskManager>.instance.Init(m_ProtoObj);
        }
    }

}
