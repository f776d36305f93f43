/*
 * Runs the main lottery window. Awake looks up the lottery activity data, hides every sub-view and
 * subscribes to the update and refresh events. Start fills the localized labels. Update recomputes
 * three countdowns from server time every frame, and after the award-opening time has passed it
 * sends a single refresh request. The three tab handlers switch between the home, draw-result and
 * today-result views. OnShow always starts on the home tab and opens the reward popup on top when
 * a reward can be claimed.
 */
using SingleInstance;
using UnityEngine;
using ProtoNetWorkMessage;

public class LotteryPanel : MonoBehaviour
{
    [SerializeField]
    UILabel m_title = null;
    [SerializeField]
    UILabel m_activityTimeTitle = null;
    [SerializeField]
    UILabel m_activityTime = null;
    [SerializeField]
    UILabel m_activityCountDownTitle = null;
    [SerializeField]
    UILabel m_activityCountDown = null;

    [SerializeField]
    UIButton m_homeButton = null;
    [SerializeField]
    UILabel m_homeText = null;
    [SerializeField]
    UIButton m_lotteryResultButton = null;
    [SerializeField]
    UILabel m_lotteryResultText = null;
    [SerializeField]
    UIButton m_todayResultButton = null;
    [SerializeField]
    UILabel m_todayResultText = null;

    [SerializeField]
    UILabel m_diText = null;
    [SerializeField]
    UILabel m_number = null;
    [SerializeField]
    UILabel m_qiText = null;
    [SerializeField]
    UILabel m_sealText = null;
    [SerializeField]
    UILabel m_sealTimeText = null;
    [SerializeField]
    UILabel m_rewardText = null;
    [SerializeField]
    UILabel m_rewardTimeText = null;
    [SerializeField]
    UILabel m_refreshText = null;
    [SerializeField]
    UILabel m_refreshTimeText = null;

    [SerializeField]
    UILabel m_ruleButtonText = null;

    [SerializeField]
    LotteryHome m_home = null;
    [SerializeField]
    LotteryReward m_reward = null;
    [SerializeField]
    LotteryConfirm m_confirm = null;
    [SerializeField]
    LotteryResult m_lotteryResult = null;
    [SerializeField]
    LotteryTodayResult m_todayResult = null;
    [SerializeField]
    LotteryRule m_rule = null;

    /// <summary>
    /// Gradient top, bottom and outline colors for the tab labels. The normal set is for selectable
    /// tabs and the disable set marks the tab that is currently selected.
    /// </summary>
    [SerializeField]
    Color m_normalTop = Color.white;
    [SerializeField]
    Color m_normalBottom = Color.white;
    [SerializeField]
    Color m_normalOutline = Color.white;
    [SerializeField]
    Color m_disableTop = Color.white;
    [SerializeField]
    Color m_disableBottom = Color.white;
    [SerializeField]
    Color m_disableOutline = Color.white;

    /// <summary>
    /// Looked up once in Awake. It is null when the activity manager has no lottery entry or the
    /// entry is not LotteryActivityData, so every method here checks it before use.
    /// </summary>
    private LotteryActivityData m_data = null;

    /// <summary>
    /// Both formats are filled in Start and used by Update every frame. The countdown format takes
    /// {0} days, {1} hours, {2} minutes and {3} seconds, and m_timeFormat takes {0} minutes and {1}
    /// seconds.
    /// </summary>
    private string m_countdownFormat = string.Empty;
    private string m_timeFormat = string.Empty;

    private float m_time = 10.0f;

    private void Awake()
    {
        m_data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;

        // All six sub-views start hidden, and OnShow or the tab handlers open them later.
        m_home.OnHide();
        m_reward.OnHide();
        m_confirm.OnHide();
        m_lotteryResult.OnHide();
        m_todayResult.OnHide();
        m_rule.OnHide();

        // OnDestroy removes these same two handlers, so the adds and removes must stay paired.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Lottery_Update, OnUpdate);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Lottery_Refresh, Refresh);
    }

    private void Start()
	{
        m_title.text = Helpers.Language(Define.ID_Lottery_Title);
        m_activityTimeTitle.text = Helpers.Language(Define.ID_Lottery_ActivityTimeTitle);
        // Each value label is moved to its title's position plus the title's width, so it starts
        // where the title ends. For example, a title at x=-200 with width 120 puts the value at
        // x=-80.
        Vector3 pos = m_activityTimeTitle.transform.localPosition;
        pos.x += m_activityTimeTitle.width;
        m_activityTime.transform.localPosition = pos;
        m_activityCountDownTitle.text = Helpers.Language(Define.ID_Lottery_ActivityCountdownTitle);
        pos = m_activityCountDownTitle.transform.localPosition;
        pos.x += m_activityCountDownTitle.width;
        m_activityCountDown.transform.localPosition = pos;
        m_countdownFormat = Helpers.Language(Define.ID_Lottery_ActivityCountdownFormat);

        m_homeText.text = Helpers.Language(Define.ID_Lottery_HomeTitle);
        m_lotteryResultText.text = Helpers.Language(Define.ID_Lottery_Result);
        m_todayResultText.text = Helpers.Language(Define.ID_Lottery_TodayResult);

        // The activity period text is set only here, so later data changes do not update it.
        if (m_data != null)
        {
            m_activityTime.text = m_data.activityTime;
        }

        m_diText.text = Helpers.Language(Define.ID_Lottery_Di);
        m_qiText.text = Helpers.Language(Define.ID_Lottery_Qi);

        m_sealText.text = Helpers.Language(Define.ID_Lottery_Seal);
        m_rewardText.text = Helpers.Language(Define.ID_Lottery_Reward);
        m_refreshText.text = Helpers.Language(Define.ID_Lottery_Refresh);
        m_timeFormat = Helpers.Language(Define.ID_Lottery_TimeFormat);

        m_ruleButtonText.text = Helpers.Language(Define.ID_Lottery_RuleButton);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Lottery_Update, OnUpdate);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Lottery_Refresh, Refresh);
    }

    private void Update()
    {
        if (m_data != null)
        {
            // All countdowns are clamped at zero so an expired time shows 0 rather than a negative
            // value. Example: 90061 s left gives 1 day, 25 % 24 = 1 hour, 1501 % 60 = 1 minute and
            // 1 second.
            int diffSeconds = m_data.endTime - (int)Helpers.serverTime;
            diffSeconds = diffSeconds <= 0 ? 0 : diffSeconds;
            m_activityCountDown.text = string.Format(m_countdownFormat, diffSeconds / 60 / 60 / 24, diffSeconds / 60 / 60 % 24, diffSeconds / 60 % 60, diffSeconds % 60);
            diffSeconds = (int)m_data.sealTime - (int)Helpers.serverTime;
            diffSeconds = diffSeconds <= 0 ? 0 : diffSeconds;
            // Only minutes within the hour and seconds are shown. For example, 3725 s gives 3725 %
            // 3600 / 60 = 2 minutes and 5 seconds, and the whole hour is not displayed.
            m_sealTimeText.text = string.Format(m_timeFormat, diffSeconds % 3600 / 60, diffSeconds % 60);
            diffSeconds = (int)m_data.openAwardTime - (int)Helpers.serverTime;
            // Once the open-award time is at least one second past, a refresh request is sent.
            // isNeedNext is cleared first so Update does not resend it every frame, and nothing in
            // this class sets it back to true.
            if (diffSeconds <= -1 && m_data.isNeedNext)
            {
                m_data.isNeedNext = false;
                c2gs_20s_refresh refresh = new c2gs_20s_refresh();
                SingleInstance.SingleInstance<MapServer>.instance.Send(refresh, GameCode.cmd_c2gs_20s_refresh);
            }
            // The clamp comes after the check above because the check needs the negative
            // difference.
            diffSeconds = diffSeconds <= 0 ? 0 : diffSeconds;
            m_rewardTimeText.text = string.Format(m_timeFormat, diffSeconds % 3600 / 60, diffSeconds % 60);
        }
    }

    /// <summary>
    /// Shows the current period number. It is called from OnShow and by the Lottery_Update event.
    /// </summary>
    void OnUpdate()
    {
        if (m_data != null)
        {
            m_number.text = m_data.periods.ToString();
        }
    }

    /// <summary>
    /// Handler for Lottery_Refresh; it writes the period number the same way OnUpdate does.
    /// </summary>
    void Refresh()
    {
        if (m_data != null)
        {
            m_number.text = m_data.periods.ToString();
        }
    }

    /// <summary>
    /// Always resets to the home tab and shows the period number. The reward view is opened over it
    /// only when the data says a reward can be received.
    /// </summary>
    public void OnShow()
    {
        HomeOnclick();
        OnUpdate();

        if (m_data != null && m_data.canReceiveReward)
        {
            m_reward.OnShow();
        }
    }

    /// <summary>
    /// All three tab handlers follow one pattern. Show the chosen view and hide the other two,
    /// disable the chosen tab's button so it cannot be pressed again, and give its label the
    /// disable colors while the other two get the normal colors. Keep the three methods in step
    /// when adding a tab.
    /// </summary>
    public void HomeOnclick()
    {
        m_home.OnShow();
        m_lotteryResult.OnHide();
        m_todayResult.OnHide();
        m_homeButton.isEnabled = false;
        m_lotteryResultButton.isEnabled = true;
        m_todayResultButton.isEnabled = true;
        m_homeText.gradientTop = m_disableTop;
        m_homeText.gradientBottom = m_disableBottom;
        m_homeText.effectColor = m_disableOutline;
        m_lotteryResultText.gradientTop = m_normalTop;
        m_lotteryResultText.gradientBottom = m_normalBottom;
        m_lotteryResultText.effectColor = m_normalOutline;
        m_todayResultText.gradientTop = m_normalTop;
        m_todayResultText.gradientBottom = m_normalBottom;
        m_todayResultText.effectColor = m_normalOutline;
    }

    public void LotteryResultOnclick()
    {
        m_home.OnHide();
        m_lotteryResult.OnShow();
        m_todayResult.OnHide();
        m_homeButton.isEnabled = true;
        m_lotteryResultButton.isEnabled = false;
        m_todayResultButton.isEnabled = true;
        m_homeText.gradientTop = m_normalTop;
        m_homeText.gradientBottom = m_normalBottom;
        m_homeText.effectColor = m_normalOutline;
        m_lotteryResultText.gradientTop = m_disableTop;
        m_lotteryResultText.gradientBottom = m_disableBottom;
        m_lotteryResultText.effectColor = m_disableOutline;
        m_todayResultText.gradientTop = m_normalTop;
        m_todayResultText.gradientBottom = m_normalBottom;
        m_todayResultText.effectColor = m_normalOutline;
    }

    public void TodayResultOnclick()
    {
        m_home.OnHide();
        m_lotteryResult.OnHide();
        m_todayResult.OnShow();
        m_homeButton.isEnabled = true;
        m_lotteryResultButton.isEnabled = true;
        m_todayResultButton.isEnabled = false;
        m_homeText.gradientTop = m_normalTop;
        m_homeText.gradientBottom = m_normalBottom;
        m_homeText.effectColor = m_normalOutline;
        m_lotteryResultText.gradientTop = m_normalTop;
        m_lotteryResultText.gradientBottom = m_normalBottom;
        m_lotteryResultText.effectColor = m_normalOutline;
        m_todayResultText.gradientTop = m_disableTop;
        m_todayResultText.gradientBottom = m_disableBottom;
        m_todayResultText.effectColor = m_disableOutline;
    }

    /// <summary>
    /// The rule view opens on top without changing the current tab.
    /// </summary>
    public void RuleOnClick()
    {
        m_rule.OnShow();
    }

    public void CloseOnClick()
    {
        // Closes the whole lottery UI through the UI manager; the sub-views are not hidden one by
        // one here.
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UILottery>(PanelShowStyle.Nomal);
    }
}
