/*
 * Applies a medal level-up reply. It finds the medal item, switches it to new_item_data_id through
 * ChangeMedalAttribute and refreshes the matching UI view. In both branches it then raises the
 * medal reader and reminder events.
 */
using UnityEngine;
using ProtoNetWorkMessage;

// issue id: 17014;
// issue des: 勋章升级

namespace NetWorkMessage
{
	public class Processergs2c_medal_level_up : ProcesserBase<ProtoNetWorkMessage.gs2c_medal_level_up,Processergs2c_medal_level_up>
	{
        public const int ID = 17014;
		public Processergs2c_medal_level_up()
        {
            
        }
		public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);

            // The medal equipped in the Medal slot is tried first; when that slot holds nothing,
            // the medal is taken from the bag instead.
            Item medal = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMentItem(CommonEnum.EquipPart.Medal);

            if (medal != null)
            {
                medal.ChangeMedalAttribute(m_ProtoObj.new_item_data_id);

                // An equipped medal refreshes the EquipProperty view of the player info, while a
                // bagged one refreshes the bag list below.
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerEquipChange, (int)UIPlayerInfoType.EquipProperty);
            }
            else
            { 
                // Takes the first HONOR_ITEM in the package as the medal to update.
                medal = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.HONOR_ITEM)[0];
                medal.ChangeMedalAttribute(m_ProtoObj.new_item_data_id);
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MainPlayerBagList);
            }

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MedalReader);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MedalReminder);
        } 
    }
} 
