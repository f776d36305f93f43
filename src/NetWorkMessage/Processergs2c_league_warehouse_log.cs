/*
 * Handles the guild warehouse log reply by logging it and passing the whole message to
 * GuildInfo.instance.GetHouseLogHandler.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_league_warehouse_log : ProcesserBase<gs2c_league_warehouse_log, Processergs2c_league_warehouse_log>
    {
        public const int ID = (int)GameCode.cmd_gs2c_league_warehouse_log;

        public Processergs2c_league_warehouse_log()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The log entries are read only inside this call.
            GuildInfo.instance.GetHouseLogHandler(m_ProtoObj);
        }
    }
}
