/*
 * Handles a private chat message delivered to this player: it logs the message and hands it
 * straight to SMSManager, with no result code check.
 */
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_chat_private_to_recver : ProcesserBase<gs2c_chat_private_to_recver, Processergs2c_chat_private_to_recver>
    {
        public const int ID = 15004;

        public override void process()
        {

            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<SMSManager>.instance.Add(m_ProtoObj);
        }
    }
}
