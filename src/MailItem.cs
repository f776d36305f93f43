using SingleInstance;
using UnityEngine;

/// <summary>
/// One mail row. It refreshes the expiry text about once a second while active.
/// </summary>
public class MailItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_mailState;

    [SerializeField]
    private GameObject m_attachment;

    [SerializeField]
    private UILabel m_mailName;

    [SerializeField]
    private UILabel m_sender;

    [SerializeField]
    private UILabel m_date;

    [SerializeField]
    private UIButton m_button;

    [SerializeField]
    private BoxCollider m_box;

    private MailItemData m_data;

    private float m_time;

    public MailItemData data
    {
        get
        {
            return m_data;
        }
    }

    public BoxCollider collider
    {
        get
        {
            return m_box;
        }
    }

    public void Init(MailItemData data)
    {
        m_data = data;
        if (m_data != null)
        {
            // The state sprite follows the local read flag.
            m_mailState.spriteName = Helpers.SpriteName(m_data.isOpen ? 8 : 9);
            m_mailState.MakePixelPerfect();
            m_attachment.SetActive(m_data.attachment.Count > 0);
            m_mailName.text = m_data.data.title;
            m_sender.text = m_data.data.send_name;
            m_date.text = ExpireTime();
        }
        Normal();
        base.gameObject.SetActive(true);
        m_time = Helpers.time;
    }

    public void Reset()
    {
        base.gameObject.SetActive(false);
        m_data = null;
    }

    private void Update()
    {
        // Advances in one-second steps instead of jumping to now, so after a stall it catches up
        // one step per frame.
        if (m_time + 1 < Helpers.time)
        {
            if (m_data != null)
            {
                m_date.text = ExpireTime();
            }
            m_time += 1;
        }
    }

    private string ExpireTime()
    {
        // Seconds left, rounded up to days, hours or minutes. 90000 shows 2 days, 5400 shows 2
        // hours, 61 shows 2 minutes, and 0 or less shows 0 minutes.
        long num = m_data.data.expire_time - Helpers.serverTime;
        if (num >= 86400)
        {
            return string.Format(SingleInstance<LanguageManager>.instance.GetValueById(80039), Mathf.CeilToInt((float)num / 86400f));
        }
        if (num >= 3600)
        {
            return string.Format(SingleInstance<LanguageManager>.instance.GetValueById(80038), Mathf.CeilToInt((float)num / 3600f));
        }
        if (num > 0)
        {
            return string.Format(SingleInstance<LanguageManager>.instance.GetValueById(80037), Mathf.CeilToInt((float)num / 60f));
        }
        return string.Format(SingleInstance<LanguageManager>.instance.GetValueById(80037), 0);
    }

    public void OpenMail()
    {
        if (m_data != null)
        {
            m_mailState.spriteName = Helpers.SpriteName(m_data.isOpen ? 8 : 9);
            m_mailState.MakePixelPerfect();
        }
    }

    public void ButtonOnClick()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MailClick, this);
    }

    public void Normal()
    {
        // Toggles the button component itself and swaps the target sprite by hand.
        m_button.enabled = true;
        if (m_button.tweenTarget != null)
        {
            UISprite component = m_button.tweenTarget.GetComponent<UISprite>();
            component.spriteName = m_button.normalSprite;
            component.MakePixelPerfect();
        }
    }

    public void Disabled()
    {
        m_button.enabled = false;
        if (m_button.tweenTarget != null)
        {
            UISprite component = m_button.tweenTarget.GetComponent<UISprite>();
            component.spriteName = m_button.disabledSprite;
            component.MakePixelPerfect();
        }
    }
}
