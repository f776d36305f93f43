/*
 * Handles the guild auction open reply by logging it and passing the whole message to
 * GuildInfo.instance.GetOpenGuildAuctionMsg.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_open_league_auction : ProcesserBase<gs2c_open_league_auction, Processergs2c_open_league_auction>
    {
        public const int ID = (int)GameCode.cmd_gs2c_open_league_auction;

        public Processergs2c_open_league_auction()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Any opening of a panel is left to this call.
            GuildInfo.instance.GetOpenGuildAuctionMsg(m_ProtoObj);
        }
    }
}
