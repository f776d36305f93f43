/*
 * Handles the result of a mail operation by branching on op_type: 1 marks the mail opened through
 * SetOpenMail and raises MailOpen, and 2 deletes it through DeleteMail and raises MailDelete, each
 * with the mail id.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_mail_op : ProcesserBase<gs2c_mail_op, Processergs2c_mail_op>
    {
        public const int ID = 24004;

        public Processergs2c_mail_op()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Any other op_type is only logged; in both handled cases the manager is updated
            // before its event fires.
            switch (m_ProtoObj.op_type)
            {
                case 1:
                    MailManager.instance.SetOpenMail(m_ProtoObj.mail_id);
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MailOpen, m_ProtoObj.mail_id);
                    break;
                case 2:
                    MailManager.instance.DeleteMail(m_ProtoObj.mail_id);
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MailDelete, m_ProtoObj.mail_id);
                    break;
            }
        }
    }
}
