/*
 * One tab button of the social panel, either Friend or Mail. It sets its caption and listens for
 * its reminder event, showing a red-dot object while the matching manager reports something new. A
 * static field records the selected tab, so selecting one tab returns the previously selected tab
 * to normal and hides that tab's content panel.
 */
using UnityEngine;

public class SocialItem : MonoBehaviour {
    /// <summary>
    /// The currently selected tab, shared across all SocialItem instances and across panel
    /// openings.
    /// </summary>
    private static SocialItem g_item;
    private enum Social_Type{
        Friend,
        Mail,
    };
    /// <summary>
    /// The type picks the caption, the event and the manager that the reminder reads, in Awake,
    /// Start and OnDestroy alike.
    /// </summary>
    [SerializeField]private Social_Type m_type = Social_Type.Friend;
    [SerializeField]private UIButton m_button;
    [SerializeField]private GameObject m_normal;
    [SerializeField]private GameObject m_disabled;
    [SerializeField]private PanelBase m_controlPanel;  // 内容面板
    [SerializeField]private UILabel m_normalText;
    [SerializeField]private UILabel m_disabledText;
    [SerializeField]private GameObject m_reminder;

    /// <summary>
    /// Each subscription made here has a matching RemoveEvent in OnDestroy for the same type, so
    /// the two switches must stay in step.
    /// </summary>
    void Awake(){
        switch (m_type) {
        case Social_Type.Friend:
            m_normalText.text = Helpers.Language(80072);
            m_disabledText.text = Helpers.Language(80072);
            SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.FriendReminder, FriendReminder);
            break;
        case Social_Type.Mail:
            m_normalText.text = Helpers.Language(80073);
            m_disabledText.text = Helpers.Language(80073);
            SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MailReminder, MailReminder);
            break;
        default:
            break;
        }
    }
    /// <summary>
    /// Syncs the reminder once at start, because no event may have fired yet.
    /// </summary>
    void Start(){
        switch (m_type) {
        case Social_Type.Friend:
            FriendReminder();
            break;
        case Social_Type.Mail:
            MailReminder();
            break;
        default:
            break;
        }
    }
    void OnDestroy() { 
        switch (m_type) {
        case Social_Type.Friend:
            SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.FriendReminder, FriendReminder);
            break;
        case Social_Type.Mail:
            SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.MailReminder, MailReminder);
            break;
        default:
            break;
        }
    }
    // 是否有需处理的好友请求
    void FriendReminder() {
        // SetActive is called only when the reminder's state actually differs.
        if (m_reminder.activeSelf != SingleInstance.SingleInstance<FriendManager>.instance.isExistNewValidate) {
            m_reminder.SetActive(SingleInstance.SingleInstance<FriendManager>.instance.isExistNewValidate);
        }
    }
    // 是否有未读邮箱
    void MailReminder() {
        if (m_reminder.activeSelf != SingleInstance.SingleInstance<MailManager>.instance.isExistNewMail) {
            m_reminder.SetActive(SingleInstance.SingleInstance<MailManager>.instance.isExistNewMail);
        }
    }
    /// <summary>
    /// 界面调用
    /// </summary>
    public void Selected(){
        ButtonOnClick ();
    }
    /// <summary>
    /// Clicking the tab that is already selected runs Normal and then Disabled on the same item, so
    /// its panel is hidden and shown again.
    /// </summary>
    public void ButtonOnClick(){
        if (g_item != null) {
            g_item.Normal();
        }
        g_item = this;
        g_item.Disabled();
    }
    public void Normal(){
        m_button.isEnabled = true;
        m_normal.SetActive(true);	
        m_disabled.SetActive(false);
        m_controlPanel.Hide ();
    }
    /// <summary>
    /// In the selected state, the button is disabled and the tab's content panel is shown.
    /// </summary>
    public void Disabled(){
        m_button.isEnabled = false;
        m_normal.SetActive(false);
        m_disabled.SetActive(true);
        m_controlPanel.Show ();
    }
}
