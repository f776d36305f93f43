/*
 * Stores the pay type sent by the login server in the static GameGlobalData.s_paytype, replacing
 * any earlier value. It raises no event, so code that needs it must read the field.
 */
using UnityEngine;
using lcc;
using ProtoNetWorkMessage;
using DebugHelper = UnityCommon.DebugTools.DebugHelper;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
	public class Processerls2c_pay_type : ProcesserBase<ls2c_pay_type, Processerls2c_pay_type>
	{
		public const int ID = 10019;
		//处理
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            

            GameGlobalData.s_paytype = m_ProtoObj.pay_type;
            
		}
	}
}
