/*
 * Stores the pay type in the static GameGlobalData.s_paytype and only then broadcasts PaidByType
 * with the same value. This order means listeners that read the global already see the new type.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class processergs2c_pay_type : ProcesserBase<gs2c_pay_type, processergs2c_pay_type>
    {
        public const int ID = 21018;
        public processergs2c_pay_type()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            GameGlobalData.s_paytype = m_ProtoObj.type;
            SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.PaidByType, m_ProtoObj.type);
        }
    }
}
