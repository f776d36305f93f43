/*
 * Turns treasure hunt draw records into localized text lines and stores them in one of two lists
 * on the treasure hunt manager. Personal records go to AddPersonalRecords and full-server records
 * go to AddFullServerRecords, each followed by its own refresh event. Any other record type is
 * only logged. Both branches skip items that have no ItemDef.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_treasure_hunt_record : ProcesserBase<gs2c_treasure_hunt_record, Processergs2c_treasure_hunt_record>
    {
        public const int ID = 0x69ae;
        public Processergs2c_treasure_hunt_record()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);

            switch (m_ProtoObj.type)
            {
                case (int)lucky_record_type.LUCKY_RECORD_PERSONAL:
                    foreach (lucky_turntable_item turntableItem in m_ProtoObj.turntable_records)
                    {
                        ItemDef itemdef = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(turntableItem.item_data_id);
                        
                        if (itemdef != null)
                        {
                            // Personal records pass an empty string where full-server records pass
                            // player_name, so the template's first slot is left blank. The second
                            // slot holds the quality-styled name, then "*" and the count.
                            string msg = string.Format(Helpers.Language(901556), string.Empty, SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(itemdef.m_name,itemdef.m_quality) + "*" + turntableItem.cnt);
                            SingleInstance.SingleInstance<TreasureHuntManager>.instance.AddPersonalRecords(msg);
                        }
                    }
                    // This event fires once per message, after all personal lines are added,
                    // whether or not any item was found.
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TreasueHunt_RecordPersonel);
                    break;
                case (int)lucky_record_type.LUCKY_RECORD_FULL_SERVER:
                    foreach (lucky_turntable_item turntableItem in m_ProtoObj.turntable_records)
                    {
                        ItemDef itemdef = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(turntableItem.item_data_id);
                        if (itemdef != null)
                        {
                            // This branch uses a different template from the personal branch and
                            // from the exchange record handler, with player_name in the first
                            // slot.
                            string msg = string.Format(Helpers.Language(901557), m_ProtoObj.player_name, SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(itemdef.m_name,itemdef.m_quality) + "*" + turntableItem.cnt);
                            SingleInstance.SingleInstance<TreasureHuntManager>.instance.AddFullServerRecords(msg);
                        }
                    }
                    // TresueHunt_RecordFullServer is the event raised for this branch, once after
                    // the loop, even when no line was added.
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.TresueHunt_RecordFullServer);
                    break;
            }
        }
    }
}
