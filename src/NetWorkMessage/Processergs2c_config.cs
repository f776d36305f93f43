/*
 * Loads the seven-day target configuration and the player's progress from one server message. The
 * three definition tables, from day_awards, buy_list and box_awards, are cleared and refilled
 * keyed by id. Each reward list is flattened into a semicolon-separated string of
 * item_id,item_num,item_bind triples. Only after that does it set the open-server time on
 * SevenDaysTargetDataManager, call CheckAll, apply per-type progress and the tower layer, mark
 * claimed awards, sort each data list and update the remaining shop stock. It ends with
 * CheckShopReminder, after every shop surplus has been written.
 */
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_config : ProcesserBase<ProtoNetWorkMessage.gs2c_config, Processergs2c_config>
    {
        public const int ID = 0x7d44;
        public Processergs2c_config()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog,
                m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The table is cleared first, so a repeated config message replaces the earlier
            // definitions rather than adding to them.
            SingleInstance.SingleInstance<SevenactiveDefManager>.instance.data.Clear();
            foreach (day_awards_list tmp in m_ProtoObj.day_awards)
            {
                SevenactiveDef def = new SevenactiveDef();
                def.m_id = tmp.id;
                def.m_day = tmp.day_number;
                def.m_type = tmp.object_type;
                def.m_tab = tmp.tab;
                def.m_condition1 = tmp.object_condition1;
                def.m_condition2 = tmp.object_condition2;
                def.m_reward = string.Empty;
                // Builds the reward string. With awards (101,5,1) and (202,1,0) the loop yields
                // "101,5,1;202,1,0", because only later triples get a leading semicolon. An empty
                // awards list leaves the string empty.
                for (int i = 0; i < tmp.awards.Count; i++)
                {
                    def.m_reward += string.Format(i == 0 ? "{0},{1},{2}" : ";{0},{1},{2}", tmp.awards[i].item_id, tmp.awards[i].item_num, tmp.awards[i].item_bind);
                }
                def.m_conditionDes = tmp.conditionDes;
                SingleInstance.SingleInstance<SevenactiveDefManager>.instance.data.Add(def.m_id, def);
            }
            SingleInstance.SingleInstance<Sevenactive_shopDefManager>.instance.data.Clear();
            foreach (var tmp in m_ProtoObj.buy_list)
            {
                Sevenactive_shopDef def = new Sevenactive_shopDef();
                def.m_id = tmp.id;
                def.m_day = tmp.dayNumber;
                def.m_itemId = string.Empty;
                // Uses the same triple encoding as the daily rewards, here for the items that a
                // shop entry sells.
                for (int i = 0; i < tmp.itemId.Count; i++)
                {
                    def.m_itemId += string.Format(i == 0 ? "{0},{1},{2}" : ";{0},{1},{2}", tmp.itemId[i].item_id, tmp.itemId[i].item_num, tmp.itemId[i].item_bind);
                }
                def.m_sell = tmp.price;
                def.m_buyCount = tmp.buyTimes;
                def.m_levelLimit = tmp.roleLevel;
                def.m_vipLimit = tmp.vipLevel;
                def.m_buyTime = tmp.buyTime;
                SingleInstance.SingleInstance<Sevenactive_shopDefManager>.instance.data.Add(def.m_id, def);
            }

            SingleInstance.SingleInstance<Sevenactive_allDefManager>.instance.data.Clear();
            foreach (var tmp in m_ProtoObj.box_awards)
            {
                Sevenactive_allDef def = new Sevenactive_allDef();
                def.m_id = tmp.id;
                def.m_liveness = tmp.liveness;
                def.m_awardItems = string.Empty;
                // Uses the same encoding again for the box award items.
                for (int i = 0; i < tmp.awards.Count; i++)
                {
                    def.m_awardItems += string.Format(i == 0 ? "{0},{1},{2}" : ";{0},{1},{2}", tmp.awards[i].item_id, tmp.awards[i].item_num, tmp.awards[i].item_bind);
                }
                SingleInstance.SingleInstance<Sevenactive_allDefManager>.instance.data.Add(def.m_id, def);
            }

            // This is assigned before CheckAll and before every progress update that follows.
            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.firstUnlockTime = m_ProtoObj.open_server_time;
            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.CheckAll();

            foreach (var tmp in m_ProtoObj.player_obj_progress)
            {
                // Progress is applied per target type from the done counts. The tower layer below
                // goes through the same call under ActivityCompleteType.Complete_Tower.
                SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ProgressChange(tmp.object_type, tmp.done_cnt, false);
            }
            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ProgressChange((int)ActivityCompleteType.Complete_Tower, m_ProtoObj.kilo_tower_layer, false);
            foreach (var tmp in m_ProtoObj.player_awards)
            {
                // Only entries with flag 1 change state. An object_flag of 0 routes the id to the
                // target award state and 1 to the active award state, both set to Yet. Any other
                // object_flag value is ignored.
                if (tmp.flag == 1)
                {
                    switch ((int)tmp.object_flag)
                    {
                        case 0:
                            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ReceiveAwardStateChange(tmp.objectId, ActivityPrizeState_Type.Yet, true);
                            break;
                        case 1:
                            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ReceiveActiveAwardStateChange(tmp.objectId, ActivityPrizeState_Type.Yet);
                            break;
                    }
                }
            }
            // Each list held by the manager is sorted once, after all progress and award states
            // have been applied.
            foreach (var dic in SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.data)
            {
                dic.Value.Sort();
            }

            foreach (var tmp in m_ProtoObj.player_goods_progress)
            {
                // Goods whose id GetShopById does not find are skipped, and the others take the
                // server's remaining count.
                SevenactiveShopData goodData = SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.GetShopById(tmp.good_id);
                if (null != goodData)
                {
                    goodData.surplus = tmp.remain_cnt;
                }
            }
            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.CheckShopReminder();
        }
    }
}
