/*
 * Handles a guild auction addition by logging it and passing the whole message to
 * GuildInfo.instance.GetGuildAuctionAddMsg.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_league_auction_add : ProcesserBase<gs2c_league_auction_add, Processergs2c_league_auction_add>
    {
        public const int ID = (int)GameCode.cmd_gs2c_league_auction_add;

        public Processergs2c_league_auction_add()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The add, delete and update replies each go to a separate GuildInfo method.
            GuildInfo.instance.GetGuildAuctionAddMsg(m_ProtoObj);
        }
    }
}
