/*
 * Handles the Shabake war host reply by logging it and passing the whole message to
 * GuildInfo.instance.GetOpenShabakeMsg.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_shabake_war_host : ProcesserBase<gs2c_shabake_war_host, Processergs2c_shabake_war_host>
    {
        public const int ID = (int)GameCode.cmd_gs2c_shabake_war_host;

        public Processergs2c_shabake_war_host()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // This handler raises no UI event of its own.
            GuildInfo.instance.GetOpenShabakeMsg(m_ProtoObj);
        }
    }
}
