/*
 * Applies a list of field changes to one existing item slot, choosing the store by
 * m_ProtoObj.temp. Slots 1 and 2 pass the whole change list to ItemManager. Depots 4 and 6 take
 * only the first change's value as an int and then send a refresh for that slot index.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_item_change : ProcesserBase<gs2c_item_change, Processergs2c_item_change>
    {
        public new const int ID = 16002;
        public Processergs2c_item_change()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            ItemManager im = SingleInstance<GameGlobalData>.instance.playerData.m_items;
            switch (m_ProtoObj.temp)
            {
                case 1:
                    // temp 1 uses ChangeItem and temp 2 uses ChangePackageItem. Both receive the
                    // full changes list.
                    im.ChangeItem(m_ProtoObj.index, m_ProtoObj.changes);
                    break;
                case 2:
                    im.ChangePackageItem(m_ProtoObj.index, m_ProtoObj.changes);
                    break;
				case 4:
					// This guard keeps changes[0] from throwing on an empty list. An empty list
					// changes nothing and sends no refresh.
					if(m_ProtoObj.changes.Count > 0)
					{
						// Only the first entry is read, and its value is cast to int. Any further
						// entries are ignored.
						SingleInstance<LuckyTurntableManager>.instance.ChangeDepot(m_ProtoObj.index, (int)m_ProtoObj.changes[0].value);
						SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.LuckyTurntableDepotRefresh,m_ProtoObj.index);
					}
                    break;
                case 6:
                    if (m_ProtoObj.changes.Count > 0)
                    {
                        // This uses the same first-entry rule as the turntable depot, applied to
                        // the treasure-hunt depot.
                        SingleInstance<TreasureHuntManager>.instance.ChangeDepot(m_ProtoObj.index, (int)m_ProtoObj.changes[0].value);
                        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.TresueHunt_BagRef, m_ProtoObj.index);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
