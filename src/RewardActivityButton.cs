/*
 * One entry in the reward-activity list. Init binds the activity data and the detail panel that
 * will show it, resets that panel, labels the entry and syncs its reminder marker. Normal and
 * Disabled switch between the clickable look and the selected, non-clickable look. A click raises
 * ActivityRewardButtonClick with this button. For a VipDiscount activity whose reminder is set,
 * the click also clears the flag and broadcasts ActivityRewardReminder with the id, so the list
 * and tab markers update.
 */
using UnityEngine;

public class RewardActivityButton : MonoBehaviour
{
    [SerializeField]
    SpriteArray m_spriteArray;

    [SerializeField]
    UIButton m_button;

    [SerializeField]
    UILabel m_label;

    [SerializeField]
    GameObject m_reminder;

    [SerializeField]
    Color m_normalOutlineColor;
    [SerializeField]
    Color m_normalTopColor;
    [SerializeField]
    Color m_normalBottomColor;
    [SerializeField]
    Color m_disabledOutlineColor;
    [SerializeField]
    Color m_disabledTopColor;
    [SerializeField]
    Color m_disabledBottomColor;

    RewardActivityDataBase m_data;
    ActivityPanelBase m_panel;

    public RewardActivityDataBase data
    {
        get { return m_data; }
    }

    public ActivityPanelBase panel
    {
        get { return m_panel; }
    }

    public void Init(RewardActivityDataBase data, ActivityPanelBase prizePanel)
    {
        m_data = data;

        m_panel = prizePanel;
        // The panel is reset even when data is null, so a rebound panel starts uninitialised.
        if (m_panel != null)
        {
            m_panel.UnInit();
        }

        if (m_data != null)
        {
            m_label.text = m_data.name;
            Normal();
        }

        gameObject.SetActive(true);

        // Runs after activation and only with data, because Reminder reads m_data.reminder.
        if (m_data != null)
        {
            Reminder();
        }
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    public void Reminder()
    {
        // SetActive is called only when the flag differs from the marker's current state.
        if (m_data.reminder != m_reminder.activeSelf)
        {
            m_reminder.SetActive(m_data.reminder);
        }
    }

    public void Normal()
    {
        m_button.enabled = true;
        if (m_button.tweenTarget != null)
        {
            m_button.tweenTarget.GetComponent<UISprite>().spriteName = m_spriteArray[UIRewardActivitySprite.ListButtonNormal];
        }
        m_label.effectColor = m_normalOutlineColor;
        m_label.gradientTop = m_normalTopColor;
        m_label.gradientBottom = m_normalBottomColor;
    }

    public void Disabled()
    {
        m_button.enabled = false;
        if (m_button.tweenTarget != null)
        {
            m_button.tweenTarget.GetComponent<UISprite>().spriteName = m_spriteArray[UIRewardActivitySprite.ListButtonDisabled];
        }
        m_label.effectColor = m_disabledOutlineColor;
        m_label.gradientTop = m_disabledTopColor;
        m_label.gradientBottom = m_disabledBottomColor;
    }

    public void ButtonOnClick()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardButtonClick, this);

        // The selection event is raised first, so its listeners still see the reminder set until
        // the broadcast below.
        if(data.type == Activity_Type.VipDiscount && data.reminder)
        {
            data.reminder = false;
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardReminder, data.id);
        }
    }
}
