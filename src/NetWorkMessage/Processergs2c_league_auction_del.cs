/*
 * Handles a guild auction removal by logging it and passing the whole message to
 * GuildInfo.instance.GetGuildAuctionDel.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_league_auction_del : ProcesserBase<gs2c_league_auction_del, Processergs2c_league_auction_del>
    {
        public const int ID = (int)GameCode.cmd_gs2c_league_auction_del;

        public Processergs2c_league_auction_del()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The message is not checked here before it is passed on.
            GuildInfo.instance.GetGuildAuctionDel(m_ProtoObj);
        }
    }
}
