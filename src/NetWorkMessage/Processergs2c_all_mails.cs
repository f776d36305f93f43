/*
 * Handles the full mail list from the server by logging it and passing the whole message to
 * MailManager.Init; unlike the single-mail handler, it raises no UI event.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_all_mails : ProcesserBase<gs2c_all_mails, Processergs2c_all_mails>
    {
        public const int ID = 24002;
        
        public Processergs2c_all_mails()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            MailManager.instance.Init(m_ProtoObj);
        }
    }
}
