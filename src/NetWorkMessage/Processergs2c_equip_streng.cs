/*
 * Logs the equipment strengthening result and raises the intensify result and reminder UI events.
 * It calls MessageProperties.SetData(1), then credits seven-day target progress from the cost row
 * for last_strong_id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoNetWorkMessage;

// issue id: 17012;
// issue des: 装备强化结果

namespace NetWorkMessage
{
	public class Processergs2c_equip_streng : ProcesserBase<ProtoNetWorkMessage.gs2c_equip_streng,Processergs2c_equip_streng>
	{
        public const int ID = 17012;
		public Processergs2c_equip_streng()
        {
            
        }
		public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int, int, IList<properity>>(UIEventEnum.EquipIntensifyResult, m_ProtoObj.result, m_ProtoObj.binded, m_ProtoObj.base_strong);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.IntensifyReminder);
            SingleInstance.SingleInstance<MessageProperties>.instance.SetData(1);

            // last_strong_id selects a Strength_costDef row. When no row exists for it, no
            // seven-day progress is recorded.
            Strength_costDef def = SingleInstance.SingleInstance<Strength_costDefManager>.instance.GetDataByID(m_ProtoObj.last_strong_id);
            if (def != null)
            {
                // Only item ids 40000001 and 40000002 count toward a target; any other item id
                // matches no case and adds nothing. Both counted cases add the row's m_num, so a
                // row with m_num 3 and item 40000001 adds 3 to SkillUpgrade.
                switch (def.m_itemid)
                {
                    case 40000001:
                        {
                            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ProgressChange((int)SevenDaysTargetType.SkillUpgrade, def.m_num);
                        }
                        break;

                    case 40000002:
                        {
                            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ProgressChange((int)SevenDaysTargetType.ComprehensionReachLevel, def.m_num);
                        }
                        break;
                }
            }
        } 
    }
} 
