/*
 * Handles the echo of a private message this player sent. ret_code 0 stores it in SMSManager like
 * any received message, and -1 shows a floating notice. Any other code is only logged.
 */
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_chat_private_to_sender : ProcesserBase<gs2c_chat_private_to_sender, Processergs2c_chat_private_to_sender>
    {
        public const int ID = 15006;

        public override void process()
        {

            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            if (m_ProtoObj.ret_code == 0)
            {

                SingleInstance.SingleInstance<SMSManager>.instance.Add(m_ProtoObj);
            }
            else if (m_ProtoObj.ret_code == -1)
            {
                // The notice uses language text 906513 and is raised through the NewMessage event,
                // not a dialog.
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(906513));
            }
        }
    }
}
