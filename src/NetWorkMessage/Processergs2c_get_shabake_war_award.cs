/*
 * Handles the Shabake war award reply by logging it and passing the whole message to
 * GuildInfo.instance.GetShabakeAwardRecard.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_get_shabake_war_award : ProcesserBase<gs2c_get_shabake_war_award, Processergs2c_get_shabake_war_award>
    {
        public const int ID = (int)GameCode.cmd_gs2c_get_shabake_war_award;

        public Processergs2c_get_shabake_war_award()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Nothing else happens here; any parsing and refresh take place inside that method.
            GuildInfo.instance.GetShabakeAwardRecard(m_ProtoObj);
        }
    }
}
