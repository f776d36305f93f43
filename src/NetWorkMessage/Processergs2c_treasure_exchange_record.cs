/*
 * Adds full-server exchange records to the treasure hunt manager and refreshes the exchange record
 * view. Only the full-server record type is handled, and other types are logged and dropped.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_treasure_exchange_record : ProcesserBase<gs2c_treasure_exchange_record, Processergs2c_treasure_exchange_record>
    {

        public const int ID = 0x69af;
        public Processergs2c_treasure_exchange_record()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);

            switch (m_ProtoObj.type)
            {
                case (int)lucky_record_type.LUCKY_RECORD_FULL_SERVER:
                    foreach (lucky_turntable_item turntableItem in m_ProtoObj.turntable_records)
                    {
                        // Items that have no definition are skipped and produce no record.
                        ItemDef itemdef = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(turntableItem.item_data_id);

                        if (itemdef != null)
                        {
                            // The localized template is filled with the player name and with the
                            // quality-styled item name followed by "*" and the count. For example,
                            // an item named Gem with a cnt of 3 gives Gem*3 in the second slot.
                            string msg = string.Format(Helpers.Language(901561), m_ProtoObj.player_name, SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(itemdef.m_name,itemdef.m_quality) + "*" + turntableItem.cnt);
                            SingleInstance.SingleInstance<TreasureHuntManager>.instance.AddExchangeRecords(msg);
                        }
                    }
                    // This event is raised once after the loop, even when no record was added.
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TreasueHunt_RecordExchange);

                    break;
            }


        }
    }
}
