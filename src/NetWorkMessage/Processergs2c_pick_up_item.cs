/*
 * Handles a pick-up reply. When ret_code is 0, the dropped item with item_id is removed from
 * DropItemManager; any other code leaves the drop state unchanged.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using DropItems;

// issue id: 16017;
// issue des: 捡取物品返回

namespace NetWorkMessage
{
	public class Processergs2c_pick_up_item : ProcesserBase<ProtoNetWorkMessage.gs2c_pick_up_item,Processergs2c_pick_up_item>
	{
        public const int ID = 16017;
		public Processergs2c_pick_up_item()
        {
            
        }
		public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);

            if (m_ProtoObj.ret_code.Equals(0))
            {
                DropItem temp = SingleInstance.SingleInstance<DropItemManager>.instance.Get(m_ProtoObj.item_id);
                // Del is called only for an id that Get still finds. A reply for an item that has
                // already been removed therefore changes nothing.
                if (temp != null)
                {
                    SingleInstance.SingleInstance<DropItemManager>.instance.Del(m_ProtoObj.item_id);
                }
            }

        } 
    }
} 
