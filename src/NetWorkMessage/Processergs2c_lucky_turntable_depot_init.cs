/*
 * Rebuilds the lucky turntable depot from a full server snapshot, then raises
 * LuckyTurntableDepotShow.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_lucky_turntable_depot_init : ProcesserBase<gs2c_lucky_turntable_depot_init, Processergs2c_lucky_turntable_depot_init>
    {
        public const int ID = 27034;

        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Clearing first makes the message a full replacement, so items missing from it
            // disappear from the depot.
            SingleInstance<LuckyTurntableManager>.instance.depot.Clear();
            foreach(depot_item depotItem in m_ProtoObj.items)
            {
                // The binding int becomes a bool that is true only for the value 1.
                SingleInstance<LuckyTurntableManager>.instance.AddToDepot(depotItem.item_id, depotItem.item_num, depotItem.item_binding == 1, depotItem.item_index);
            }
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableDepotShow);
        }
    }
}
