/*
 * Logs the message and mirrors the server's team_set flag into TeamManager.m_autoTeam.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class processergs2c_change_team_set : ProcesserBase<gs2c_change_team_set, processergs2c_change_team_set>
    {
        public const int ID = 23014;
        public processergs2c_change_team_set()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Only 0 and 1 are mapped, to false and true. Any other value, such as 2, leaves
            // m_autoTeam as it was.
            if (m_ProtoObj.team_set == 0)
            {
                SingleInstance<TeamManager>.instance.m_autoTeam = false;
            }
            else if (m_ProtoObj.team_set == 1)
            {
                SingleInstance<TeamManager>.instance.m_autoTeam = true;
            }
        }
    }
}
