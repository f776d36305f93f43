/*
 * Drives the top-right button cluster of the main screen: it shows or hides feature buttons and
 * their red-dot reminders, and on click it opens the matching panels or sends server requests.
 * Awake subscribes each reminder or state handler to a UIEventManager event and OnDestroy removes
 * the same set, so state changes elsewhere push updates here; Start then calls the handlers once
 * to build the initial state. Several reminder handlers funnel into ActivityReminder, which lights
 * the shared activity dot if the caller's flag or any of a chain of manager checks is true.
 * Handlers that change a button's visibility set m_grid.repositionNow, and m_adj opens and closes
 * the expandable child menu in m_childObj. A separate path plays the arena countdown effect under
 * TimeOut and flags the fight start once it has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityParticleEffect;

/// <summary>
/// 右上角的按钮们
/// </summary>
public class TopRightButtons : MonoBehaviour {			

	#region Unity界面赋值组件

    /// <summary>
    /// Panel slid up and down by OpenBtnCallBack; its two target local positions are hard-coded
    /// there.
    /// </summary>
    [SerializeField]
    GameObject m_back;
	[SerializeField]
	private GameObject m_activityReminder;
	[SerializeField]
	private GameObject m_rewardActivityReminder;
	[SerializeField]
	private GameObject m_limitTimeActivityReminder;
	[SerializeField]
	private GameObject m_signInReminder;
	[SerializeField]
	private GameObject m_dailyActivityReminder;
	[SerializeField]
	private GameObject m_endlessPurgatory;
    [SerializeField]
    private GameObject m_worldBoss;
    [SerializeField]
    private GameObject m_firstPayBtnGameObject;
    [SerializeField]
    private GameObject m_firstPayReminder;
    [SerializeField]
    private UISprite m_firstPayIcon;

    [SerializeField]
    private GameObject m_dailygoalsReminder;

	[SerializeField]
	private GameObject m_weChatReminder;

	[SerializeField]
	private GameObject m_weChatBtn;

    [SerializeField]
    private GameObject m_highAwardReminder;

    [SerializeField]
    private GameObject m_highAwardBtn;

    [SerializeField]
    GameObject m_discountBtn;

    [SerializeField]
    GameObject m_scoreBtn;

    [SerializeField]
    GameObject m_strEff;
    /// <summary>
    /// Grid holding the buttons; handlers that change a button's visibility set repositionNow on it
    /// so the layout closes the gap.
    /// </summary>
    [SerializeField]
    private UIGrid m_grid;

    [SerializeField]
    private GameObject m_arenaReminder;
    [SerializeField]
    private GameObject m_transcriptReminder;


    [SerializeField]
    private GameObject m_sandBtn;

    /// <summary>
    /// 是否第一次切换
    /// </summary>
    private bool m_toggle;
	[SerializeField]
	private GameObject UnlockTipObj;

	[SerializeField]
	private GameObject Obj;
    [SerializeField]
    private GameObject Buttons;



    [SerializeField]
    private GameObject m_childObj;




    [SerializeField]
    private GameObject m_control;

    [SerializeField]
    private GameObject m_tweenObj;

    [SerializeField]
    private UIPlayTween m_playTween;

    [SerializeField]
    private Transform m_direction;

    /// <summary>
    /// Expandable menu controller; every use checks it for null, so with none assigned the child
    /// menu is never opened or closed from here.
    /// </summary>
    [SerializeField]
    AdjustActivity m_adj;
    [SerializeField]
    GameObject TimeOut;

    private int timeout = 3;
    /// <summary>
    /// True while the m_back panel is expanded; flipped at the end of each OpenBtnCallBack call.
    /// </summary>
    bool m_is = false;
    /// <summary>
    /// First sender passed to OpenBtnCallBack, kept so RightOpenHandler can collapse the panel
    /// without a click.
    /// </summary>
    GameObject mSender;
    TweenScale ts;
    TweenAlpha ta;
    #endregion

    #region 初始化函数
    void Awake()
	{       
        // Each subscription here has a matching RemoveEvent in OnDestroy with the same generic
        // arguments, so a change to one must be mirrored in the other.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.SignIn_Reminder, SignInReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityRewardReminder, RewardActivityReminder);
        // The reward-activity and limit-time-activity reminders listen to the same event, so one
        // broadcast refreshes both buttons.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityRewardReminder, LimitTimeActivityReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityDailyReminder, DailyActivityReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.PurgatoryReminder, PurgatoryReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.Ref_DailyRemind, DailyGoalsReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.Ref_WorldListState, WorldBossReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.TopRightOpen, RightOpenHandler);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool,bool>(UIEventEnum.ArenaTopRightTimeOut, ArenaTopRightTimeOut);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.FirstPayStateChange, FirstPayChange);
        //增加微信领奖
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.WeChat_BtnState, WeChatBtnState);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.HighAwards_Reminder, HighAwardReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.HighAwards_State, HighAwardState);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Boss_RefRem, SetStrongEff);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.ArenaReminder, ArenaReminder);
        // Open and close events share one handler because RewardActivityOnOff recounts both tabs
        // instead of using the id it receives.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityRewardOpen, RewardActivityOnOff);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ActivityRewardClose, RewardActivityOnOff);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SandStatePush, SandStatePush);
        // The first child of m_control collapses the child menu through PlayTween; OnDestroy
        // removes this listener again.
        UIEventListener.Get(m_control.transform.GetChild(0).gameObject).onClick += PlayTween;
      
    }   

    void OnDestroy()
    {      
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.SignIn_Reminder, SignInReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityRewardReminder, RewardActivityReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityRewardReminder, LimitTimeActivityReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityDailyReminder, DailyActivityReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.PurgatoryReminder, PurgatoryReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.Ref_DailyRemind, DailyGoalsReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.Ref_WorldListState, WorldBossReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.TopRightOpen, RightOpenHandler);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool,bool>(UIEventEnum.ArenaTopRightTimeOut, ArenaTopRightTimeOut);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.FirstPayStateChange, FirstPayChange);
        //移除微信领奖
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.WeChat_BtnState, WeChatBtnState);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.HighAwards_Reminder, HighAwardReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.HighAwards_State, HighAwardState);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Boss_RefRem, SetStrongEff);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.ArenaReminder, ArenaReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityRewardOpen, RewardActivityOnOff);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ActivityRewardClose, RewardActivityOnOff);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SandStatePush, SandStatePush);

        UIEventListener.Get(m_control.transform.GetChild(0).gameObject).onClick -= PlayTween;
       
    }

	/// <summary>
	/// 检测面板特殊按钮是否显示,如果显示就显示出来
	/// </summary>
	void Start() {
		// 面板加入
		SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.TopRight);
        // Each handler is invoked once with the current manager state so the buttons are right
        // from the first frame instead of waiting for the next event; the 0 ids are ignored by the
        // handlers that receive them.
        SignInReminder(SingleInstance.SingleInstance<SIDM>.instance.reminder);
		RewardActivityReminder(0);
		LimitTimeActivityReminder(0);
		RewardActivityOnOff(0);
		DailyActivityReminder(0);
		// The purgatory dot is wanted when either solo or team attempts remain, e.g. surplus 0 and
		// teamSurplus 2 gives true.
		PurgatoryReminder(SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.surplus > 0 || SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.teamSurplus > 0);
		DailyGoalsReminder();
		WorldBossReminder(SingleInstance.SingleInstance<WorldBossManager>.instance.HavBossAlive());
        FirstPayChange();
		WeChatBtnState();
        HighAwardReminder();
        HighAwardState();
        SetStrongEff();
        ArenaReminder();
        // The dungeon dot shows when either dungeon function is unlocked; CopyMap hides it again
        // once the dungeon panel is opened.
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.CopyMap_Fun) || SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.CopyMap2_Fun) )
        {
            m_transcriptReminder.SetActive(true);
        }
        else
        {
            m_transcriptReminder.SetActive(false);
        }
       // Raised as an event, so SandStatePush here runs through its subscription along with any
       // other listener of that event.
       SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SandStatePush);
    }

    void Update()
    {
       
    }
    /// <summary>
    /// 展开或隐藏按钮
    /// </summary>
    public void OpenBtnCallBack(GameObject sender)
    {
        // Only the first sender is cached, so later calls from another button still leave
        // RightOpenHandler targeting the original one.
        if(mSender==null)
        {
            mSender=sender;
        }
        // Opening slides m_back to y 503 over 0.5 s and turns the sender 180 degrees about Y to
        // mirror its arrow; closing slides it back to y -3 and resets the rotation.
        if (!m_is)
        {
            //开
            UICommon.UICommonMethod.TweenPositionBegin(m_back,0.5f,new Vector3(-20,503,0),UITweener.Style.Once);
            sender.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        else
        {
            //关
            UICommon.UICommonMethod.TweenPositionBegin(m_back, 0.5f,new Vector3(-20,-3,0), UITweener.Style.Once);
            sender.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
       
        }
        m_is = !m_is;
    }

    /// <summary>
    /// Waits the same 0.5 s the position tween lasts, then sets m_back active or inactive.
    /// </summary>
    System.Collections.IEnumerator Active(bool b)
    {
        yield return new WaitForSeconds(0.5f);
        m_back.SetActive(b);
    }
    #endregion
    


	/// <summary>
	/// 搜索系统充值入口
	/// </summary>
	public void SCOnClick()
	{
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // Opens the first-pay panel; the visibility of its entry button is handled by
        // FirstPayChange.
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIFirstPay>(PanelShowStyle.Nomal);
	}
    /// <summary>
    /// 7天豪礼按钮
    /// </summary>
    public void OnePayOnClick()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIOnePay>(PanelShowStyle.Nomal);
    }

    private void FirstPayChange()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");

        // 如果id大于1说明已经是对应的VIP级别了
        FirstPayData FirstpayPrizeData = SingleInstance.SingleInstance<VIPHelper>.instance.FirstpayPrizeData;
        // The icon choice needs only non-null data with id above 1; the button and dot below
        // additionally need a definition, so with id 2 but no def the icon changes while the
        // button stays hidden.
        if ((FirstpayPrizeData != null) && (SingleInstance.SingleInstance<VIPHelper>.instance.FirstpayPrizeData.id > 1))
        {
            m_firstPayIcon.spriteName = "icon_cichong";
        }
        else
        {
            m_firstPayIcon.spriteName = "icon_shouchongt";
        }

        // Button and reminder use the identical condition: data and its definition present and the
        // prize not in the Yet state, so they appear and disappear together.
        m_firstPayBtnGameObject.SetActive((FirstpayPrizeData != null) && (FirstpayPrizeData.def != null) && (FirstpayPrizeData.prizeState != FistPayPrizeState_Type.Yet));

        m_firstPayReminder.SetActive((FirstpayPrizeData != null) && (FirstpayPrizeData.def != null) && (FirstpayPrizeData.prizeState!= FistPayPrizeState_Type.Yet));

        m_grid.repositionNow = true;
    }

    public void JLBtnCallBack()
    {
        // Clears UI state before handing off to ActivityManager, the same order the limit-time
        // button uses.
        SingleInstance.SingleInstance<UIManager>.instance.ClearState();
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        
        SingleInstance.SingleInstance<ActivityManager>.instance.OpenRewardActivity();
    }

    public void LimitTimeActivityCallBack()
    {
        SingleInstance.SingleInstance<UIManager>.instance.ClearState();
        AudioPlayHelper.PlaySFX("SFX_OpenUI");

        SingleInstance.SingleInstance<ActivityManager>.instance.OpenLimitTimeActivity();
    }

    public void RewardHallOnClick()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // The flag is raised on MallManager before the shop-items request goes out; no panel is
        // opened here.
        SingleInstance.SingleInstance<MallManager>.instance.b_openMall = true;

        ProtoNetWorkMessage.c2gs_get_shop_items message = new ProtoNetWorkMessage.c2gs_get_shop_items();
        SingleInstance.SingleInstance<MapServer>.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_shop_items);
    }

    public void CZBtnCallBack()
    {
        SingleInstance.SingleInstance<UIManager>.instance.ClearState();
        SingleInstance.SingleInstance<Helpers>.instance.OpenRecharge("");
    }
		
	/// <summary>
	/// 微信公众号
	/// </summary>
	public void FWeChatBtnCallBack()
	{
        AudioPlayHelper.PlaySFX("SFX_OpenUI");

        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIFollowWeChat>(PanelShowStyle.Nomal);
        // Opening the panel clears the WeChat dot locally; WeChatBtnState can show it again when
        // its event fires.
        m_weChatReminder.SetActive(false);
	}


	private void WeChatBtnState()
	{
		FWeChatData state = SingleInstance.SingleInstance<FollowManager>.instance.WeChatData;
		// The two checks exclude different states: Cant hides the button while Yet hides the dot,
		// and missing data hides both.
		m_weChatBtn.SetActive(state != null && state.WeChatState != FollowWeChatState_Type.Cant);
		m_weChatReminder.SetActive(state != null && state.WeChatState != FollowWeChatState_Type.Yet);
	}

    /// <summary>
    /// 世界BOSS按钮响应
    /// </summary>
    public void WorldBossBtnCallBack()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIWorldBoss>(PanelShowStyle.Nomal);
        ChildObjClose();
    }

    public void HighAwardsBtnCallBack()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIHighAwards>(PanelShowStyle.Nomal);
    }

    void HighAwardReminder()
    {
        // Nothing changes while the state list is not loaded; the dot keeps its previous
        // visibility.
        if (SingleInstance.SingleInstance<HighAwardsManager>.instance.stateList == null)
            return;

        // m_day is 1-based here, so day 1 reads index 0 and day 7 reads index 6.
        HighAwardState_Type todayState = SingleInstance.SingleInstance<HighAwardsManager>.instance.stateList[SingleInstance.SingleInstance<HighAwardsManager>.instance.m_day - 1];
        // This read needs stateList to hold at least seven entries, or it throws. The value it
        // reads is not used afterwards.
        HighAwardState_Type seven = SingleInstance.SingleInstance<HighAwardsManager>.instance.stateList[6];

        // The dot shows for today's entry in any state other than Yet.
        m_highAwardReminder.SetActive(todayState != HighAwardState_Type.Yet);
    }

    void HighAwardState()
    {
        // The button hides with no definition or after day 7; otherwise it follows the seventh
        // day's entry, staying visible until that entry reaches Yet.
        if(SingleInstance.SingleInstance<HighAwardsManager>.instance.a_def == null)
        {
            m_highAwardBtn.SetActive(false);
        }
        else if(SingleInstance.SingleInstance<HighAwardsManager>.instance.m_day > 7)
        {
            m_highAwardBtn.SetActive(false);
        }
        else
        {
            m_highAwardBtn.SetActive(SingleInstance.SingleInstance<HighAwardsManager>.instance.stateList[6] != HighAwardState_Type.Yet);
        }
       
        m_grid.repositionNow = true;
    }
    #region 商城金币抽奖积分折扣优惠按钮

    /// <summary>
    /// 商城优惠按钮
    /// </summary>
    public void DiscountBtnCallBack()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");

        ProtoNetWorkMessage.c2gs_discount_shop_op sendPack = new ProtoNetWorkMessage.c2gs_discount_shop_op();
        // The op type is fixed at 1 for this button, and nothing is opened locally.
        sendPack.type = 1;

        SingleInstance.SingleInstance<MapServer>.instance.Send(sendPack, ProtoNetWorkMessage.GameCode.cmd_c2gs_discount_shop_op);
    }
    /// <summary>
    /// 抽奖按钮
    /// </summary>
    public void ScoreBtnCallBack()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIIntegralturntable>(PanelShowStyle.UpToSlide);
    }
    #endregion

    public void ButtonOnClick()
    {
        // Only posts a localized message through the NewMessage event; no panel is opened.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950182));
    }

    #region 每日
    public void DailyOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.ClearState();
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIDaily>(PanelShowStyle.Nomal);
        ChildObjClose();
    }

    void ChildObjClose()
    {
        // Null-safe wrapper called after most panel openings so the expanded child menu collapses
        // behind the new panel.
        if (m_adj != null)
        {
            m_adj.Close(m_childObj);
        }

    }
    #endregion

    #region 成就
    public void ChangeStrongOnClick()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // The static indices are assigned before OpenUI so they are already in place when UIStrong
        // is opened.
        UIStrong.m_rowIndex = 1;
        UIStrong.m_startIndex = 2;
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIStrong>(PanelShowStyle.Nomal);
    }
    #endregion
    /// <summary>
    /// 设置强化 世界B 特效
    /// </summary>
    void SetStrongEff()
    {
        // The effect follows the same HavBossAlive check as the world boss button.
        bool remider = SingleInstance.SingleInstance<WorldBossManager>.instance.HavBossAlive();
        m_strEff.SetActive(remider);
    }

    #region 活动
    /// <summary>
    /// 活跃按钮
    /// </summary>
    public void HdBtnCallBack()
    {
        if(m_adj!=null)
        {
            // Turns the direction arrow 180 degrees about Z and opens m_childObj, handing
            // PlayTween to the controller; PlayTween resets the arrow to identity.
            m_direction.localRotation = Quaternion.Euler(0f, 0f, 180f);
            m_adj.Open(m_childObj,PlayTween);           
        }
    }

    public void GuildBossCallBack()
    {
        // Raises BottomBtns with true and a callback; the guild panel is opened and given its
        // command only when a listener invokes that callback.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, true, () =>
        {
            UIGuild g = SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal);
            g.SetCommand("3");
        });
    }

    public void OpenShabakeCallBack()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // When the guild function is locked the click only plays the sound, with no hint shown.
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Guild_Fun))
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISandcastleControll>(PanelShowStyle.Nomal);
        }
    }

    IEnumerator TweenAlpha(UISprite[] sprite)
    {
        // Buttons under m_tweenObj, inactive ones included, are disabled for the fade so no click
        // can start another change mid-animation.
        var button = m_tweenObj.GetComponentsInChildren<UIButton>(true);
        for (int i = 0; i < button.Length; i++)
        {
            button[i].enabled = false;
        }
        // With m_toggle false the alpha starts at 1 and falls by 0.125 per frame, reaching 0 after
        // the 8 steps; with it true the fade runs from 0 up to 1.
        float value = !m_toggle ? 1f : 0f;
        float delta = !m_toggle ? -0.125f : 0.125f;
        for (int i = 0; i < 8; i++)
        {
            value += delta;
            for (int j = 0; j < sprite.Length; j++)
            {
                sprite[j].alpha = value;
            }
            yield return 0;
        }
        // Snaps to the exact end value after the stepped fade; a fade to 0 also hides the menu
        // objects, resets the arrow and closes the child menu.
        value = !m_toggle ? 0f : 1f;
        for (int i = 0; i < sprite.Length; i++)
        {
            sprite[i].alpha = value;
        }
        if (value == 0f)
        {
            m_childObj.SetActive(false);
            m_tweenObj.SetActive(false);
            m_direction.localRotation = Quaternion.identity;
            if (m_adj != null)
            {
                m_adj.Close(m_childObj);
            }
        }
        for (int i = 0; i < button.Length; i++)
        {
            button[i].enabled = true;
        }
    }

    public void PlayTween(UnityEngine.GameObject sender)
    {
        // Ignored while a guide is running, so the menu is not collapsed under it.
        if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.IsGuideIng)
            return;
        if (m_adj != null)
        {
            m_direction.localRotation = Quaternion.identity;
            m_adj.Close(m_childObj);
        }


    }
    
    /// <summary>
	/// 限时目录
	/// </summary>
	public void LimitTimeOnClick()
	{
        SingleInstance.SingleInstance<UIManager>.instance.ClearState();
		AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SeleteOpenActivity();
		ChildObjClose();
	}

    void SeleteOpenActivity()
    {
        // Jumps to the first daily activity in Open state in list order; if none is open, or the
        // list is empty, the general daily activity panel is opened over UIMain instead.
        List<ActivityDataBase> dataTab = SingleInstance.SingleInstance<ActivityManager>.instance.GetTabActivity(ActivityTab_Type.DailyActivity);

        foreach (ActivityDataBase dataBase in dataTab)
        {
            if (dataBase.state == ActivityState_Type.Open)
            {
                SingleInstance.SingleInstance<ActivityManager>.instance.SkipToDailyActivity(dataBase);

                return;
            }
        }

        SingleInstance.SingleInstance<UIManager>.instance.Open<UIDailyActivity, UIMain>(false, false, PanelShowStyle.Nomal);
    }
	#endregion

	#region 副本目录


	/// <summary>
    /// 副本目录
	/// </summary>
	public void CopyMap()
	{
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.CopyMap_Fun) || SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.CopyMap2_Fun))
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICopy>(PanelShowStyle.Nomal);
            m_transcriptReminder.SetActive(false);
            ChildObjClose();
        }
        else
        {
            // Locked case: camp 2 shows the unlock task for CopyMap_Fun, camp 1 the one for
            // CopyMap2_Fun, and any other camp a plain hint from a text id.
            if (SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_camp == 2)
            {
                SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.CopyMap_Fun);
            }
            else if (SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_camp == 1)
            {
                SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.CopyMap2_Fun);
            }else
            {
                UIHelper.ShowHintOnlyOK(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(900387));
            }
        }
	}
    #endregion
    #region 决斗场
    public void Fight()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // Unlocked opens the arena and collapses the menu; locked shows the task that unlocks it.
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Fight_Fun))
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIArena>(PanelShowStyle.Nomal);
            ChildObjClose();
        }
        else
        {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Fight_Fun);
        }
    }
    #endregion

    #region 无尽炼狱
    public void FightTower()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // ClearState runs only on the unlocked path, before the purgatory panel opens over UIMain.
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Tower_Fun))
        {
            SingleInstance.SingleInstance<UIManager>.instance.ClearState();
            SingleInstance.SingleInstance<UIManager>.instance.Open<UIEndlessPurgatory, UIMain>(false, false, PanelShowStyle.Nomal);
            ChildObjClose();
        }
        else
        {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Tower_Fun);
        }
    }
    #endregion

    #region 签到目录
    /// <summary>
    /// 签到目录
    /// </summary>
    public void SignInOnClick()
	{
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISignIn>(PanelShowStyle.Nomal);
        ChildObjClose();
	}

	private void SignInReminder(bool reminder)
	{
		// SetActive is skipped when the dot already matches and a missing dot is tolerated; the
		// aggregate dot is refreshed either way.
		if (m_signInReminder != null && m_signInReminder.activeSelf != reminder)
		{
			m_signInReminder.SetActive(reminder);
		}
		ActivityReminder(reminder);
	}

	private void RewardActivityReminder(int activityId)
	{
		bool reminder = false;
		// Stops at the first reward-tab activity with its reminder set; the activityId argument is
		// not consulted, so any id rescans all activities.
		foreach (ActivityDataBase data in SingleInstance.SingleInstance<ActivityManager>.instance.data.Values)
		{
			if (data.tabType == ActivityTab_Type.RewardActivity && data.reminder)
			{
				reminder = data.reminder;
				break;
			}
		}

		if (m_rewardActivityReminder != null && m_rewardActivityReminder.activeSelf != reminder)
		{
			m_rewardActivityReminder.SetActive(reminder);
		}
	}

	/// <summary>
	/// Same scan as RewardActivityReminder but for the limit-time tab; neither of the two feeds the
	/// aggregate activity dot.
	/// </summary>
	private void LimitTimeActivityReminder(int activityId)
	{
		bool reminder = false;
		foreach (ActivityDataBase data in SingleInstance.SingleInstance<ActivityManager>.instance.data.Values)
		{
			if (data.tabType == ActivityTab_Type.LimitTimeActivity && data.reminder)
			{
				reminder = data.reminder;
				break;
			}
		}

		if (m_limitTimeActivityReminder != null && m_limitTimeActivityReminder.activeSelf != reminder)
		{
			m_limitTimeActivityReminder.SetActive(reminder);
		}
	}


	private void DailyActivityReminder(int activityId)
	{
		bool reminder = false;
		foreach (ActivityDataBase data in SingleInstance.SingleInstance<ActivityManager>.instance.data.Values)
		{
			if (data.tabType == ActivityTab_Type.DailyActivity && data.reminder)
			{
				reminder = data.reminder;
				break;
			}
		}

		if (m_dailyActivityReminder != null && m_dailyActivityReminder.activeSelf != reminder)
		{
			m_dailyActivityReminder.SetActive(reminder);
		}

		// A true here lights the aggregate dot directly; false makes ActivityReminder recheck
		// every source.
		ActivityReminder(reminder);
	}

	private void PurgatoryReminder(bool reminder)
	{
        // A locked tower forces false whatever the caller passed.
        reminder = SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Tower_Fun) ? reminder : false;
		if (m_endlessPurgatory != null && m_endlessPurgatory.activeSelf != reminder)
		{
			m_endlessPurgatory.SetActive(reminder);
		}
		ActivityReminder(reminder);
	}

    private void WorldBossReminder(bool remider)
    {
        // The argument is replaced by a fresh HavBossAlive query, so the event's value does not
        // affect the result.
        remider = SingleInstance.SingleInstance<WorldBossManager>.instance.HavBossAlive();
        m_worldBoss.SetActive(remider);
        ActivityReminder(remider);
    }

	/// <summary>
	/// Lights the shared activity dot if the caller's flag is true, else tries each source in turn
	/// and stops at the first true: sign-in, any daily-tab activity reminder, unlocked tower with
	/// attempts left, arena Degree above 0, a live world boss, then a liveness reward reached but
	/// unclaimed. For example, with the earlier checks false and Degree 2, the chain ends true at
	/// the arena step.
	/// </summary>
	private void ActivityReminder(bool reminder = false)
	{	
		if (!reminder)
		{
			reminder = SingleInstance.SingleInstance<SIDM>.instance.reminder;
			if (!reminder)
			{
				foreach (ActivityDataBase data in SingleInstance.SingleInstance<ActivityManager>.instance.data.Values)
				{
					if (data.tabType == ActivityTab_Type.DailyActivity && data.reminder)
					{
						reminder = data.reminder;
						break;
					}
				}
				if (!reminder)
				{
                    reminder = SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Tower_Fun) && (SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.surplus > 0 || SingleInstance.SingleInstance<EndlessPurgatoryManager>.instance.teamSurplus > 0);
					if (!reminder)
					{
                        reminder = SingleInstance.SingleInstance<UArenaData>.instance.Degree > 0 ? true : false;
						if (!reminder)
						{
                            reminder = SingleInstance.SingleInstance<WorldBossManager>.instance.HavBossAlive();
                            if (!reminder)
                            {
                                foreach (LivenessInfoData data in SingleInstance.SingleInstance<DailyManager>.instance.m_livenessList.Values)
                                {
                                    // Bit m_id of m_livenessAward marks a claimed reward: with
                                    // award 5 (binary 101) id 1 reads 0, so reward 1 is unclaimed
                                    // and counts if its required liveness, say 40, is at most
                                    // m_livenessNow, say 60.
                                    if (((SingleInstance.SingleInstance<DailyManager>.instance.m_livenessAward >> data.m_def.m_id) & 0x1) != 1)
                                    {
                                        if (data.m_def.m_liveness <= SingleInstance.SingleInstance<DailyManager>.instance.m_livenessNow)
                                        {
                                            reminder = true;
                                            break;
                                        }
                                    }

                                }
                            } //if (!reminder)
						} //if (!reminder)
					} //if (!reminder)
				} //if (!reminder)
			} //if (!reminder)
		} //if (!reminder)

		// Toggled only on change, as in the other reminder handlers.
		if (m_activityReminder != null && m_activityReminder.activeSelf != reminder)
		{
			m_activityReminder.SetActive(reminder);
		}
	}

	private void DailyGoalsReminder( bool reminder = false )
    {
		// A true argument is kept because the loop can only set true; Start calls this with the
		// default false.
		foreach (LivenessInfoData data in SingleInstance.SingleInstance<DailyManager>.instance.m_livenessList.Values)
		{
			if (((SingleInstance.SingleInstance<DailyManager>.instance.m_livenessAward >> data.m_def.m_id) & 0x1) != 1)
			{
				if (data.m_def.m_liveness <= SingleInstance.SingleInstance<DailyManager>.instance.m_livenessNow)
				{
					reminder = true;
					break;
				}
			}
		}
		

		if (m_dailygoalsReminder != null && m_dailygoalsReminder.activeSelf != reminder)
		{
			m_dailygoalsReminder.SetActive(reminder);
		}
		// The aggregate dot is refreshed with the goals result, so false here falls back to
		// ActivityReminder's full recheck.
		ActivityReminder(reminder);

	}
    #endregion

    #region 跨服
    public void BossOnClick()
    {
    }

    #endregion


    #region 梦境通道

    public void DreamlandOnClick()
    {
        // Locked shows the unlock task instead of the panel, and the menu stays open.
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.DreamLand_Fun))
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIDreamland>(PanelShowStyle.Nomal);
            ChildObjClose();
        }
        else
        {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.DreamLand_Fun);
        }
    }
    #endregion

    #region 特权副本
    public void PrerogativeCopyOnClick()
    {   
        // No unlock check is made before this panel opens.
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIPrerogativeCopy>(PanelShowStyle.Nomal);
        ChildObjClose();
    }

    #endregion
    /// <summary>
    /// 主界面右上角按钮全弹出
    /// </summary>
    void RightOpenHandler()
    {
        // Collapse only: runs when the panel is expanded and a sender was cached, and
        // OpenBtnCallBack then flips m_is back to false.
        if (m_is&&mSender!=null)
        {
            OpenBtnCallBack(mSender);
        }
    }

    void ArenaReminder()
    {
        // Needs both a positive arena Degree and the fight function unlocked.
        m_arenaReminder.SetActive(((SingleInstance.SingleInstance<UArenaData>.instance.Degree > 0) && SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Fight_Fun)));
    }



    /// <summary>
    /// 决斗场右上角按钮显示隐藏
    /// </summary>
    /// <param name="b"></param>
    void ArenaTopRightTimeOut(bool b, bool IsFight)
    {
        // One flag shows or hides the three groups and is also stored as isEnterBoss on
        // GameGlobalData.
        Obj.SetActive(b);
        Buttons.SetActive(b);
        UnlockTipObj.SetActive(b);
        SingleInstance.SingleInstance<GameGlobalData>.instance.isEnterBoss = b;
        // The countdown runs only when the buttons are hidden for a fight; showing them or a
        // non-fight hide skips it.
        if (IsFight && !b)
        {
            TimeOutTest(b);
        }
    }

    //显示特效倒计时
    void TimeOutTest(bool b)
    {
        if (!b)
        {
            TimeOut.gameObject.SetActive(true);

            // The countdown effect is played, given a ParticleRenderQueue if it lacks one, and
            // parented to TimeOut at its origin so it appears inside that object.
            doudou = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("ui_zhandoudaojishi", 1.0f);
            ParticleRenderQueue renderQueue = doudou.gameObject.GetComponent<ParticleRenderQueue>();
            if (renderQueue == null)
            {
                renderQueue = doudou.gameObject.AddComponent<ParticleRenderQueue>();
            }
            doudou.transform.parent = TimeOut.transform;
            doudou.transform.localPosition = Vector3.zero;


            if (!this.active)
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseAllUI();
            }
            // The coroutine starts before AutoRemoveActive and reads doudou until it has played.
            StartCoroutine(WaitForParticleBeginFight());

            doudou.AutoRemoveActive();

        }
    }

    /// <summary>
    /// Countdown effect now playing; WaitForParticleBeginFight sets it back to null once done.
    /// </summary>
    ParticleSystemBase doudou;

    System.Collections.IEnumerator WaitForParticleBeginFight()
    {
        while (true)
        {
            yield return null;
            // Polls once per frame until the effect exists with at least one child; then the sound
            // plays and the wait lasts the effect's computed length.
            if (doudou != null && doudou.transform.childCount != 0)
            {
                AudioPlayHelper.PlaySFX(4015);

                yield return new WaitForSeconds(SingleInstance.SingleInstance<Helpers>.instance.ParticleSystemLength(doudou.transform));
                TimeOut.gameObject.SetActive(false);
                // IsBeginFight is set only on the FightLand map type; TimeOut is hidden
                // regardless.
                if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.FightLand)
                {
                    SingleInstance.SingleInstance<Helpers>.instance.IsBeginFight = true;
                }
                doudou = null;
                yield break;
            }
        }
    }

    private void RewardActivityOnOff(int activityID)
    {
        List<ActivityDataBase> dataTab = SingleInstance.SingleInstance<ActivityManager>.instance.GetTabActivity(ActivityTab_Type.RewardActivity);

        // Each reminder's parent is its button, shown only when its tab has at least one activity;
        // the id argument is not used.
        m_rewardActivityReminder.transform.parent.gameObject.SetActive(dataTab.Count > 0);

        dataTab = SingleInstance.SingleInstance<ActivityManager>.instance.GetTabActivity(ActivityTab_Type.LimitTimeActivity);

        m_limitTimeActivityReminder.transform.parent.gameObject.SetActive(dataTab.Count > 0);

        m_grid.repositionNow = true;
    }


    void SandStatePush()
    {
        // Helpers.SandState is kept equal to the sand button's visibility, both following the
        // guild unlock.
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Guild_Fun))
        {
            SingleInstance.SingleInstance<Helpers>.instance.SandState = true;
            m_sandBtn.SetActive(true);
        }
        else
        {
            SingleInstance.SingleInstance<Helpers>.instance.SandState = false;
            m_sandBtn.SetActive(false);
        }
    }
}
