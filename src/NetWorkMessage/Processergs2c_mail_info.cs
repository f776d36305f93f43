/*
 * Handles one new mail from the server: MailManager.Add stores the whole message, then MailAdd is
 * raised with no arguments after the add has run.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_mail_info : ProcesserBase<gs2c_mail_info, Processergs2c_mail_info> 
    {
        public const int ID = 24001;

        public Processergs2c_mail_info() 
        {
        }

        public override void process() 
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            MailManager.instance.Add(m_ProtoObj);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MailAdd);
        }
    }
}
