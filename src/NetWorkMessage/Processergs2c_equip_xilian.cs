/*
 * Logs the equipment baptize (xilian) result and sends its show_rand properties and binded value
 * to the UI through EquipBaptizeResult with the flag set to true. It then credits one unit of
 * seven-day progress, with the target chosen by the message's type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoNetWorkMessage;

// issue id: 17016;
// issue des: 装备洗练结果

namespace NetWorkMessage
{
	public class Processergs2c_equip_xilian : ProcesserBase<ProtoNetWorkMessage.gs2c_equip_xilian,Processergs2c_equip_xilian>
	{
        public const int ID = 17016;
        public Processergs2c_equip_xilian()
        {
            
        }
		public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The UI receives show_rand here, whereas the replace-property handler sends rand.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<IList<properity>, bool, int>(UIEventEnum.EquipBaptizeResult, m_ProtoObj.show_rand, true, m_ProtoObj.binded);
            // Type 1 credits EquipBaptize, 2 credits EquipVariant and 3 credits
            // EquipExceltProperty, each adding exactly 1 per reply. Any other type is still logged
            // and shown but credits no target.
            switch(m_ProtoObj.type)
            {
                case 1:
                    {
                        SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ProgressChange((int)SevenDaysTargetType.EquipBaptize, 1);
                        break;
                    }
                case 2:
                    {
                        SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ProgressChange((int)SevenDaysTargetType.EquipVariant, 1);
                        break;
                    }
                case 3:
                    {
                        SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ProgressChange((int)SevenDaysTargetType.EquipExceltProperty, 1);
                        break;
                    }
            }
        } 
    }
} 
