/*
 * Handles a server message that adds one item, choosing the destination by m_ProtoObj.type. Type 1
 * builds an Item, stores it in the player's ItemManager and posts a chat line. It may then open
 * UIEquipmentTips, and it notifies the quick-item bar, ActivityManager, TaskManager and several
 * reminder listeners. Type 2 goes to AddWhouseItem. Types 4 and 6 go to the LuckyTurntableManager
 * and TreasureHuntManager depots, followed by a refresh event carrying the slot index. Any other
 * type is ignored.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
using UnityEngine;

namespace NetWorkMessage
{
    public class Processergs2c_bag_add_item : ProcesserBase<gs2c_bag_add_item, Processergs2c_bag_add_item>
    {
        /// <summary>
        /// `new` hides the ID inherited from ProcesserBase, so each processor class exposes its own
        /// message number.
        /// </summary>
        public new const int ID = 16007;
        public Processergs2c_bag_add_item()
        {
        }

        /// <summary>
        /// m_ProtoObj is inherited from ProcesserBase and holds the decoded gs2c_bag_add_item.
        /// </summary>
        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            ItemManager im = SingleInstance<GameGlobalData>.instance.playerData.m_items;

            switch (m_ProtoObj.type)
            {
				case 1:
                {
                    // tmpI is built from the full add_item record, so name, quality, number and
                    // the equip fields are all available below.
                    Item tmpI = new Item(m_ProtoObj.add_item);
                    im.AddItem(tmpI);
					string Temps = SingleInstance<Helpers>.instance.GetStringByQuality(tmpI.Name,tmpI.Quality);
					// The posted text is the language string, then the quality-formatted name,
					// then "*" and tmpI.number. For example, a number of 3 ends the line with
					// "*3".
					SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage,  SingleInstance<Helpers>.instance.GetLanguageString(950156)+ Temps + "*"+tmpI.number);
                    // All four tests must hold: an EXPEND_ITEM, detailtype 1, a UseCareer equal to
                    // the player's career, and Helpers.level at least UseLevel. An item with
                    // UseLevel 20 does nothing here at level 19.
                    if (tmpI.GetItemType == ITEM_TYPE.EXPEND_ITEM && tmpI.detailtype == 1 && tmpI.UseCareer == SingleInstance<GameGlobalData>.instance.playerData.m_info.m_career && Helpers.level >= tmpI.UseLevel)
                    {
                        //技能书
                        foreach (Skill skill in SingleInstance<MainCharacterSkills>.instance.GetSkills(SkillType.Actively))
                        {
                            // A skill matches by display name equal to the item name, and only
                            // while it is not yet learned.
                            if (skill.GetInfo().m_name == tmpI.Name && !skill.IsLearn())
                            {
                                SingleInstance<UIManager>.instance.OpenUI<UIEquipmentTips>(PanelShowStyle.Nomal).SetItem(null, tmpI);
                                // The break stops at the first matching skill, so this block opens
                                // at most one tips panel.
                                break;
                            }
                        }
                    }
                    // Equipment is the slot number, and 0 means the item is not equipment.
                    if (tmpI.Equipment!=0)
                    {
                        // UseCareer 0 lets any career receive the comparison tip.
                        if (tmpI.UseCareer == SingleInstance<GameGlobalData>.instance.playerData.m_info.m_career || tmpI.UseCareer == 0)
                        {
                            if (tmpI.EquipLevel <= SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level)
                            {
                                    // Reads whatever is currently equipped in the same slot as the
                                    // new item.
                                    Item old = SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMentItem(SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMent(tmpI.Equipment));
                                    if (old != null)
                                    {
                                        // The new item must have strictly higher Fighting, so an
                                        // equal score opens nothing. No tip is shown while a guide
                                        // is running.
                                        if(old.Fighting < tmpI.Fighting && !UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.IsGuideIng)
                                        {
                                            SingleInstance<UIManager>.instance.OpenUI<UIEquipmentTips>(PanelShowStyle.Nomal).SetItem(old, tmpI);
                                        }
                                    }
                                    else
                                    {
                                        // An empty slot always offers the new item, with no old
                                        // item to compare against.
                                        SingleInstance<UIManager>.instance.OpenUI<UIEquipmentTips>(PanelShowStyle.Nomal).SetItem(null, tmpI);
                                    }
                            }
                        }
                    }
                    
                    // The checks below build fresh Item objects from add_item instead of reusing
                    // tmpI.
                    tmpI =null;
                    // These listeners receive the message's item_id and add_item.count, not
                    // tmpI.number.
                    SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.BLL_UI_UpdateQuickItemNumber,m_ProtoObj.add_item.item_id);
                    SingleInstance<ActivityManager>.instance.CheckByItem(m_ProtoObj.add_item.item_id, m_ProtoObj.add_item.count);
                    SingleInstance<TaskManager>.instance.BagItemChange(m_ProtoObj.add_item.item_id,m_ProtoObj.add_item.count);
                    // The reminder switches are independent of each other. Their item IDs do not
                    // overlap, so at most one of them fires for a given item.
                    switch(m_ProtoObj.add_item.item_id)
                    {
                        case 47000000:
                            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MedalReminder);
                            break;
                    }
                    switch (m_ProtoObj.add_item.item_id)
                    {
                        case 40000001:
                        case 40000002:
                            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.IntensifyReminder);
                            break;
                    }
                    switch (m_ProtoObj.add_item.item_id)
                    {
                        case 40000019:
                        case 40000020:
                        case 40000021:
                            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.StartUpReminder);
                            break;
                    }
                    if (new Item(m_ProtoObj.add_item).GetItemType == ITEM_TYPE.GEM_ITEM)
                    {
                        // HavCanGemCompound is read after AddItem has run, so its value reflects
                        // the bag with the new gem in it.
                        SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.GemCompound, SingleInstance<TipsManager>.instance.HavCanGemCompound);
                    }
                    if (new Item(m_ProtoObj.add_item).GetItemType == ITEM_TYPE.EXPEND_ITEM && new Item(m_ProtoObj.add_item).detailtype == 1)
                    {
                        // This uses the same EXPEND_ITEM and detailtype 1 test as the tip check
                        // above, but without the career or level conditions.
                        SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Skill, SingleInstance<TipsManager>.instance.HavCanSkillUp);
                    }
                    switch (m_ProtoObj.add_item.item_id)
                    {
                        case 40000017:
                            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_ShabakeChangeLabel);
                            break;
                    }
                    break;
                }
                case 2:
                    {
                        // Type 2 only stores the item. No chat line, tips or reminders follow.
                        Item tmpI = new Item(m_ProtoObj.add_item);
                        im.AddWhouseItem(tmpI);
                    }
                    break;
				case 4:
					// bind == 1 becomes true, and any other value becomes false. index is the
					// depot slot the item occupies.
					SingleInstance<LuckyTurntableManager>.instance.AddToDepot(m_ProtoObj.add_item.item_id, m_ProtoObj.add_item.count, m_ProtoObj.add_item.bind == 1, m_ProtoObj.add_item.index);
					
					// The refresh event carries the slot index, so a listener can update only that
					// slot.
					SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.LuckyTurntableDepotRefresh,m_ProtoObj.add_item.index);
					break;   
                case 6:
                    SingleInstance<TreasureHuntManager>.instance.AddToDepot(m_ProtoObj.add_item.item_id, m_ProtoObj.add_item.count, m_ProtoObj.add_item.bind == 1, m_ProtoObj.add_item.index);
                    // tempItem is built from item_id alone, for its name and quality. The count
                    // comes from the message.
                    Item tempItem = new Item(m_ProtoObj.add_item.item_id);
					// Language string 906204 is used as a format string, with {0} the
					// quality-formatted name and {1} the count.
					SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage,  string.Format(Helpers.Language(906204),SingleInstance<Helpers>.instance.GetStringByQuality(tempItem.Name,tempItem.Quality),m_ProtoObj.add_item.count));
                    SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.TresueHunt_BagRef, m_ProtoObj.add_item.index);
					
					break;
				default:
                    {
                        break;
                    }
            }
        }
    }
}
