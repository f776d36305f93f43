/*
 * One tab in the reward-activity window, bound to a fixed ActivityTab_Type set in the inspector.
 * Start gives the four known types a localized caption. The reminder marker lights when any
 * activity ActivityManager lists for this tab has its reminder flag set. The marker is recomputed
 * on Init and on every ActivityRewardReminder event, whatever id that event carries. A click
 * raises ActivityRewardTabClick with this tab, and the selected tab is shown through Disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardActivityTabButton : MonoBehaviour
{
    [SerializeField]
    ActivityTab_Type m_type;

    [SerializeField]
    UIButton m_button;

    [SerializeField]
    UISprite m_sprite;

    [SerializeField]
    UILabel m_label;

    [SerializeField]
    Color m_normalColor;

    [SerializeField]
    Color m_disabledColor;

    [SerializeField]
    GameObject m_reminder;

    public ActivityTab_Type type
    {
        get { return m_type; }
    }

    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityRewardReminder, Reminder);
    }

    void Start()
    {
        // Any other tab type keeps the label text from the prefab.
        switch (type)
        {
            case ActivityTab_Type.RewardActivity:
                m_label.text = Helpers.Language(730001);
                break;
            case ActivityTab_Type.LimitTimeActivity:
                m_label.text = Helpers.Language(730002);
                break;
            case ActivityTab_Type.RebateActivity:
                m_label.text = Helpers.Language(30090);
                break;
            case ActivityTab_Type.RankingActivity:
                m_label.text = Helpers.Language(901951);
                break;
        }
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityRewardReminder, Reminder);
    }

    public void Init()
    {
        Normal();

        gameObject.SetActive(true);

        Reminder(0);
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The marker is derived from the whole tab rather than from the given id, which is why Init
    /// can pass 0. It stays on while any activity in the tab has its reminder set.
    /// </summary>
    void Reminder(int id)
    {
        List<ActivityDataBase> activityList = SingleInstance<ActivityManager>.instance.GetTabActivity(m_type);
        bool re = false;
        for (int i = 0; i < activityList.Count; ++i)
        {
            if (activityList[i].reminder)
            {
                re = true;
                break;
            }
        }

        if (re != m_reminder.activeSelf)
        {
            m_reminder.SetActive(re);
        }
    }

    /// <summary>
    /// MakePixelPerfect resizes the sprite to its current image after the state change.
    /// </summary>
    public void Normal()
    {
        m_button.isEnabled = true;
        m_sprite.MakePixelPerfect();
        m_label.color = m_normalColor;
    }

    public void Disabled()
    {
        m_button.isEnabled = false;
        m_sprite.MakePixelPerfect();
        m_label.color = m_disabledColor;
    }

    public void ButtonOnClick()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardTabClick, this);
    }
}
