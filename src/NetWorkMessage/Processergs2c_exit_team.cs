/*
 * Logs the exit team reply and clears the local TeamManager state only when ret_code is 0. Any
 * other code leaves the team data untouched.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_exit_team : ProcesserBase<gs2c_exit_team, Processergs2c_exit_team>
    {
        public const int ID = 23011;
        public Processergs2c_exit_team()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            if (m_ProtoObj.ret_code == 0)
            {
                SingleInstance<TeamManager>.instance.Clear();
            }
        }
    }
}
