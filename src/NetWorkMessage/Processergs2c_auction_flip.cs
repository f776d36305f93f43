/*
 * Handles the auction page-flip reply by logging it and passing its auction list and page number
 * to UAuctionData.instance.AnalysisAuctionInfo.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_auction_flip : ProcesserBase<gs2c_auction_flip, Processergs2c_auction_flip>
    {
        public const int ID = (int)GameCode.cmd_gs2c_auction_flip;

        public Processergs2c_auction_flip()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Only this reply passes a page number; the open and search replies also set Num,
            // which stays unchanged here.
            UAuctionData.instance.AnalysisAuctionInfo(m_ProtoObj.auctions, m_ProtoObj.page);
        }
    }
}
