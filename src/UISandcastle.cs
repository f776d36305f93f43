/*
 * Hosts the sandcastle screen and its five sub-panels. Start gives each panel a reference to this
 * host and wires four buttons to open the guild, rule, hand-in and reward panels. OpenPanel hides
 * the panel referenced by curPanel and shows the new one; RecaverMainPanel does the same to return
 * to the main panel. OnShow, which the controller calls on the Guild_ShabakeOpen event, opens the
 * main panel, sets the timeout text from the current round type and refreshes the reward reminder.
 * The reminder follows GuildInfo.CanGetReward on every Guild_ShabakeRewardPush event.
 */
using UnityEngine;

public class UISandcastle : MonoBehaviour
{
    [SerializeField]
    protected sandmainpanel m_mainPanel;
    [SerializeField]
    protected sandguidepanel m_guildPanel;
    [SerializeField]
    protected sandrulepanel m_rulePanel;
    [SerializeField]
    protected sandhandinpanel m_handinPanel;
    [SerializeField]
    protected sandrewardpanel m_rewardPanel;

    [SerializeField]
    protected UILabel m_timeoutLabel;
    [SerializeField]
    protected GameObject m_showGuildBtn;
    [SerializeField]
    protected GameObject m_showRuleBtn;
    [SerializeField]
    protected GameObject m_toApplyBtn;
    [SerializeField]
    protected GameObject m_reWardBtn;

    [SerializeField]
    protected GameObject m_rewardRemider;
    [SerializeField]
    protected GameObject m_mobaiRemider;

    /// <summary>
    /// Read by OpenPanel and RecaverMainPanel to hide the panel that is showing.
    /// </summary>
    [HideInInspector]
    public sandpanelbase curPanel;
    sandpanelbase mainPanel;
    void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_ShabakeRewardPush, RewardPushHander);
    }
    // Use this for initialization
    void Start()
    {
        m_mainPanel.OnInit(this);
        m_guildPanel.OnInit(this);
        m_rulePanel.OnInit(this);
        m_handinPanel.OnInit(this);
        m_rewardPanel.OnInit(this);
        mainPanel = m_mainPanel;

        UIEventListener.Get(m_showGuildBtn).onClick += ShowGuildHandler;
        UIEventListener.Get(m_showRuleBtn).onClick += ShowRuleHandler;
        UIEventListener.Get(m_toApplyBtn).onClick += ToApplyHandler;
        UIEventListener.Get(m_reWardBtn).onClick += RewardHandler;
    }

    void OnDestroy()
    {
        // Removes the OnShow registration that UISandcastleControll adds after loading.
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_ShabakeOpen, OnShow);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_ShabakeRewardPush, RewardPushHander);
        UIEventListener.Get(m_showGuildBtn).onClick -= ShowGuildHandler;
        UIEventListener.Get(m_showRuleBtn).onClick -= ShowRuleHandler;
        UIEventListener.Get(m_toApplyBtn).onClick -= ToApplyHandler;
        UIEventListener.Get(m_reWardBtn).onClick -= RewardHandler;
    }


    public void OnShow()
    {
        OpenPanel(m_mainPanel);
        // A round type of 1 or 2 picks its own localized text; any other value leaves the label
        // unchanged.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.war_round_type.Equals(1))
        {
            m_timeoutLabel.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930231);
        }
        else if (SingleInstance.SingleInstance<GuildInfo>.instance.war_round_type.Equals(2))
        {
            m_timeoutLabel.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930232);
        }
        // Refreshes the reminder on each open, not only when a push arrives.
        RewardPushHander();
    }

    public void OnHide()
    {

    }

    public void CloseBtnCallBack()
    {
        // Closing goes through the controller panel type, not through this component.
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISandcastleControll>(PanelShowStyle.Nomal);
    }

    public void OpenPanel(sandpanelbase _panel)
    {
        if (curPanel != null)
        {
            curPanel.OnHide();
        }
        _panel.OnShow();
    }

    /// <summary>
    /// mainPanel is set in Start; before that only the hide step runs.
    /// </summary>
    public void RecaverMainPanel()
    {
        if (curPanel != null)
        {
            curPanel.OnHide();
        }
        if (mainPanel != null)
        {
            mainPanel.OnShow();
        }
    }

    void ShowGuildHandler(GameObject go)
    {
        OpenPanel(m_guildPanel);
    }

    void ShowRuleHandler(GameObject go)
    {
        OpenPanel(m_rulePanel);
    }

    void ToApplyHandler(GameObject go)
    {
        OpenPanel(m_handinPanel);
    }

    void RewardHandler(GameObject go)
    {
        OpenPanel(m_rewardPanel);
    }

    void RewardPushHander()
    {
        m_rewardRemider.SetActive(SingleInstance.SingleInstance<GuildInfo>.instance.CanGetReward);
    }
}
