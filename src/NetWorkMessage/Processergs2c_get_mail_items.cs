/*
 * Handles a collected mail attachment by deleting that mail through MailManager.DeleteMail,
 * raising MailDelete with its id, and playing sound 4022, the same id played on successful sign-in
 * and activity reward claims.
 */
namespace NetWorkMessage
{
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_get_mail_items : ProcesserBase<ProtoNetWorkMessage.gs2c_get_mail_items, Processergs2c_get_mail_items>
    {
        public const int ID = 24006;

        public Processergs2c_get_mail_items()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            MailManager.instance.DeleteMail(m_ProtoObj.mail_id);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MailDelete, m_ProtoObj.mail_id);

            AudioPlayHelper.PlaySFX(4022);
        }
    }
}
