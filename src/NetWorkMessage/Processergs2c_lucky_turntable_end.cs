/*
 * Replaces the lucky turntable item list with the one sent at the end of a spin, then raises
 * LuckyTurntableItemRefresh.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using DataCenter;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_lucky_turntable_end : ProcesserBase<gs2c_lucky_turntable_end, Processergs2c_lucky_turntable_end>
    {
        public const int ID = 27040;

        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // A nonzero ret or an empty list keeps the current items and skips the refresh, so
            // this message never empties the wheel.
            if(m_ProtoObj.ret == 0 && m_ProtoObj.items.Count > 0)
            {
                SingleInstance<LuckyTurntableManager>.instance.items.Clear();
                foreach(lucky_turntable_item luckyTurntableItem in m_ProtoObj.items)
                {
                    // Only the id and count come from the message; the third PropData argument is
                    // always false here.
                    PropData propData = new PropData(luckyTurntableItem.item_data_id, luckyTurntableItem.cnt, false);
                    SingleInstance<LuckyTurntableManager>.instance.items.Add(propData);
                }
                
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableItemRefresh);
            }
        }
    }
}
