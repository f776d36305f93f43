/*
 * Handles a guild auction update by logging it and passing the whole message to
 * GuildInfo.instance.GetGuildAcutionUpdate.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_league_auction_update : ProcesserBase<gs2c_league_auction_update, Processergs2c_league_auction_update>
    {
        public const int ID = (int)GameCode.cmd_gs2c_league_auction_update;

        public Processergs2c_league_auction_update()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Any change to the stored auction entries happens inside this call.
            GuildInfo.instance.GetGuildAcutionUpdate(m_ProtoObj);
        }
    }
}
