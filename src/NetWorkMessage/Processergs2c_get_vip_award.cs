/*
 * Turns a VIP award reply into a UIVipPrepaidBroadcastEvent carrying vip_level, but only when
 * ret_code is 0.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_get_vip_award : ProcesserBase<gs2c_get_vip_award, Processergs2c_get_vip_award>
    {
        public const int ID = 21009;
        public Processergs2c_get_vip_award()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            if (m_ProtoObj.ret_code.Equals(0))
            {
                // Type 1 selects GetVipReward. Every other type, such as 0 or 2, falls through to
                // GetDailyReward.
                if (m_ProtoObj.type == 1)
                {
                    SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.GetVipReward, m_ProtoObj.vip_level);
                }
                else { SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.GetDailyReward, m_ProtoObj.vip_level); }

            }
        }
    }
}
