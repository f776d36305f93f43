using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_auction_buy : ProcesserBase<gs2c_auction_buy, Processergs2c_auction_buy>
    {
        public const int ID = (int)GameCode.cmd_gs2c_auction_buy;

        public Processergs2c_auction_buy()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // A sold listing leaves the seller's own list; ids not in it are ignored.
            UAuctionData.instance.ChangeRoleAuctionInfo(m_ProtoObj.id);
        }
    }
}
