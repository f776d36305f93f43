/*
 * Finds the item by equip_id, searching the worn equipment when Helpers.equipNum contains that id
 * and the bag otherwise, then sets its rise_star and bind values and raises two UI events.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    /// <summary>
    /// Star-up reply: the item's new star row, then the star-up panel refreshes (EquipUpStartRef).
    /// </summary>
    public class Processergs2c_equip_star : ProcesserBase<gs2c_equip_star, Processergs2c_equip_star>
    {
        public const int ID = (int)GameCode.cmd_gs2c_equip_star;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            PlayerData data = SingleInstance<GameGlobalData>.instance.playerData;
            // Only one list is searched, picked by the equipNum check, so an id that is in
            // equipNum but not among the worn items is not looked for in the bag.
            Item item = SingleInstance<Helpers>.instance.equipNum.Contains(m_ProtoObj.equip_id) ? data.m_equips.GetEquipMentItemByID(m_ProtoObj.equip_id) : data.m_items.GetPackageItemByID(m_ProtoObj.equip_id);
            if (item != null)
            {
                // Skipped when the lookup gives null, so a missing item is ignored and causes no
                // error.
                item.SetEquipStart(m_ProtoObj.rise_star, m_ProtoObj.bind);
            }
            // Both events fire even when no item was found, so the panels refresh either way.
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipUpStartRef);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.StartUpReminder);
        }
    }
}
