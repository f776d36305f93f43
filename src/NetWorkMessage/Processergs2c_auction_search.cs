/*
 * Handles the auction search reply by storing num in UAuctionData and passing the found auctions
 * on; the player's own listings are not touched.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_auction_search : ProcesserBase<gs2c_auction_search, Processergs2c_auction_search>
    {
        public const int ID = (int)GameCode.cmd_gs2c_auction_search;

        public Processergs2c_auction_search()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            UAuctionData.instance.Num = m_ProtoObj.num;
            // No page number is passed here, unlike the page-flip reply.
            UAuctionData.instance.AnalysisAuctionInfo(m_ProtoObj.auctions);
        }
    }
}
