/*
 * Handles a server message that removes items by slot index, choosing the store by m_ProtoObj.type
 * the same way the add handler does. For type 1, each item is read before removal, so its ID and
 * count can be reported as a negative change. The same reminder events as on adding are fired for
 * it. Types 2, 4 and 6 only remove the slots. Types 4 and 6 send a single refresh with -1 after
 * the loop.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_bag_delete_items : ProcesserBase<gs2c_bag_delete_items, Processergs2c_bag_delete_items>
    {
        public new const int ID = 16008;
        public Processergs2c_bag_delete_items()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            ItemManager im = SingleInstance<GameGlobalData>.instance.playerData.m_items;

            switch (m_ProtoObj.type)
            {
                case 1:
                    for (int i = 0; i < m_ProtoObj.indexs.Count; i++)
                    {
						// The item is fetched before RemoveItem, because its ID and count are
						// needed after the slot has been cleared.
						Item tmpI = im.GetItem(m_ProtoObj.indexs[i]);
						
						// Removal is attempted even when the lookup returned null.
						im.RemoveItem(m_ProtoObj.indexs[i]);

                        // An empty or unknown slot sends no notifications.
                        if (tmpI != null)
                        {
                            // The count is negated to mark a removal. A stack of 5 reports -5,
                            // mirroring the positive count the add handler sends.
                            SingleInstance<ActivityManager>.instance.CheckByItem(tmpI.ItemID, 0 - tmpI.number);
                            SingleInstance<TaskManager>.instance.BagItemChange(tmpI.ItemID, 0 - tmpI.number);
                            SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.BLL_UI_UpdateQuickItemNumber, tmpI.ItemID);
                            // These are the same reminder item IDs as in the add handler, so
                            // removals and additions refresh the same indicators.
                            switch (tmpI.ItemID)
                            {
                                case 47000000:
                                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MedalReminder);
                                    break;
                            }
                            switch (tmpI.ItemID)
                            {
                                case 40000001:
                                case 40000002:
                                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.IntensifyReminder);
                                    break;
                            }
                            switch (tmpI.ItemID)
                            {
                                case 40000019:
                                case 40000020:
                                case 40000021:
                                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.StartUpReminder);
                                    break;
                            }
                            if (tmpI.GetItemType == ITEM_TYPE.GEM_ITEM)
                            {
                                SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.GemCompound, SingleInstance<TipsManager>.instance.HavCanGemCompound);
                            }
                            // The same EXPEND_ITEM with detailtype 1 test as on adding
                            // re-evaluates HavCanSkillUp once the item is gone.
                            if (tmpI.GetItemType == ITEM_TYPE.EXPEND_ITEM && tmpI.detailtype == 1)
                            {
                                SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Skill, SingleInstance<TipsManager>.instance.HavCanSkillUp);
                            }
                        }
                    }
                    break;
                case 2:
                    // Type 2 removes each slot through RemoveWhouseItem and sends no events.
                    for (int i = 0; i < m_ProtoObj.indexs.Count; i++)
                    {
                        im.RemoveWhouseItem(m_ProtoObj.indexs[i]);
                    }
                    break;
				case 4:
					for (int i = 0; i < m_ProtoObj.indexs.Count; i++)
					{
						SingleInstance<LuckyTurntableManager>.instance.RemoveFromDepot(m_ProtoObj.indexs[i]);
					}
					// A single refresh with -1 is sent after all slots are removed. The add path
					// passes a slot index here instead.
					SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.LuckyTurntableDepotRefresh,-1);
					break;
                case 6:
                    for (int i = 0; i < m_ProtoObj.indexs.Count; i++)
					{
						SingleInstance<TreasureHuntManager>.instance.RemoveFromDepot(m_ProtoObj.indexs[i]);
					}
                    // As with type 4, one refresh with -1 follows the whole loop.
                    SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.TresueHunt_BagRef, -1);
                    break;
                default:
                    break;
            }
        }
    }
}
