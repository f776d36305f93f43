/*
 * Pages through VIP levels as a horizontally scrolling strip with one 1160-unit-wide page per
 * level, and for the shown level displays the one-time VIP reward and the daily reward with their
 * claim buttons. Page changes come from the arrow buttons or a PageMove broadcast; each sets
 * m_curPage and calls RefreshVipAward and RefreshDailyAward, which set claim state on the VIP data
 * and toggle the button, claimed and locked markers. Claim buttons send c2gs_get_vip_award with
 * type 1 for the VIP reward and type 2 for the daily one. Start must run before paging, since it
 * fills m_datas and finds the SpringPanel.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;
using SingleInstance;
public class PrivilegePanel : MonoBehaviour
{
    VipPrepaidPanel m_curOpenPanel;

    [SerializeField]
    private UIButton m_nextPage;
    [SerializeField]
    private UIButton m_lastPage;
    [SerializeField]
    private GameObject m_target;

    [SerializeField]
    private UILabel m_vipAwardLab;
    [SerializeField]
    private UILabel m_prititle;

    [SerializeField]
    private GameObject m_reviceBtn;
    [SerializeField]
    private GameObject m_dailyReviceBtn;

    [SerializeField]
    private GameObject m_IsGet;
    [SerializeField]
    private GameObject m_dailyIsGet;

    [SerializeField]
    private GameObject m_CantGet;
    [SerializeField]
    private GameObject m_dailyCantGet;

    [SerializeField]
    private VIPRewardItem[] m_rewardList;
    [SerializeField]
    private UILabel m_rewardCost;

    [SerializeField]
    private VIPRewardItem[] m_dailyList;

    [SerializeField]
    private GameObject priReward;

    [SerializeField]
    private GameObject dailyReward;

    [SerializeField]
    private GameObject pageOne;

    #region private param
    /// <summary>
    /// Page count and array size come from the VipDef table when the component is created; m_datas
    /// is replaced in Start.
    /// </summary>
    int m_pageNum = SingleInstance<VipDefManager>.instance.data.Count;
    int m_curPage = 1, m_curVipLevel;
    float m_pageWidth = 1160f;
    public bool started;
    string str = SingleInstance<LanguageManager>.instance.GetValueById(100005);

    /// <summary>
    /// One less than the level count; Start adds ids 0 through m_vipLvNum - 1 to m_vipList, so 11
    /// levels give 0 to 9.
    /// </summary>
    int m_vipLvNum = SingleInstance<VipDefManager>.instance.data.Count - 1;

    List<int> m_vipList = new List<int>();

    VIP[] m_datas = new VIP[SingleInstance<VipDefManager>.instance.data.Count];


    SpringPanel m_sp;

	VipAwardState_Type vstate = VipAwardState_Type.CanGet;
    #endregion

    void Awake()
    {
        // Registered in Awake, which precedes every Start, so broadcasts sent from Start are
        // caught; the reward broadcasts reuse the refresh methods with the level as argument.
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<int>(VIPBroadcast.PageMove, PageMov);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<int>(VIPBroadcast.GetDailyReward, RefreshDailyAward);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.AddEvent<int>(VIPBroadcast.GetVipReward, RefreshVipAward);
    }

    void OnDestroy()
    {
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<int>(VIPBroadcast.PageMove, PageMov);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<int>(VIPBroadcast.GetDailyReward, RefreshDailyAward);
        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.RemoveEvent<int>(VIPBroadcast.GetVipReward, RefreshVipAward);
    }

    // Use this for initialization
    void Start()
    {
		m_curVipLevel = MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_vipLevel;
        for (int i = 0; i < m_vipLvNum; i++)
        {
            m_vipList.Add(i);
        }

        // m_datas now refers to the array VIPHelper.Datas returns, replacing the one built at
        // creation.
        m_datas = SingleInstance<VIPHelper>.instance.Datas;

        m_curOpenPanel = transform.parent.GetComponent<VipPrepaidPanel>();
        m_sp = m_target.GetComponent<SpringPanel>();
        // A SpringPanel is added when the target lacks one, because the arrow buttons read and
        // move m_sp.target.
        if (m_sp == null)
        {
            m_sp = m_target.AddComponent<SpringPanel>();
        }

        UIEventListener.Get(m_lastPage.gameObject).onClick = LastPage;
		UIEventListener.Get(m_nextPage.gameObject).onClick = NextPage;

        UIEventListener.Get(m_reviceBtn).onClick = Revice;
        UIEventListener.Get(m_dailyReviceBtn).onClick = ReviceDaily;

        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent<List<int>>(VIPBroadcast.Refresh_VipList, m_vipList);
        // The first jump to the player's level is deferred to the next FixedUpdate through this
        // flag.
        started = true;


    }

    void FixedUpdate()
    {
        if (started)
        {
            // Broadcasts the player's VIP level once; PageMov receives it, scrolls to that page
            // and refreshes both rewards.
            SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent<int>(VIPBroadcast.PageMove, SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel);
            started = false;
        }
    }

    void Revice(GameObject go)
    {
        UICommonHint s = SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
        string str = Helpers.Language(902361);

        // The dialog shows the price BuyMoney(m_curPage) and the page's level; only the OK
        // callback claims.
        s.SetHint(HintType.TwoButton, string.Format(str, SingleInstance<VIPHelper>.instance.BuyMoney(m_curPage), m_curPage), UIHelper.GetCancalWord(), () =>
        {
            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
        }, UIHelper.GetOkWord(), () =>
        {
            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
            // Gold is rechecked at confirm time. Too little opens the no-gold prompt, a full bag
            // sends nothing, and otherwise the VIP reward of the shown page is requested as type
            // 1.
            if (SingleInstance<GameGlobalData>.instance.playerData.m_gold < SingleInstance<VIPHelper>.instance.BuyMoney(m_curPage))
            {
                UIHelper.ShowNoGold();
            }
            else if (Helpers.BagIsFull(1) == false)
            {
                c2gs_get_vip_award item = new c2gs_get_vip_award();
                item.type = 1;
                item.vip_level = m_curPage;
                SingleInstance<MapServer>.instance.Send(item, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_vip_award);
            }
        });
    }

    void ReviceDaily(GameObject go)
    {
		// Pages below the player's level only show message 10104; the daily claim names the
		// player's own level, not the shown page.
		if(m_curPage < SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel)
		{
			SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage,SingleInstance<LanguageManager>.instance.GetValueById(10104));
			return;
		}
        if (Helpers.BagIsFull(1) == false)
        {
            c2gs_get_vip_award item = new c2gs_get_vip_award();
            item.type = 2;
            item.vip_level = SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel;
            SingleInstance<MapServer>.instance.Send(item, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_vip_award);
        }
    }

    public void PrepaidBtnCallBack()
    {
        SingleInstance<Helpers>.instance.OpenRecharge(string.Empty);
    }

    void PageMov(int level)
    {
        m_curVipLevel = level;
		// Level 3 puts the strip at x = -3480, showing the fourth page, since page 0 sits at x =
		// 0.
		Vector3 vec = new Vector3(-m_curVipLevel * m_pageWidth, 0f, 0f);
		SpringPanel.Begin(m_target.gameObject, vec, 8);
        RefreshVipAward(m_curVipLevel);
        RefreshDailyAward(m_curVipLevel);
    }

    public void RefreshVipAward(int curPage)
    {
        if (m_datas[curPage] != null)
        {
            // Pages above m_curVipLevel are locked. Pages at or below it become claimable unless
            // already marked IsGet, so a claimed reward stays claimed.
            if (m_curVipLevel < curPage)
            {
                m_datas[curPage].SetState(VipAwardState_Type.CantGet);
            }
            else
            {
                if (m_datas[curPage].state != VipAwardState_Type.IsGet)
                {
                    m_datas[curPage].SetState(VipAwardState_Type.CanGet);
                }
            }


            m_datas[curPage].Init(curPage, m_datas[curPage].state);
            // Slots beyond the level's reward count are reset, so a page with 2 rewards and 4
            // slots clears slots 2 and 3.
            for (int i = 0; i < m_rewardList.Length; i++)
            {
                if (i < m_datas[curPage].vipReward.Count)
                {


                    m_rewardList[i].Init(m_datas[curPage].vipReward[i]);
                }
                else
                {
                    m_rewardList[i].Reset();
                }
            }
        }
		m_reviceBtn.GetComponent<UIButton>().isEnabled = true;
        m_curPage = curPage;
        // Level 0 has no VIP reward section.
        if (curPage == 0)
        {
            priReward.SetActive(false);
        }
        else
        {
            priReward.SetActive(true);
        }

        if (m_datas[curPage] != null)
        {
            if (m_datas[curPage].m_state == VipAwardState_Type.CantGet)
            {
                m_reviceBtn.SetActive(false);
                m_IsGet.SetActive(false); 
                m_CantGet.SetActive(true);
            }
            else if (m_datas[curPage].m_state == VipAwardState_Type.IsGet)
            {
                m_reviceBtn.SetActive(false);
                m_IsGet.SetActive(true);
                m_CantGet.SetActive(false);
            }
            else
            {
                m_reviceBtn.SetActive(true);
                m_IsGet.SetActive(false);
                m_CantGet.SetActive(false);
            }
        }

        m_vipAwardLab.text = string.Format(str, curPage);

        // The cost turns red with an NGUI color tag when gold is below the price, and green
        // otherwise.
        if (SingleInstance<GameGlobalData>.instance.playerData.m_gold < SingleInstance<VIPHelper>.Instance.BuyMoney(curPage))
        {
            m_rewardCost.text = string.Format("[ff0000]{0}[-]", SingleInstance<VIPHelper>.Instance.BuyMoney(curPage));
        }
        else
        {
            m_rewardCost.text = string.Format("[09E127]{0}[-]", SingleInstance<VIPHelper>.Instance.BuyMoney(curPage));
        }

        // The privilege title reuses template 100002 with the level's PriviMoney.
        m_prititle.text = string.Format(SingleInstance<LanguageManager>.instance.GetValueById(100002), SingleInstance<VIPHelper>.instance.PriviMoney(curPage));
    }

    public void RefreshDailyAward(int curPage)
    {
        if (m_datas[curPage] != null)
        {
            if (m_curVipLevel < curPage)
            {
                m_datas[curPage].SetDailyState(VipAwardState_Type.CantGet);
            }
            else
            {
                if (m_datas[curPage].dailyState != VipAwardState_Type.IsGet)
                {
                    m_datas[curPage].SetDailyState(VipAwardState_Type.CanGet);
                }
            }
            m_datas[curPage].InitDaily(curPage, m_datas[curPage].dailyState);
            for (int i = 0; i < m_dailyList.Length; i++)
            {
                if (i < m_datas[curPage].DailyReward.Count)
                {


                    m_dailyList[i].Init(m_datas[curPage].DailyReward[i]);
                }
                else
                {
                    m_dailyList[i].Reset();
                }
            }
        }
		m_dailyReviceBtn.GetComponent<UIButton>().isEnabled = true;
        m_curPage = curPage;
        // Level 0 hides the daily section and shows the pageOne object instead.
        if (curPage == 0)
        {
            dailyReward.SetActive(false);
            pageOne.SetActive(true);
        }
        else
        {
            dailyReward.SetActive(true);
            pageOne.SetActive(false);
        }

        if (m_datas[curPage] != null)
        {
            if (m_datas[curPage].m_dailyState == VipAwardState_Type.CantGet)
            {
                m_dailyReviceBtn.SetActive(false);
                m_dailyIsGet.SetActive(false);
                m_dailyCantGet.SetActive(true);
            }
            else if (m_datas[curPage].m_dailyState == VipAwardState_Type.IsGet)
            {
                m_dailyReviceBtn.SetActive(false);
                // The claimed marker appears only on the page of the current level, so other pages
                // show no marker.
                m_dailyIsGet.SetActive(true && m_curVipLevel == curPage);
                m_dailyCantGet.SetActive(false);
            }
            else
            {

                // A claimable daily reward shows the button only on the current level's page and
                // only when VIPHelper.DailyGet is false; when DailyGet is true, the claimed marker
                // shows instead.
                m_dailyReviceBtn.SetActive(!SingleInstance<VIPHelper>.instance.DailyGet && m_curVipLevel == curPage);
                m_dailyIsGet.SetActive(SingleInstance<VIPHelper>.instance.DailyGet);
                m_dailyCantGet.SetActive(false);
            }
        }
    }

    void NextPage(GameObject go)
    {
        // The right limit is the last page minus 5 units of slack. With 10 levels it is -10435, so
        // from -9280 one more step reaches -10440 and the next tap is refused.
        if (m_sp.target.x > 5f - (m_pageNum - 1) * m_pageWidth)
        {
            m_sp.target -= new Vector3(m_pageWidth, 0f, 0f);
			SpringPanel.Begin(m_target.gameObject,m_sp.target,8);
        }
        // Page from offset: -(-2320) + 5 = 2325, and 2325 / 1160 = 2; the +5 lets an offset a few
        // units short of a boundary still count as that page.
        m_curPage = (int)(-m_sp.target.x + 5) / (int)m_pageWidth;

        DebugHelper.Log(DebugTypeEnum.XW, "curpage-------" + m_curPage);
        RefreshVipAward(m_curPage);
        RefreshDailyAward(m_curPage);
    }

    void LastPage(GameObject go)
    {
        // Moving left stops at x = 0, which is page 0.
        if (m_sp.target.x < 0f)
        {
            m_sp.target += new Vector3(m_pageWidth, 0f, 0f);
            SpringPanel.Begin(m_target.gameObject, m_sp.target, 8);
        }
        m_curPage = (int)(-m_sp.target.x + 5) / (int)m_pageWidth;
        DebugHelper.Log(DebugTypeEnum.XW, "----------curpage" + m_curPage);
        RefreshVipAward(m_curPage);
        RefreshDailyAward(m_curPage);
    }


}
