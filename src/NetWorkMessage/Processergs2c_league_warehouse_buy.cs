/*
 * Handles the guild warehouse exchange reply by logging it and passing the whole message to
 * GuildInfo.instance.GetHouseExChangeHandler.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_league_warehouse_buy : ProcesserBase<gs2c_league_warehouse_buy, Processergs2c_league_warehouse_buy>
    {
        public const int ID = (int)GameCode.cmd_gs2c_league_warehouse_buy;

        public Processergs2c_league_warehouse_buy()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The bag and the warehouse are not touched here; that is left to the GuildInfo
            // method.
            GuildInfo.instance.GetHouseExChangeHandler(m_ProtoObj);
        }
    }
}
