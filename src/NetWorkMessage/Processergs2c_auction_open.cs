/*
 * Handles the auction open reply: num goes into UAuctionData, then the player's own listings are
 * parsed, then the general auction list.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_auction_open : ProcesserBase<gs2c_auction_open, Processergs2c_auction_open>
    {
        public const int ID = (int)GameCode.cmd_gs2c_auction_open;

        public Processergs2c_auction_open()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Num is set before either list is parsed, so anything that reads Num during the two
            // analysis calls gets this reply's value.
            UAuctionData.instance.Num = m_ProtoObj.num;
            UAuctionData.instance.AnalysisRoleAuctionInfo(m_ProtoObj.my_auctions);
            UAuctionData.instance.AnalysisAuctionInfo(m_ProtoObj.auctions);
        }
    }
}
