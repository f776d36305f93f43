/*
 * Passes the liveness award reply to DailyManager.InitNetMsg and refreshes the daily list whatever
 * ret_code is. It then plays sound effect 4022 only when ret_code is 0.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_get_liveness_award : ProcesserBase<gs2c_get_liveness_award, Processergs2c_get_liveness_award>
    {
        public const int ID = 27016;
        public Processergs2c_get_liveness_award()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // This runs before the ret_code check, so the daily data is updated even when the code
            // is nonzero.
            SingleInstance<DailyManager>.instance.InitNetMsg(m_ProtoObj);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Ref_DailyList);

            if (m_ProtoObj.ret_code == 0)
            {
                AudioPlayHelper.PlaySFX(4022);
            }
        }
    }
}
