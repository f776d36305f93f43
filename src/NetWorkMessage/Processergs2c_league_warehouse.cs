/*
 * Handles the guild warehouse open reply by logging it and passing the whole message to
 * GuildInfo.instance.GetHouseOpen.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_league_warehouse : ProcesserBase<gs2c_league_warehouse, Processergs2c_league_warehouse>
    {
        public const int ID = (int)GameCode.cmd_gs2c_league_warehouse;

        public Processergs2c_league_warehouse()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // This handler raises no UI event itself.
            GuildInfo.instance.GetHouseOpen(m_ProtoObj);
        }
    }
}
