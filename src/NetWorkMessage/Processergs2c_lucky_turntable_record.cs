/*
 * Turns lucky turntable draw records into display strings and appends them to a list in
 * LuckyTurntableManager. Type 1 feeds the personal list and type 2 feeds the anybody list. Each
 * record is formatted from a localized template using the message's player name, the item name
 * styled by its quality, and the count. After each batch a refresh event carries the record type
 * and the whole list. Any other type does nothing.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using DataCenter;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_lucky_turntable_record : ProcesserBase<gs2c_lucky_turntable_record, Processergs2c_lucky_turntable_record>
    {
        public const int ID = 27041;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            switch(m_ProtoObj.type)
            {
                case 1:
                    // Every record in a batch is formatted with the same player_name, which is
                    // taken from the message rather than from each record.
                    foreach(lucky_turntable_item luckyTurntableItem in m_ProtoObj.turntable_records)
                    {
                        ItemDef itemData = SingleInstance<ItemDefManager>.instance.GetDataByID(luckyTurntableItem.item_data_id);
                        // A record whose item id has no ItemDef is skipped silently, but the
                        // refresh event below still fires.
                        if(itemData != null)
                        {
                            string strRecord = string.Format(Helpers.Language(904063), m_ProtoObj.player_name,
                                SingleInstance<Helpers>.instance.GetStringByQuality(itemData.m_name, itemData.m_quality), luckyTurntableItem.cnt);
                            SingleInstance<LuckyTurntableManager>.instance.AddPersonalRecords(strRecord);
                        }
                    }
                    // The event passes the manager's whole personalRecords list, not just this
                    // batch.
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableRecordRefresh, TurntableRecord.RecordType.Personal, SingleInstance<LuckyTurntableManager>.instance.personalRecords);
                    break;
                case 2:
                    foreach(lucky_turntable_item luckyTurntableItem in m_ProtoObj.turntable_records)
                    {
                        ItemDef itemData = SingleInstance<ItemDefManager>.instance.GetDataByID(luckyTurntableItem.item_data_id);
                        if(itemData != null)
                        {
                            string strRecord = string.Format(Helpers.Language(904063), m_ProtoObj.player_name,
                                SingleInstance<Helpers>.instance.GetStringByQuality(itemData.m_name, itemData.m_quality), luckyTurntableItem.cnt);
                            SingleInstance<LuckyTurntableManager>.instance.AddAnybodyRecords(strRecord);
                        }
                    }
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableRecordRefresh, TurntableRecord.RecordType.Anybody, SingleInstance<LuckyTurntableManager>.instance.anybodyRecords);
                    break;
            }
        }
    }
}
