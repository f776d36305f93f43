/*
 * Runs the reward-activity window, which has a row of tab buttons, a scrolling list of activity
 * buttons for the selected tab, and detail panels found among m_activity's children. Interaction
 * arrives through UIEventManager events that are registered in Awake and removed in OnDestroy. A
 * tab click rebuilds the list through the Refresh coroutine, and an activity button click swaps
 * which panel is initialised. Server events reach only the panel of the selected button.
 * m_currentTab and m_current hold the highlighted tab and entry, and the static g_current exposes
 * the selected activity's data. ActivityManager supplies per-tab activity lists and one-shot
 * tabType and type requests, which Show and Refresh consume and reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RewardActivity : MonoBehaviour
{
    [SerializeField]
    UIGrid m_tabGrid;
    [SerializeField]
    UIPanel m_panel;
    [SerializeField]
    UIGrid m_grid;
    [SerializeField]
    Transform m_activity;
    [SerializeField]
    RewardActivityTabButton[] m_tabButton;
    [SerializeField]
    List<RewardActivityButton> m_activityButton;

    [SerializeField]
    UILabel m_title;

    [SerializeField]
    GameObject m_tabControl;

    /// <summary>
    /// Filled once in Awake, so both lookups by panel type and by activity id search the same fixed
    /// set.
    /// </summary>
    ActivityPanelBase[] m_activityPanel;

    RewardActivityTabButton m_currentTab;
    RewardActivityButton m_current;

    /// <summary>
    /// Static, so the last selected activity stays readable through current after this window is
    /// gone. It is assigned only in ActivityButtonOnClick.
    /// </summary>
    static ActivityDataBase g_current;

    public static ActivityDataBase current
    {
        get { return g_current; }
    }

    #region MonoBehaviour functions

    void Awake()
    {
        // Passing true includes inactive children, so panels that start hidden are still
        // collected.
        m_activityPanel = m_activity.GetComponentsInChildren<ActivityPanelBase>(true);

        /// add event
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.ActivityRewardShow, new System.Action(Show));
        SingleInstance<UIEventManager>.instance.AddEvent<RewardActivityTabButton>(UIEventEnum.ActivityRewardTabClick, TabButtonOnClick);
        SingleInstance<UIEventManager>.instance.AddEvent<RewardActivityButton>(UIEventEnum.ActivityRewardButtonClick, ActivityButtonOnClick);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityDailyOpen, ActivityOpen);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityDailyClose, ActivityClose);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityRewardStateChange, ActivityStateChange);
        SingleInstance<UIEventManager>.instance.AddEvent<int, int>(UIEventEnum.ActivityRewardReceiveSuccess, ReceivePrizeSuccess);
        SingleInstance<UIEventManager>.instance.AddEvent<int, int>(UIEventEnum.ActivityRewardReceiveFail, ReceivePrizeFail);
        SingleInstance<UIEventManager>.instance.AddEvent<int, int>(UIEventEnum.ActivityRewardRefresh, PrizeRefresh);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityRewardReminder, ActivityReminder);

        // These two handlers react to activities appearing or disappearing while the window is
        // open. They rebuild the tabs or the list without losing the current selection.
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityRewardOpen, ActivityRewardOpen);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityRewardClose, ActivityRewardClose);
    }

    void Start()
    {
        // init
        for (int i = 0; i < m_activityButton.Count; ++i)
        {
            m_activityButton[i].UnInit();
        }
        // Every list button and panel begins hidden, and Show and Refresh activate only those that
        // have data.
        for (int i = 0; i < m_activityPanel.Length; ++i)
        {
            m_activityPanel[i].UnInit();
        }

        m_tabControl.SetActive(false);
    }

    void OnDestroy()
    {
        /// remove event
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.ActivityRewardShow, new System.Action(Show));
        // The Show removal above builds a fresh Action. C# delegates with the same target and
        // method compare equal, so it still matches the one added in Awake.
        SingleInstance<UIEventManager>.instance.RemoveEvent<RewardActivityTabButton>(UIEventEnum.ActivityRewardTabClick, TabButtonOnClick);
        SingleInstance<UIEventManager>.instance.RemoveEvent<RewardActivityButton>(UIEventEnum.ActivityRewardButtonClick, ActivityButtonOnClick);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityDailyOpen, ActivityOpen);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityDailyClose, ActivityClose);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityRewardStateChange, ActivityStateChange);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int, int>(UIEventEnum.ActivityRewardReceiveSuccess, ReceivePrizeSuccess);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int, int>(UIEventEnum.ActivityRewardReceiveFail, ReceivePrizeFail);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int, int>(UIEventEnum.ActivityRewardRefresh, PrizeRefresh);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityRewardReminder, ActivityReminder);

        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityRewardOpen, ActivityRewardOpen);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityRewardClose, ActivityRewardClose);
    }

    #endregion

    #region Base

    void Show()
    {
        // A pending tabType picks the title. Other tab types leave the previous title text in
        // place.
        switch (SingleInstance<ActivityManager>.instance.tabType)
        {
            case ActivityTab_Type.RewardActivity:
                m_title.text = Helpers.Language(901657);
                break;
            case ActivityTab_Type.LimitTimeActivity:
                m_title.text = Helpers.Language(952051);
                break;
        }

        /// init tab
        for (int i = 0; i < m_tabButton.Length; ++i)
        {
            // Each tab is hidden and then shown only if ActivityManager lists at least one
            // activity for its type, so empty tabs drop out of the row.
            m_tabButton[i].UnInit();
            List<ActivityDataBase> activityList = SingleInstance<ActivityManager>.instance.GetTabActivity(m_tabButton[i].type);
            if (activityList.Count > 0)
            {
                m_tabButton[i].Init();
            }
            else
            {
                m_tabButton[i].UnInit();
            }
        }
        // Repositioning after the visibility changes closes the gaps left by hidden tabs.
        m_tabGrid.Reposition();

        // A pending tabType request is honoured by clicking the matching tab. The request is then
        // cleared even if no tab matched, so the next Show falls back to the first visible tab.
        if (SingleInstance<ActivityManager>.instance.tabType != ActivityTab_Type.None)
        {
            for (int i = 0; i < m_tabButton.Length; ++i)
            {
                if (m_tabButton[i].type == SingleInstance<ActivityManager>.instance.tabType)
                {
                    m_tabButton[i].ButtonOnClick();
                    break;
                }
            }

            SingleInstance<ActivityManager>.instance.tabType = ActivityTab_Type.None;
        }
        else
        {
            /// 打开第一个activity
            for (int i = 0; i < m_tabButton.Length; ++i)
            {
                // activeInHierarchy reflects the Init and UnInit calls just made, so this picks
                // the first tab that has activities. If no tab is visible, none is selected.
                if (m_tabButton[i].gameObject.activeInHierarchy == true)
                {
                    m_tabButton[i].ButtonOnClick();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Started by name from TabButtonOnClick. It resizes m_activityButton to the tab's activity
    /// count with Helpers.Constitute and fills one button per frame, binding each to the panel with
    /// the matching panelType. Surplus buttons are hidden. One frame later it selects the activity
    /// requested through ActivityManager.type, or else the first entry.
    /// </summary>
    IEnumerator Refresh(ActivityTab_Type tabType)
    {
        List<ActivityDataBase> activityList = SingleInstance<ActivityManager>.instance.GetTabActivity(tabType);

        Helpers.Constitute(ref m_activityButton, activityList.Count, true);

        for (int i = 0; i < m_activityButton.Count; ++i)
        {
            // Yielding before each button spreads the initialisation over frames. A new tab click
            // can stop this coroutine part-way through via StopCoroutine.
            yield return 0;
            if (i < activityList.Count)
            {
                // The as-cast yields null for activities that are not RewardActivityDataBase, and
                // Init with null data skips the label and look.
                m_activityButton[i].Init(activityList[i] as RewardActivityDataBase, GetActivityPanel(activityList[i].panelType));
            }
            else
            {
                m_activityButton[i].UnInit();
            }
        }
        m_grid.Reposition();

        yield return 0;

        // A pending type request selects the matching entry and scrolls the list so that entry is
        // visible. The request is cleared afterwards whether or not an entry matched.
        if (SingleInstance<ActivityManager>.instance.type != Activity_Type.None)
        {
            for (int i = 0; i < m_activityButton.Count; ++i)
            {
                if (m_activityButton[i].data.type == SingleInstance<ActivityManager>.instance.type)
                {
                    m_activityButton[i].ButtonOnClick();

                    // The scroll amount is the bottom edge of entry i minus the visible height,
                    // clamped at zero. Example: with cellHeight 60, i = 5 and view height 300, 60
                    // × 6 − 300 = 60, so the panel moves up 60 while the clip offset moves down 60
                    // to keep clipping over the same content. For i = 2 the result is −120, which
                    // clamps to 0.
                    float offsetY = (m_grid.cellHeight * (i + 1)) - m_panel.GetViewSize().y;
                    offsetY = (offsetY > 0) ? offsetY : 0;
                    m_panel.transform.localPosition = Vector3.up * offsetY;
                    m_panel.clipOffset = Vector3.down * offsetY;
                    // If a SpringPanel is present, its target is set to the new position so it
                    // does not pull the panel elsewhere.
                    SpringPanel sp = m_panel.GetComponent<SpringPanel>();
                    if (sp != null)
                    {
                        sp.target = Vector3.up * offsetY;
                    }
                    break;
                }
            }

            SingleInstance<ActivityManager>.instance.type = Activity_Type.None;
        }
        else if (m_activityButton.Count > 0 && activityList.Count > 0)
        {
            m_activityButton[0].ButtonOnClick();
        }
    }

    /// <summary>
    /// Scrolls the list back to the top by zeroing the position, the clip offset and any spring
    /// target, then lays out the grid again.
    /// </summary>
    void ResetPanel()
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

    #endregion

    #region Receive self event

    /// <summary>
    /// The clicked tab gets the Disabled look, which serves as the selected state, and the previous
    /// tab returns to Normal. Every panel is hidden and Refresh restarts for the new tab.
    /// </summary>
    void TabButtonOnClick(RewardActivityTabButton tab)
    {
        if (m_currentTab != null)
        {
            m_currentTab.Normal();
        }
        m_currentTab = tab;
        m_currentTab.Disabled();

        /// uninit panels
        for (int i = 0; i < m_activityPanel.Length; ++i)
        {
            m_activityPanel[i].UnInit();
        }

        // The name-based StopCoroutine matches the name-based StartCoroutine, so a refresh still
        // running for the previous tab halts before the new one begins.
        StopCoroutine("Refresh");
        StartCoroutine("Refresh", m_currentTab.type);

        // Runs right away, before Refresh has filled any button, so the new list starts scrolled
        // to the top.
        ResetPanel();
    }

    /// <summary>
    /// The previous entry returns to its normal look and its panel is uninitialised. The new entry
    /// is shown disabled, its panel is initialised with its data, and g_current is updated.
    /// Clicking the same button again uninitialises and then re-initialises its panel.
    /// </summary>
    void ActivityButtonOnClick(RewardActivityButton button)
    {
        if (m_current != null)
        {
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

        g_current = m_current.data;
    }

    /// <summary>
    /// Linear search by panel type. If several panels share a type, the first one found wins, and
    /// null leaves the button without a panel.
    /// </summary>
    ActivityPanelBase GetActivityPanel(ActivityPanel_Type panelType)
    {
        for (int i = 0; i < m_activityPanel.Length; ++i)
        {
            if (m_activityPanel[i].panelType == panelType)
            {
                return m_activityPanel[i];
            }
        }
        return null;
    }

    #endregion

    #region Receive server event

    /// <summary>
    /// Overload used by server events, which matches on the panel's activityId instead of its type.
    /// </summary>
    ActivityPanelBase GetActivityPanel(int activityId)
    {
        for (int i = 0; i < m_activityPanel.Length; ++i)
        {
            if (m_activityPanel[i].activityId == activityId)
            {
                return m_activityPanel[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Ignored while the window is inactive. The event reaches a panel only if that panel is bound
    /// to the selected entry, and the handlers below repeat the same guard.
    /// </summary>
    void ActivityOpen(int activityId)
    {
        if (gameObject.activeInHierarchy)
        {
            ActivityPanelBase panel = GetActivityPanel(activityId);
            if (panel != null && m_current != null && m_current.panel == panel)
            {
                panel.Open();
            }
        }
    }

    void ActivityClose(int activityId)
    {
        if (gameObject.activeInHierarchy)
        {
            ActivityPanelBase panel = GetActivityPanel(activityId);
            if (panel != null && m_current != null && m_current.panel == panel)
            {
                panel.Close();
            }
        }
    }

    void ActivityStateChange(int activityId)
    {
        if (gameObject.activeInHierarchy)
        {
            ActivityPanelBase panel = GetActivityPanel(activityId);
            if (panel != null && m_current != null && m_current.panel == panel)
            {
                panel.StateChange();
            }
        }
    }

    void ReceivePrizeSuccess(int activityId, int prizeIndex)
    {
        if (gameObject.activeInHierarchy)
        {
            ActivityPanelBase panel = GetActivityPanel(activityId);
            if (panel != null && m_current != null && m_current.panel == panel)
            {
                panel.ReceivePrizeSuccess(prizeIndex);
            }
        }
    }

    void ReceivePrizeFail(int activityId, int prizeIndex)
    {
        if (gameObject.activeInHierarchy)
        {
            ActivityPanelBase panel = GetActivityPanel(activityId);
            if (panel != null && m_current != null && m_current.panel == panel)
            {
                panel.ReceivePrizeFail(prizeIndex);
            }
        }
    }

    void PrizeRefresh(int activityId, int prizeIndex)
    {
        if (gameObject.activeInHierarchy)
        {
            ActivityPanelBase panel = GetActivityPanel(activityId);
            if (panel != null && m_current != null && m_current.panel == panel)
            {
                panel.PrizeRefresh(prizeIndex);
            }
        }
    }

    /// <summary>
    /// Updates the reminder marker of the first button whose data has this id, even while the
    /// window is inactive. Buttons without data are skipped.
    /// </summary>
    void ActivityReminder(int activityId)
    {
        for (int i = 0; i < m_activityButton.Count; ++i)
        {
            if (m_activityButton[i].data != null && m_activityButton[i].data.id == activityId)
            {
                m_activityButton[i].Reminder();
                break;
            }
        }
    }

    /// <summary>
    /// Handles a newly opened activity. If it is the only one in its tab, that tab has just become
    /// non-empty, so the tab row is rebuilt. Otherwise, when the activity belongs to the current
    /// tab, the list is rebuilt in place and the selection is kept by matching ids against
    /// g_current.
    /// </summary>
    void ActivityRewardOpen(int activityId)
    {
        if (gameObject.activeInHierarchy)
        {
            /// Refresh list
            ActivityDataBase activity = SingleInstance<ActivityManager>.instance.GetActivity(activityId);
            List<ActivityDataBase> activityList = SingleInstance<ActivityManager>.instance.GetTabActivity(activity.tabType);

            /// 增加的那个活动分组没有别的活动，则作为新增处理
            if (activityList.Count == 1)
            {
                /// 新增处理
                for (int i = 0; i < m_tabButton.Length; ++i)
                {
                    List<ActivityDataBase> activityListTemp = SingleInstance<ActivityManager>.instance.GetTabActivity(m_tabButton[i].type);
                    if (activityListTemp.Count > 0)
                    {
                        m_tabButton[i].Init();
                    }
                    else
                    {
                        m_tabButton[i].UnInit();
                    }
                }
                m_tabGrid.Reposition();
                // The current tab is disabled again because the Init calls above gave every
                // visible tab the normal look. With no current tab, the first visible tab is
                // clicked.
                if (m_currentTab != null)
                {
                    m_currentTab.Disabled();
                }
                else
                {
                    for (int i = 0; i < m_tabButton.Length; ++i)
                    {
                        if (m_tabButton[i].gameObject.activeInHierarchy == true)
                        {
                            m_tabButton[i].ButtonOnClick();
                            break;
                        }
                    }
                }
            }
            else
            {
                /// 更新刷新
                if (m_currentTab.type == activity.tabType)
                {
                    // Unlike Refresh, this rebuild runs in a single frame and clicks no button.
                    // m_current is rebound to the new button whose id equals g_current's.
                    Helpers.Constitute(ref m_activityButton, activityList.Count, true);

                    for (int i = 0; i < m_activityButton.Count; ++i)
                    {
                        if (i < activityList.Count)
                        {
                            m_activityButton[i].Init(activityList[i] as RewardActivityDataBase, GetActivityPanel(activityList[i].panelType));

                            if (m_activityButton[i].data.id == g_current.id)
                            {
                                m_current = m_activityButton[i];
                            }
                        }
                        else
                        {
                            m_activityButton[i].UnInit();
                        }
                    }

                    // ResetPanel zeroes the scroll, and the loop below scrolls back so the
                    // selected entry is visible, using the same offset formula as Refresh.
                    ResetPanel();

                    /// 更新处理
                    m_current.Disabled();
                    // Each button's Init above called UnInit on its panel, including the selected
                    // one's, so that panel's object is activated again here.
                    m_current.panel.gameObject.SetActive(true);

                    for (int i = 0; i < m_activityButton.Count; ++i)
                    {
                        if (m_activityButton[i].data.id == m_current.data.id)
                        {
                            float offsetY = (m_grid.cellHeight * (i + 1)) - m_panel.GetViewSize().y;
                            offsetY = (offsetY > 0) ? offsetY : 0;
                            m_panel.transform.localPosition = Vector3.up * offsetY;
                            m_panel.clipOffset = Vector3.down * offsetY;
                            SpringPanel sp = m_panel.GetComponent<SpringPanel>();
                            if (sp != null)
                            {
                                sp.target = Vector3.up * offsetY;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles a closed activity. If its tab is now empty, the tab row is rebuilt, and when that
    /// tab was current the first visible tab is clicked. If the tab still has activities and is
    /// current, closing the selected activity re-runs the tab click so that the first entry gets
    /// chosen. Closing any other activity rebuilds the list in place and keeps the selection.
    /// </summary>
    void ActivityRewardClose(int activityId)
    {
        if (gameObject.activeInHierarchy)
        {
            /// Refresh list
            ActivityDataBase activity = SingleInstance<ActivityManager>.instance.GetActivity(activityId);
            List<ActivityDataBase> activityList = SingleInstance<ActivityManager>.instance.GetTabActivity(activity.tabType);

            /// 关掉的那个活动分组没有别的活动，则作为关闭处理
            if (activityList.Count == 0)
            {
                for (int i = 0; i < m_tabButton.Length; ++i)
                {
                    List<ActivityDataBase> activityListTemp = SingleInstance<ActivityManager>.instance.GetTabActivity(m_tabButton[i].type);
                    if (activityListTemp.Count > 0)
                    {
                        m_tabButton[i].Init();
                    }
                    else
                    {
                        m_tabButton[i].UnInit();
                    }
                }
                m_tabGrid.Reposition();

                // Disabled is applied again because the Init calls above reset the current tab to
                // the normal look.
                m_currentTab.Disabled();
                if (m_currentTab.type == activity.tabType)
                {
                    /// 关闭处理
                    for (int i = 0; i < m_tabButton.Length; ++i)
                    {
                        if (m_tabButton[i].gameObject.activeInHierarchy == true)
                        {
                            m_tabButton[i].ButtonOnClick();
                            break;
                        }
                    }
                }
            }
            else
            {
                /// 更新刷新
                if (m_currentTab.type == activity.tabType)
                {
                    // g_current still holds the closed activity's data here, so an id match means
                    // the entry on display has just gone.
                    if (activityId == g_current.id)
                    {
                        /// 如果关闭的是当前正在显示的activity，则选择可显示的第一个activity开启
                        TabButtonOnClick(m_currentTab);
                    }
                    else
                    {
                        Helpers.Constitute(ref m_activityButton, activityList.Count, true);

                        for (int i = 0; i < m_activityButton.Count; ++i)
                        {
                            if (i < activityList.Count)
                            {
                                m_activityButton[i].Init(activityList[i] as RewardActivityDataBase, GetActivityPanel(activityList[i].panelType));

                                if (m_activityButton[i].data.id == g_current.id)
                                {
                                    m_current = m_activityButton[i];
                                }
                            }
                            else
                            {
                                m_activityButton[i].UnInit();
                            }
                        }

                        ResetPanel();

                        /// 更新处理
                        m_current.Disabled();
                        m_current.panel.gameObject.SetActive(true);

                        for (int i = 0; i < m_activityButton.Count; ++i)
                        {
                            if (m_activityButton[i].data.id == m_current.data.id)
                            {
                                float offsetY = (m_grid.cellHeight * (i + 1)) - m_panel.GetViewSize().y;
                                offsetY = (offsetY > 0) ? offsetY : 0;
                                m_panel.transform.localPosition = Vector3.up * offsetY;
                                m_panel.clipOffset = Vector3.down * offsetY;
                                SpringPanel sp = m_panel.GetComponent<SpringPanel>();
                                if (sp != null)
                                {
                                    sp.target = Vector3.up * offsetY;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    #endregion

    #region UI event

    /// <summary>
    /// Bound to the exit control; it closes the UIRewardActivity window through UIManager.
    /// </summary>
    public void ExitOnClick()
    {
        SingleInstance<UIManager>.instance.Close<UIRewardActivity>(PanelShowStyle.Nomal);
    }

    #endregion
}
