/*
 * Logs the reply to replacing an equipment's baptize properties. It then forwards the message's
 * rand property list and binded value to the UI through the EquipBaptizeResult event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoNetWorkMessage;

// issue id: 17018;
// issue des: 装备替换洗练属性

namespace NetWorkMessage
{
	public class Processergs2c_equip_replace_prop : ProcesserBase<ProtoNetWorkMessage.gs2c_equip_replace_prop,Processergs2c_equip_replace_prop>
	{
        public const int ID = 17018;
		public Processergs2c_equip_replace_prop()
        {
            
        }
		public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The bool argument is false here. The xilian result handler raises this same event
            // with true.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<IList<properity>, bool, int>(UIEventEnum.EquipBaptizeResult, m_ProtoObj.rand, false, m_ProtoObj.binded);
        } 
    }
} 
