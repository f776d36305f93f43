/*
 * One entry in the daily-activity list. It holds the activity data and its detail panel, shows the
 * name and a reminder marker, and switches between a normal look and a disabled look, used for the
 * selected entry, by swapping the button sprite and label colours. A click is not handled here but
 * raised as an ActivityDailyButtonClick event for the list to react to.
 */
using UnityEngine;

public class DailyActivityButton : MonoBehaviour
{
    [SerializeField]
    private SpriteArray m_spriteArray;              // 精灵数组
    [SerializeField]
    private UIButton m_button;                      // button
    [SerializeField]
    private UILabel m_label;                        // 文本
    [SerializeField]
    private GameObject m_reminder;                  // 提示
    /// <summary>
    /// 正常状态颜色
    /// </summary>
    [SerializeField]
    private Color m_normalOutlineColor;
    [SerializeField]
    private Color m_normalTopColor;
    [SerializeField]
    private Color m_normalBottomColor;
    //禁用状态颜色
    [SerializeField]
    private Color m_disabledOutlineColor;
    [SerializeField]
    private Color m_disabledTopColor;
    [SerializeField]
    private Color m_disabledBottomColor;

    private DailyActivityDataBase m_data;
    public DailyActivityDataBase data { get { return m_data; } }

    private ActivityPanelBase m_panel;
    public ActivityPanelBase panel { get { return m_panel; } }

    public void Init(DailyActivityDataBase data, ActivityPanelBase prizePanel)
    {
        m_data = data;
        m_panel = prizePanel;
        Reminder();
        // The linked panel is hidden here, so it only becomes visible when the list selects this
        // button.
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
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    public void Reminder()
    {
        // The marker shows when the activity has a reminder and the player's level has reached the
        // activity level; SetActive is only called when that differs from the marker's current
        // state.
        if ((m_data.reminder && m_data.level <= Helpers.level) != m_reminder.activeSelf)
        {
            m_reminder.SetActive(m_data.reminder && !(m_data.level > Helpers.level));
        }
    }

    public void Normal()
    {
        m_button.enabled = true;
        
        if (m_button.tweenTarget != null)
        {
            m_button.tweenTarget.GetComponent<UISprite>().spriteName = m_spriteArray[UIDailyActivitySprite.ListButtonNormal];
        }
        m_label.effectColor = m_normalOutlineColor;
        m_label.gradientTop = m_normalTopColor;
        m_label.gradientBottom = m_normalBottomColor;
    }

    public void Disabled()
    {
        // Turning the UIButton component off marks this entry as the selected one.
        m_button.enabled = false;
        if (m_button.tweenTarget != null)
        {
            m_button.tweenTarget.GetComponent<UISprite>().spriteName = m_spriteArray[UIDailyActivitySprite.ListButtonDisabled];
        }
        
        m_label.effectColor = m_disabledOutlineColor;
        m_label.gradientTop = m_disabledTopColor;
        m_label.gradientBottom = m_disabledBottomColor;
    }

    public void ButtonOnClick()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<DailyActivityButton>(UIEventEnum.ActivityDailyButtonClick, this);
    }
}
