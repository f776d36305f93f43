/*
 * Handles the discount shop purchase reply: it stores the bought count, gives state 1 to the offer
 * whose index matches, and raises DiscountBuy.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_discount_shop_buy : ProcesserBase<gs2c_discount_shop_buy, Processergs2c_discount_shop_buy>
    {
        public const int ID = (int)GameCode.cmd_gs2c_discount_shop_buy;

        public Processergs2c_discount_shop_buy()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // bought_num replaces the stored count; it is not added to it.
            DiscountManager.instance.boughtNum = m_ProtoObj.bought_num;
            // The bought offer is marked by its index; every node then draws its own offer again.
            foreach (DiscountDatas item in DiscountManager.instance.discountList)
            {
                // Every entry is checked, so two offers with the same index would both get state
                // 1, and if no index matches only the count changes.
                if (item.m_index == m_ProtoObj.index)
                {
                    item.m_state = 1;
                }
            }
            // Raised after both updates, so a redraw reads the new count and the new states.
            UIEventManager.instance.OnEvent(UIEventEnum.DiscountBuy);
        }
    }
}
