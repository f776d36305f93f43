/*
 * Handles the guild warehouse recycle reply by logging it and passing the whole message to
 * GuildInfo.instance.GetHouseRecycleHandler.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_league_warehouse_recover : ProcesserBase<gs2c_league_warehouse_recover, Processergs2c_league_warehouse_recover>
    {
        public const int ID = (int)GameCode.cmd_gs2c_league_warehouse_recover;

        public Processergs2c_league_warehouse_recover()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // No result code is checked here; the whole reply goes on as received.
            GuildInfo.instance.GetHouseRecycleHandler(m_ProtoObj);
        }
    }
}
