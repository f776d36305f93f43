/*
 * Drives the seven-day target window. It has one button per unlocked day, a row of tabs for the
 * selected day, and either a reward list or a shop list for the selected tab. Awake subscribes to
 * the day-click, tab-click, active-value and active-receive events. OnShow then builds the day
 * buttons and selects the first one, which builds that day's tabs and selects the first tab, which
 * in turn fills the reward or shop panel. The day and tab counts come from
 * SevenDaysTargetDataManager. Update keeps the activity countdown label current.
 */
using ProtoNetWorkMessage;

using System.Collections.Generic;

using UnityEngine;

public class SevenDaysTargetPanel : MonoBehaviour
{
    #region member variable
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_timeContent;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private List<SevenDaysButton> m_list;
    [SerializeField]
    private UIGrid m_tabGrid;
    [SerializeField]
    private List<SevenDaysTabButton> m_tabList;
    [SerializeField]
    private SevenDaysTargetRewardPanel m_rewardPanel;
    [SerializeField]
    private SevenDaysTargetShopPanel m_shopPanel;
    [SerializeField]
    private SevenDaysTargetActivePanel m_activePanel;
    [SerializeField]
    private UILabel m_activeLabel;
    [SerializeField]
    private GameObject m_activeEffect;

    /// <summary>
    /// Day button currently shown as selected; it is reset with Normal before another one takes its
    /// place.
    /// </summary>
    private SevenDaysButton m_current;
    /// <summary>
    /// Tab currently shown as selected, kept the same way as m_current.
    /// </summary>
    private SevenDaysTabButton m_currentTab;
    /// <summary>
    /// Activity whose endTime drives the countdown; it stays null until OnShow fetches it, and
    /// Update does nothing while it is null.
    /// </summary>
    private SevenDaysTargetActivityData m_activity;
    #endregion

    #region private function
    private void Awake()
    {
        // Each of these subscriptions is removed in OnDestroy with the same handler, so both lists
        // must be kept in step.
        SingleInstance<UIEventManager>.instance.AddEvent<SevenDaysButton>(UIEventEnum.SevenDaysButtonOnClik, SevenDaysButtonOnClik);
        SingleInstance<UIEventManager>.instance.AddEvent<SevenDaysTabButton>(UIEventEnum.SevenDaysTabButtonOnClik, SevenDaysTabButtonOnClik);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SevenDaysActiveChange, ActiveChange);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SevenDaysActiveReceiveReturn, ActiveReceiveReturn);

        // Both sub-panels start hidden, so a panel appears only after a tab selects it.
        m_shopPanel.UnInit();
        m_activePanel.OnHide();
    }

    private void Start()
    {
        m_title.text = Helpers.Language(Define.ID_SevenDaysTarget_Title);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<SevenDaysButton>(UIEventEnum.SevenDaysButtonOnClik, SevenDaysButtonOnClik);
        SingleInstance<UIEventManager>.instance.RemoveEvent<SevenDaysTabButton>(UIEventEnum.SevenDaysTabButtonOnClik, SevenDaysTabButtonOnClik);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SevenDaysActiveChange, ActiveChange);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SevenDaysActiveReceiveReturn, ActiveReceiveReturn);
    }

    private void ActiveChange()
    {
        // Event handlers ignore events while the window is hidden. OnShow calls this one directly
        // after activating, so the label catches up.
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        m_activeLabel.text = string.Format(Helpers.Language(Define.ID_SevenDaysTarget_CompleteActive), SingleInstance<SevenDaysTargetDataManager>.instance.activeValue, SingleInstance<SevenDaysTargetDataManager>.instance.count);
    }

    private void ActiveReceiveReturn()
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        bool hasPrize = false;

        // The effect is shown if at least one active box is in the Can state. The loop stops at
        // the first match.
        foreach (SevenactiveBoxData data in SingleInstance<SevenDaysTargetDataManager>.instance.activeData)
        {
            if (data.prizeState == ActivityPrizeState_Type.Can)
            {
                hasPrize = true;

                break;
            }
        }

        
        // SetActive is only called when the wanted state differs from the current one.
        if(m_activeEffect.activeSelf != hasPrize)
        {
            m_activeEffect.SetActive(hasPrize);
        }
    }

    private void Update()
    {
        if (m_activity != null)
        {
            // Remaining time is clamped at zero, then split by successive division and remainder.
            // For example, 1 day + 2 hours + 5 minutes + 7 leftover units gives d=1, h=2, m=5,
            // s=7, with all constants in serverTime's unit.
            long time = m_activity.endTime - Helpers.serverTime;

            time = time <= 0 ? 0 : time;

            long d = time / Helpers.PerDayTime;

            time %= Helpers.PerDayTime;

            long h = time / Helpers.PerHourTime;

            time %= Helpers.PerHourTime;

            long m = time / Helpers.PerMinute;

            long s = time % Helpers.PerMinute;

            m_timeContent.text = string.Format(Helpers.Language(Define.ID_SevenDaysTarget_TimeContent), d, h, m, s);
        }
    }

    private void SevenDaysButtonOnClik(SevenDaysButton button)
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        // The old selection is restored before the new button is marked as selected with Disabled.
        if (m_current != null)
        {
            m_current.Normal();
        }

        m_current = button;

        if (m_current != null)
        {
            m_current.Disabled();

            List<SevenactiveShopData> shop = SingleInstance<SevenDaysTargetDataManager>.instance.GetShop(button.data.day);

            // c is 1 only when the day has a non-empty shop list. It adds one shop tab after the
            // task tabs. For example, 3 task keys plus a shop gives count 4.
            int c = shop == null || shop.Count <= 0 ? 0 : 1;
            int count = m_current.data.dic.Count + c;

            Helpers.Constitute(ref m_tabList, count, true);

            int index = 0;

            // Tabs are filled in the dictionary's enumeration order, and each one receives its
            // task-type key.
            foreach (KeyValuePair<int, List<SevenactiveData>> pair in m_current.data.dic)
            {
                if (index < m_tabList.Count)
                {
                    m_tabList[index].Init(m_current.data, pair.Key);
                }
                else
                {
                    m_tabList[index].UnInit();
                }

                index++;
            }

            // The slot after the task tabs is filled only when a shop tab was counted.
            if (c > 0)
            {
                m_tabList[index].Init(m_current.data, 0);
            }

            m_tabGrid.repositionNow = true;

            // The first tab is selected after the rebuild, so the content panel always matches the
            // new day.
            if(m_tabList.Count > 0)
            {
                m_currentTab = m_tabList[0];

                m_currentTab.ButtonOnClick();
            }
        }
    }

    private void SevenDaysTabButtonOnClik(SevenDaysTabButton button)
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        if (m_currentTab != null)
        {
            m_currentTab.Normal();
        }

        m_currentTab = button;

        if(m_currentTab != null)
        {
            m_currentTab.Disabled();

            // Type 0 is the key given to the shop tab above, so a task-type key of 0 would also
            // open the shop.
            if (m_currentTab.type == 0)
            {
                m_rewardPanel.UnInit();
                m_shopPanel.Init(SingleInstance<SevenDaysTargetDataManager>.instance.GetShop(button.data.day));
                SingleInstance<SevenDaysTargetDataManager>.instance.SetShopReminder(button.data.day);
            }
            else
            {
                m_shopPanel.UnInit();
                // The reward panel gets the task list stored under this tab's key in the day's
                // dictionary.
                m_rewardPanel.Init(m_currentTab.data.dic[m_currentTab.type]);
            }
        }
    }
    #endregion

    #region public function
    public void OnShow()
    {
        // Activation comes first because ActiveChange and ActiveReceiveReturn return early while
        // the object is inactive.
        gameObject.SetActive(true);

        ActiveChange();
        ActiveReceiveReturn();

        m_activity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.SevenDaysTarget) as SevenDaysTargetActivityData;
        
        // One button per day up to the manager's day count. Day numbers passed to
        // GetSeverDaysTarget are 1-based, so slot i shows day i + 1.
        Helpers.Constitute(ref m_list, SingleInstance<SevenDaysTargetDataManager>.instance.day, true);

        for (int i = 0; i < m_list.Count; i++)
        {
            if(i < SingleInstance<SevenDaysTargetDataManager>.instance.day)
            {
                m_list[i].Init(SingleInstance<SevenDaysTargetDataManager>.instance.GetSeverDaysTarget(i + 1));
            }
            else
            {
                m_list[i].UnInit();
            }
        }

        m_grid.repositionNow = true;

        // The first day is selected only when there is at least one day. With day 0 the tabs and
        // content stay as they were.
        if(m_list.Count > 0 && SingleInstance<SevenDaysTargetDataManager>.instance.day > 0)
        {
            m_current = m_list[0];
            m_current.ButtonOnClick();
        }
    }

    public void OnHide()
    {
        gameObject.SetActive(false);
    }

    public void OnClose()
    {
        // Closes the owning UISevenDaysTarget window through UIManager instead of only hiding this
        // object.
        SingleInstance<UIManager>.instance.CloseUI<UISevenDaysTarget>(PanelShowStyle.Nomal);
    }
    #endregion
}
