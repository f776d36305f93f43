using SingleInstance;
using UnityEngine;

/// <summary>
/// Tab-like option button. Across all subclasses, only the last clicked instance stays in its
/// disabled, selected look.
/// </summary>
public class FriendOption : MonoBehaviour
{
    [SerializeField]
    private UIButton m_button;

    [SerializeField]
    private GameObject m_normal;

    [SerializeField]
    protected UILabel m_normalText;

    [SerializeField]
    private GameObject m_disabled;

    [SerializeField]
    protected UILabel m_disabledText;

    [SerializeField]
    private Friend_Option_Type m_option = Friend_Option_Type.Friend;

    /// <summary>
    /// Static and shared by every FriendOption subclass, so clicking any option releases the one
    /// clicked before it.
    /// </summary>
    private static FriendOption g_friendOption;

    public Friend_Option_Type option
    {
        get
        {
            return m_option;
        }
    }

    public virtual void Normal()
    {
        m_button.isEnabled = true;
        m_normal.SetActive(true);
        m_disabled.SetActive(false);
    }

    public virtual void Disabled()
    {
        m_button.isEnabled = false;
        m_normal.SetActive(false);
        m_disabled.SetActive(true);
    }

    public void ButtonOnClick()
    {
        if (g_friendOption != null)
        {
            g_friendOption.Normal();
        }
        g_friendOption = this;
        g_friendOption.Disabled();
        // Listeners receive this button's option type, set in the inspector.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendOption, m_option);
    }
}
