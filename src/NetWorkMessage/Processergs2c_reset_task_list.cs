/*
 * Forwards the reset task-list message to TaskManager.ReInit. Unlike the initial-list handler,
 * which calls Init, this one calls ReInit.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_reset_task_list : ProcesserBase<gs2c_reset_task_list, Processergs2c_reset_task_list>
    {
        public const int ID = 19010;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<TaskManager>.instance.ReInit(m_ProtoObj);
        }
    }
}
