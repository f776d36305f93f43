/*
 * Applies a gem inlay reply to the item named by equip_id by re-reading its stone holes from hole.
 * It then raises the gem refresh events and calls MessageProperties.SetData(2), where the
 * strengthening handler uses 1.
 */
using UnityEngine;
using ProtoNetWorkMessage;

// issue id: 17022;
// issue des: 镶嵌背包宝石

namespace NetWorkMessage
{
	public class Processergs2c_stone_inlay : ProcesserBase<ProtoNetWorkMessage.gs2c_stone_inlay,Processergs2c_stone_inlay>
	{
        public const int ID = 17022;
		public Processergs2c_stone_inlay()
        {
            
        }
		public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);

            Item temp = null;
            // An equip_id of 0 skips the item update, but the UI events and SetData below still
            // run.
            if (m_ProtoObj.equip_id != 0)
            {
                // An id listed in Helpers.equipNum is looked up among worn equipment; any other id
                // is looked up among bag items.
                if (SingleInstance.SingleInstance<Helpers>.instance.equipNum.Contains(m_ProtoObj.equip_id))
                {
                    temp = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMentItemByID(m_ProtoObj.equip_id);
                }
                else
                {
                    temp = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageItemByID(m_ProtoObj.equip_id);
                }
                temp.AnalysisItemStone(m_ProtoObj.hole);
                // Only op_type 1 copies the bind flag onto the item. op_type 2 instead raises the
                // extra EquipRecostRefInlay_Op event below.
                if (m_ProtoObj.op_type.Equals(1))
                {
                    temp.Bind = m_ProtoObj.bind;
                }
            }

            if (m_ProtoObj.op_type.Equals(2))
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipRecostRefInlay_Op);
            }
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GemInlayRefresh);
            SingleInstance.SingleInstance<MessageProperties>.instance.SetData(2);
        } 
    }
} 
