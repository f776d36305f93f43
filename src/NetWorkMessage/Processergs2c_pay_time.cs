/*
 * Only logs the received pay time message; this handler changes no other client state.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_pay_time : ProcesserBase<gs2c_pay_time, Processergs2c_pay_time>
    {
        public const int ID = 25016;
        public Processergs2c_pay_time()
        {

        }
        public override void process()
        {
            // The log line is the type name followed by the message object's ToString output.
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
        }
    }
}
