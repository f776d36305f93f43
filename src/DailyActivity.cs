/*
 * Drives the daily-activity window: a scrollable list of DailyActivityButton entries and, for the
 * selected entry, the ActivityPanelBase under m_activity whose panel type matches. It is driven by
 * UIEventManager events: Show rebuilds the list from the ActivityManager's daily tab, a button
 * click swaps the selected button and its panel, and open, close and reminder events go only to
 * the panel now on screen or to the matching button. The ActivityManager's tabType and type fields
 * act as one-shot requests for which entry to select and are reset to None during each rebuild.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DailyActivity : MonoBehaviour
{
    [SerializeField]
    UIPanel m_panel;
    [SerializeField]
    UIGrid m_grid;
    [SerializeField]
    Transform m_activity;
    [SerializeField]
    List<DailyActivityButton> m_activityButton;

    ActivityPanelBase[] m_activityPanel;
    /// <summary>
    /// The selected button; its panel is the only one left initialised between clicks.
    /// </summary>
    DailyActivityButton m_current;

    #region 生命周期
    private void Awake()
    {
        // Collected once, including inactive children, so panels hidden by UnInit can still be
        // found by the lookups below.
        m_activityPanel = m_activity.GetComponentsInChildren<ActivityPanelBase>(true);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.ActivityDailyShow, Show);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<DailyActivityButton>(UIEventEnum.ActivityDailyButtonClick, ActivityButtonOnClick);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityDailyOpen, ActivityOpen);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityDailyClose, ActivityClose);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityDailyReminder, ActivityReminder);
    }

    /// <summary>
    /// Each handler added in Awake is removed here, so the singleton event manager does not call
    /// into a destroyed window.
    /// </summary>
    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.ActivityDailyShow, Show);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<DailyActivityButton>(UIEventEnum.ActivityDailyButtonClick, ActivityButtonOnClick);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityDailyOpen, ActivityOpen);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityDailyClose, ActivityClose);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityDailyReminder, ActivityReminder);
    }
    #endregion

    private void Show()
    {
        for (int i = 0; i < m_activityPanel.Length; i++)
        {
            m_activityPanel[i].UnInit();
        }

        // Started and stopped by name, which is what lets StopCoroutine cancel a Refresh still
        // running from an earlier Show.
        StopCoroutine("Refresh");
        StartCoroutine("Refresh");

        // The scroll reset happens now, while Refresh fills in the buttons over the following
        // frames.
        ResetPanel();
    }

    private IEnumerator Refresh()
    {
        List<ActivityDataBase> list = SingleInstance.SingleInstance<ActivityManager>.instance.GetTabActivity(ActivityTab_Type.DailyActivity);

        Helpers.Constitute<DailyActivityButton>(ref m_activityButton, list.Count, true);

        for (int i = 0; i < m_activityButton.Count; i++)
        {
            // Yields one frame before each button, so the first Init happens the frame after Show
            // and n buttons take n frames.
            yield return 0;
            if (i < list.Count)
            {
                // The as cast gives null data for an activity that is not a DailyActivityDataBase.
                m_activityButton[i].Init(list[i] as DailyActivityDataBase, GetActivityPanel(list[i].panelType));
            }
            else
            {
                m_activityButton[i].UnInit();
            }
        }

        // 按Tab打开活动
        if (SingleInstance.SingleInstance<ActivityManager>.instance.tabType != ActivityTab_Type.None)
        {
            SingleInstance.SingleInstance<ActivityManager>.instance.tabType = ActivityTab_Type.None;
        }
        // 按活动定位打开
        if (SingleInstance.SingleInstance<ActivityManager>.instance.type != Activity_Type.None)
        {
            for (int i = 0; i < list.Count && i < m_activityButton.Count; i++)
            {
                if (m_activityButton[i].data != null && m_activityButton[i].data.type == SingleInstance.SingleInstance<ActivityManager>.instance.type)
                {
                    m_activityButton[i].ButtonOnClick();

                    // Scrolls just far enough for row i to be fully visible: with cellHeight 100
                    // and a view height of 450, row 6 gives 700 - 450 = 250, while row 2 gives
                    // -150, clamped to 0 so there is no scroll.
                    float offsetY = m_grid.cellHeight * (i + 1) - m_panel.GetViewSize().y;
                    offsetY = offsetY > 0 ? offsetY : 0;

                    m_panel.transform.localPosition = Vector3.up * offsetY;
                    m_panel.clipOffset = Vector3.down * offsetY;
                    SpringPanel sp = m_panel.GetComponent<SpringPanel>();
                    if (sp != null)
                    {
                        // The SpringPanel target is moved as well, so the spring settles on the
                        // new offset.
                        sp.target = Vector3.up * offsetY;
                    }
                    m_grid.Reposition();
                    break;
                }
            }
            // Cleared whether or not a matching button was found, so the request applies to one
            // rebuild only.
            SingleInstance.SingleInstance<ActivityManager>.instance.type = Activity_Type.None;
        }
        // 默认打开第一个
        else
        {
            if (m_activityButton.Count > 0 && list.Count > 0)
            {
                m_activityButton[0].ButtonOnClick();
            }
        }
    }

    private void ResetPanel()
    {
        m_panel.transform.localPosition = Vector3.zero;
        m_panel.clipOffset = Vector3.zero;
        SpringPanel sp = m_panel.GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.target = Vector3.zero;
        }
        m_grid.Reposition();
    }

    private void ActivityButtonOnClick(DailyActivityButton button)
    {
        if (m_current != null)
        {
            // The previous selection gets its clickable look back and its panel is hidden before
            // the new panel is initialised with the new button's data.
            m_current.Normal();
            if (m_current.panel != null)
            {
                m_current.panel.UnInit();
            }
        }

        m_current = button;
        m_current.Disabled();
        if (m_current.panel != null)
        {
            m_current.panel.Init(m_current.data);
        }
    }

    private ActivityPanelBase GetActivityPanel(ActivityPanel_Type panelType)
    {
        for (int i = 0; i < m_activityPanel.Length; i++)
        {
            if (m_activityPanel[i].panelType == panelType)
            {
                return m_activityPanel[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Matches against each panel's activityId, which the base class reports as 0 and
    /// DailyNormalActivityPanel takes from its current data, so such a panel matches only while it
    /// holds that activity.
    /// </summary>
    private ActivityPanelBase GetActivityPanel(int activityId)
    {
        for (int i = 0; i < m_activityPanel.Length; i++)
        {
            if (m_activityPanel[i].activityId == activityId)
            {
                return m_activityPanel[i];
            }
        }

        return null;
    }

    private void ActivityOpen(int activityId)
    {
        // Events arriving while the window is hidden are ignored; the next Show rebuilds
        // everything anyway.
        if (gameObject.activeInHierarchy)
        {
            ActivityPanelBase info = GetActivityPanel(activityId);
            // Only the panel now on screen reacts; events for other activities are dropped.
            if (info != null && m_current != null && m_current.panel == info)
            {
                info.Open();
            }
        }
    }

    private void ActivityClose(int activityId)
    {
        if (gameObject.activeInHierarchy)
        {
            ActivityPanelBase info = GetActivityPanel(activityId);
            if (info != null && m_current != null && m_current.panel == info)
            {
                info.Close();
            }
        }
    }

    private void ActivityReminder(int activityId)
    {
        if (gameObject.activeInHierarchy)
        {
            for (int i = 0; i < m_activityButton.Count; i++)
            {
                if (m_activityButton[i].data != null && m_activityButton[i].data.id == activityId)
                {
                    m_activityButton[i].Reminder();
                    break;
                }
            }
        }
    }

    public void ExitOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.Close<UIDailyActivity>(PanelShowStyle.Nomal);
    }
}
