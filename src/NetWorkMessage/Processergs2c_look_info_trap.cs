/*
 * Adds a trap to TrapManager when the server reports one in view. It passes the id, the trap data
 * id and the x, y position converted through Vector3SCChange.S2C with z set to 0; the
 * disappear-list handler removes traps later.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_look_info_trap : ProcesserBase<gs2c_look_info_trap, Processergs2c_look_info_trap>
    {
        public const int ID = 	(int)NetMessageGS2C.GS2C_LOOK_INFO_TRAP ;
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            SingleInstance<TrapManager>.instance.Add (m_ProtoObj.id ,m_ProtoObj.trap_data_id, Vector3SCChange.S2C (m_ProtoObj.x, m_ProtoObj.y, 0));
        }
    }
}
