/*
 * Handles the reply to listing an item for auction: it logs the reply and raises
 * Auction_ConsignmentRecaver only when ret is 0.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_auction_up : ProcesserBase<gs2c_auction_up, Processergs2c_auction_up>
    {
        public const int ID = (int)GameCode.cmd_gs2c_auction_up;

        public Processergs2c_auction_up()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // A listing that went up clears the consignment form.
            if (m_ProtoObj.ret == 0)
            {
                // When ret is nonzero, this handler raises no event, so the UI is left as it was.
                UIEventManager.instance.OnEvent(UIEventEnum.Auction_ConsignmentRecaver);
            }
        }
    }
}
