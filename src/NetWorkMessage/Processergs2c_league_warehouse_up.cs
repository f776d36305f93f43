/*
 * Handles the guild warehouse donation reply by logging it and passing the whole message to
 * GuildInfo.instance.GetHouseDonateHandler.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_league_warehouse_up : ProcesserBase<gs2c_league_warehouse_up, Processergs2c_league_warehouse_up>
    {
        public const int ID = (int)GameCode.cmd_gs2c_league_warehouse_up;

        public Processergs2c_league_warehouse_up()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // No check or UI event is made here; both are left to this call.
            GuildInfo.instance.GetHouseDonateHandler(m_ProtoObj);
        }
    }
}
