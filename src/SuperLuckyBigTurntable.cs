/*
 * Runs a tabbed turntable activity window with four views: the wheel, the depot, count rewards and
 * ranking rewards. When the LuckyTurntableShow UI event fires, Init reads three activity records
 * from ActivityManager and fills the rule, time and tab labels. It then reapplies the remembered
 * tab through ShowLucky, which sets tab colours, switches the content objects and raises a per-tab
 * UI event that the child views listen for. While the object is enabled, a coroutine refreshes the
 * countdown and the three reminder badges every quarter second.
 */
using UnityEngine;
using System.Collections;
using SingleInstance;

public class SuperLuckyBigTurntable : MonoBehaviour {

   
    [SerializeField]
    private UILabel m_ruleTitle;
    [SerializeField]
    private UILabel m_ruleContent;
    [SerializeField]
    private UILabel m_timeContent;
    [SerializeField]
    private UILabel m_depotButtonText;
    [SerializeField]
    private UIButton m_depotButton;
    [SerializeField]
    private UILabel m_countRewardButtonText;
    [SerializeField]
    private UIButton m_countRewardButton;
    [SerializeField]
    private UILabel m_rankingRewardButtonText;
    [SerializeField]
    private UIButton m_rankingRewardButton;
    [SerializeField]
    private Color32 m_normalColor;
    [SerializeField]
    private Color32 m_selectColor;
    [SerializeField]
    private GameObject m_depotReminder;
    [SerializeField]
    private GameObject m_countRewardReminder;
    [SerializeField]
    private GameObject m_rankingRewardReminder;
    [SerializeField]
    private GameObject m_lucky;
    [SerializeField]
    private GameObject m_depot;
    [SerializeField]
    private GameObject m_reward;
    [SerializeField]
    private GameObject m_effect;

    /// <summary>
    /// Selected tab. The serialized value decides which tab Init opens, and ShowLucky overwrites
    /// it, so the last chosen tab is kept across later show events.
    /// </summary>
    [SerializeField]
    private LuckyTurntable_Type m_type;

    /// <summary>
    /// These are set by Init through an "as" cast, so each is null when its activity is missing or
    /// of another type, and every use checks for null. m_data0 supplies the end time and rules,
    /// while m_data1 and m_data2 supply the reward tab names and reminder flags.
    /// </summary>
    private LuckyTurntableActivityData m_data0;
    private LuckyTurntableCountActivityData m_data1;
    private LuckyTurntableRankingActivityData m_data2;

    /// <summary>
    /// Splits the time left until m_data0.endTime into whole days, hours and minutes and drops the
    /// leftover seconds. For example, 90061 seconds left gives 1 day (86400), 1 hour (3600) and 1
    /// minute, and the last second is discarded. A past end time returns a separate language string
    /// instead. m_data0 must not be null here.
    /// </summary>
    string countdown
    {
        get
        {
            long last = m_data0.endTime - Helpers.serverTime;

            if (last < 0)
            {
                return Helpers.Language(904057);
            }

            long day = last / 86400L;
            last %= 86400L;
            long hour = last / 3600L;
            last %= 3600L;
            long minute = last / 60L;
            return string.Format(Helpers.Language(904053), day, hour, minute);
        }
    }

    void Awake()
    {
        // Init runs on this event rather than in Awake or Start, so the labels stay empty until
        // the panel raises LuckyTurntableShow.
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.LuckyTurntableShow, Init);
        // Removed again in OnDestroy so the manager keeps no reference to a destroyed window.
        SingleInstance<BuyManager>.instance.onActive += BuyOnActive;
    }

    void Start () {
        m_ruleTitle.text = Helpers.Language(904044);
        m_depotButtonText.text = Helpers.Language(904041);

        // Turntable init data is requested only while the manager holds no items, so reopening the
        // window does not resend the request.
        if (SingleInstance<LuckyTurntableManager>.instance.items.Count == 0)
        {
            ProtoNetWorkMessage.c2gs_lucky_turntable_init message = new ProtoNetWorkMessage.c2gs_lucky_turntable_init();
            SingleInstance<MapServer>.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_lucky_turntable_init);
        }
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.LuckyTurntableShow, Init);
        
        SingleInstance<BuyManager>.instance.onActive -= BuyOnActive;  
    }

    /// <summary>
    /// Hides m_effect while active is true and shows it again when false, but only if the wheel
    /// view is in the hierarchy. A change that arrives while another tab is shown is ignored, and
    /// the effect keeps its earlier state.
    /// </summary>
    void BuyOnActive(bool active)
    {
        if(m_lucky.activeInHierarchy)
        {
            m_effect.SetActive(!active);
        }
    }

    void Init()
    {
        m_data0 = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntable) as LuckyTurntableActivityData;
        m_data1 = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntableCount) as LuckyTurntableCountActivityData;
        m_data2 = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntableRanking) as LuckyTurntableRankingActivityData;

        if (m_data0 != null)
        {
            m_timeContent.text = countdown;
            m_ruleContent.text = m_data0.content;
        }

        if (m_data1 != null)
        {
            m_countRewardButtonText.text = m_data1.name;
        }

        if (m_data2 != null)
        {
            m_rankingRewardButtonText.text = m_data2.name;
        }

        ShowLucky(m_type);
    }   

    /// <summary>
    /// Stopping by name first keeps only one polling loop running when the object is re-enabled.
    /// StopCoroutine(string) can stop only coroutines that were started by name.
    /// </summary>
    void OnEnable()
    {
        StopCoroutine("OnUpdate");
        StartCoroutine("OnUpdate");
    }

    /// <summary>
    /// The loop ends once the object leaves the hierarchy, and OnEnable restarts it. Each pass
    /// updates the countdown and toggles a badge only when its state differs from the data, then
    /// waits 0.25 seconds.
    /// </summary>
    IEnumerator OnUpdate()
    {
        while(gameObject.activeInHierarchy)
        {
            if (m_data0 != null)
            {
                m_timeContent.text = countdown;
            }

            // The depot badge shows whenever the manager's depot is not empty, and the comparison
            // skips a redundant SetActive call on each tick.
            if (m_depotReminder.activeSelf !=  SingleInstance<LuckyTurntableManager>.instance.depot.Count > 0)
            {
                m_depotReminder.SetActive(SingleInstance<LuckyTurntableManager>.instance.depot.Count > 0);
            }

            if (m_data1 != null && m_countRewardReminder.activeSelf != m_data1.reminder)
            {
                m_countRewardReminder.SetActive(m_data1.reminder);
            }

            if (m_data2 != null && m_rankingRewardReminder.activeSelf != m_data2.reminder)
            {
                m_rankingRewardReminder.SetActive(m_data2.reminder);
            }

            yield return new WaitForSeconds(0.25f);
        }                
    }

    /// <summary>
    /// Click handlers for the tab buttons. Each one passes a fixed tab value to ShowLucky.
    /// </summary>
    public void LuckyOnClick()
    {
        ShowLucky(LuckyTurntable_Type.Lucky);
    }

    public void DepotOnClick()
    {
        ShowLucky(LuckyTurntable_Type.Depot);
    }

    public void CountRewardOnClick()
    {
        ShowLucky(LuckyTurntable_Type.CountReward);
    }

    public void RankingRewardOnClick()
    {
        ShowLucky(LuckyTurntable_Type.RankingReward);
    }

    /// <summary>
    /// Each case gives the chosen tab's label m_selectColor and disables its button so it cannot be
    /// pressed again, while the other tabs get m_normalColor and are enabled. The wheel tab has no
    /// label or button of its own here, so it resets all three. Both reward tabs share m_reward,
    /// and the event raised afterwards tells TurntableReward which activity to load. A type with no
    /// case only changes m_type.
    /// </summary>
    private void ShowLucky(LuckyTurntable_Type type)
    {
        m_type = type;

        switch(m_type)
        {
            case LuckyTurntable_Type.Lucky:
                m_depotButtonText.color = m_normalColor;
                m_countRewardButtonText.color = m_normalColor;
                m_rankingRewardButtonText.color = m_normalColor;
                
                m_depotButton.isEnabled = true;
                m_countRewardButton.isEnabled = true;
                m_rankingRewardButton.isEnabled = true;

                m_lucky.SetActive(true);
                m_depot.SetActive(false);
                m_reward.SetActive(false);

                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableLuckyShow);
                break;
            case LuckyTurntable_Type.Depot:
                m_depotButtonText.color = m_selectColor;
                m_countRewardButtonText.color = m_normalColor;
                m_rankingRewardButtonText.color = m_normalColor;

                m_depotButton.isEnabled = false;
                m_countRewardButton.isEnabled = true;
                m_rankingRewardButton.isEnabled = true;

                m_lucky.SetActive(false);
                m_depot.SetActive(true);
                m_reward.SetActive(false);

                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableDepotShow);
                break;
            case LuckyTurntable_Type.CountReward:
                m_depotButtonText.color = m_normalColor;
                m_countRewardButtonText.color = m_selectColor;
                m_rankingRewardButtonText.color = m_normalColor;

                m_depotButton.isEnabled = true;
                m_countRewardButton.isEnabled = false;
                m_rankingRewardButton.isEnabled = true;

                m_lucky.SetActive(false);
                m_depot.SetActive(false);
                m_reward.SetActive(true);

                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableCountRewardShow);
                break;
            case LuckyTurntable_Type.RankingReward:
                m_depotButtonText.color = m_normalColor;
                m_countRewardButtonText.color = m_normalColor;
                m_rankingRewardButtonText.color = m_selectColor;
                
                m_depotButton.isEnabled = true;
                m_countRewardButton.isEnabled = true;
                m_rankingRewardButton.isEnabled = false;

                m_lucky.SetActive(false);
                m_depot.SetActive(false);
                m_reward.SetActive(true);

                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableRankingRewardShow);
                break;
        }
    }
    
    /// <summary>
    /// Closes the window through UIManager using the UISuperLuckyBigTurntable panel type.
    /// </summary>
    public void Exit()
    {
        SingleInstance<UIManager>.instance.CloseUI<UISuperLuckyBigTurntable>(PanelShowStyle.Nomal);
    }
}
