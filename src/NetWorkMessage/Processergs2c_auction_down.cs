/*
 * Handles a listing taken down from the auction. Its id goes to ChangeRoleAuctionInfo, the same
 * call the buy handler makes, so a withdrawn listing is treated like a sold one.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_auction_down : ProcesserBase<gs2c_auction_down, Processergs2c_auction_down>
    {
        public const int ID = (int)GameCode.cmd_gs2c_auction_down;

        public Processergs2c_auction_down()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            UAuctionData.instance.ChangeRoleAuctionInfo(m_ProtoObj.id);
        }
    }
}
