/*
 * Shows the joined guild's info page: the announcement, fund, supplies, contribution and the
 * levels of three guild buildings, plus the upgrade buttons for the guild and for those buildings.
 * RefInfo reads every value from the GuildInfo singleton and runs again whenever the
 * Guild_Ref_Info UI event fires, so any code that updates GuildInfo and raises that event repaints
 * the panel. Upgrade requests go out through MapServer as c2gs messages. Each building handler
 * first checks the player's role, the level cap and the config row, then asks for confirmation in
 * a UICommonHint, and re-checks the fund before sending. Role 0 is blocked from every building
 * upgrade path.
 */
using System;
using UnityEngine;
using ProtoNetWorkMessage;
using System.Timers;
using UnityCommon.DebugTools;

public class UIGuildInfoFace : MonoBehaviour
{
    [SerializeField]
    private UILabel m_announcement;//公告
    [SerializeField]
    private UILabel m_money;//资金
    [SerializeField]
    private UILabel m_goods;//物资值
    [SerializeField]
    private UILabel m_contribution;//可用值
    [SerializeField]
    private UILabel m_totalContribution;//总贡献

    [SerializeField]
    private UIDonation m_donationFace;//捐赠界面

    [SerializeField]
    private UILabel m_levelSpr;//等级,占坑

    [SerializeField]
    private GameObject m_remider;     //建功提醒
    [SerializeField]
    private GameObject m_shopBtn;     //商店按钮
    [SerializeField]
    private UILabel m_shopLv;
    [SerializeField]
    private GameObject m_personBtn;     //个人加成按钮
    [SerializeField]
    private UILabel m_personLv;
    [SerializeField]
    private GameObject m_collecBtn;      //收集加成按钮
    [SerializeField]
    private UILabel m_collecLv;
    [SerializeField]
    private GameObject m_shopFace;    //商店界面
    [SerializeField]
    private GameObject m_colleBounsFace;    //收集加成面板
    [SerializeField]
    private GameObject m_personBounsFace;   //战士加成界面

    /// <summary>
    /// Filled with the fund divided by the next level's requirement and clamped to 1; RefInfo's
    /// whole-number test on this value gates the upgrade button.
    /// </summary>
    [SerializeField]
    protected UISlider m_fund;         //建功进度条
    [SerializeField]
    protected UISlider m_gods;         //物资进度条
    [SerializeField]
    protected GameObject m_upBtn;       //升级按钮
    [SerializeField]
    protected GameObject m_ruleTips;    //规则说明

    private ParticleSystemBase m_particle;

    /// <summary>
    /// Every registration here is paired with the removal in OnDestroy. Without that pairing the
    /// event manager would keep calling RefInfo on a destroyed panel. The click handlers are
    /// assigned with =, so they replace any onClick already set on those buttons.
    /// </summary>
    private void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.Guild_Ref_Info, RefInfo);    //界面刷新
        UIEventListener.Get(m_shopBtn).onClick = ShopUpBtnCallBack;               //打开商店升级
        UIEventListener.Get(m_personBtn).onClick = PersonUpBtnCallBack;           //打开个人加成升级
        UIEventListener.Get(m_collecBtn).onClick = CollecUpBtnCallBack;           //打开收集加成升级
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.Guild_Ref_Info, RefInfo);
    }

    /// <summary>
    /// UIJoinedFace calls this right after activating the panel. It repaints from GuildInfo, then
    /// sets the tip label to language entry 930211, the same text RuleBtnCallBack uses as its
    /// title, wrapped in NGUI underline tags.
    /// </summary>
    public void InitFace()
    {
        RefInfo();
        transform.FindChild("tip").GetComponent<UILabel>().text = "[u]" + Helpers.Language(930211) + "[/u]";
    }

    /// <summary>
    /// Each time the tab becomes active the donation sub-panel starts closed, so it appears only
    /// through OpenDonation.
    /// </summary>
    private void OnEnable()
    {
        m_donationFace.gameObject.SetActive(false);
    }

    /// <summary>
    /// The donation panel opens only when a LeagueDef exists for the current guild level. If the
    /// row is missing, an error is logged with the level formatted into the message, and nothing
    /// opens.
    /// </summary>
    public void OpenDonation()     //打开捐赠界面
    {
        LeagueDef def = LeagueDefManager.instance.GetDataByID(GuildInfo.instance.m_level);
        if (def == null)
        {
            DebugHelper.Log(DebugTypeEnum.Error, string.Format(Helpers.Instance.GetLanguageString(950166), GuildInfo.instance.m_level), true);
            return;
        }
        m_donationFace.gameObject.SetActive(true);
    }            

    /// <summary>
    /// Sends the guild level-up request unless the level already equals the cap from global config
    /// row 1; at the cap a notice is posted instead. Role and fund are judged in RefInfo, which
    /// decides whether this button is visible at all.
    /// </summary>
    public void UpBtnCallBack()
    {
        if (GuildInfo.instance.m_level == GlobalVariableDefManager.instance.GetDataByID(1).m_guild_max_level)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(80000021));
            return;
        }
        c2gs_level_up_league msg = new c2gs_level_up_league();
        MapServer.instance.Send(msg, GameCode.cmd_c2gs_level_up_league);
    }

    /// <summary>
    /// With a LeagueDef for the current level, the fund is shown against m_level_up_fund. A
    /// requirement of 0 shows the bare fund and leaves the slider at its previous value. Without a
    /// LeagueDef the fund label, slider and upgrade button are not touched at all.
    /// </summary>
    private void RefInfo()
    {
        m_announcement.text = GuildInfo.instance.m_announcement;//公告

        LeagueDef def = LeagueDefManager.instance.GetDataByID(GuildInfo.instance.m_level);
        if (def != null)
        {
            int data = def.m_level_up_fund;
            // Example: a fund of 3000 against a requirement of 5000 shows "3000/5000" and fills
            // the slider to 0.6. A fund of 8000 shows "8000/5000" and the fill is clamped to 1.
            if (data == 0)
            {
                m_money.text = string.Format("{0}", GuildInfo.instance.m_fund.ToString());
            }
            else
            {
                m_money.text = string.Format("{0}/{1}", GuildInfo.instance.m_fund.ToString(), data);
                m_fund.value = ((float)GuildInfo.instance.m_fund / data) > 1 ? 1 : ((float)GuildInfo.instance.m_fund / data);
            }
            // The fill is clamped to 1 and is never negative for a non-negative fund, so the
            // whole-number test passes only at exactly 0 or 1. The button also needs role 1 or 2
            // and a non-zero requirement; every other case hides it.
            if (m_fund.value % 1 == 0 && (GuildInfo.instance.m_role == 1 || GuildInfo.instance.m_role == 2))
            {
                if (data != 0)
                {
                    m_upBtn.SetActive(true);
                }
                else
                {
                    m_upBtn.SetActive(false);
                }
            }
            else
            {
                m_upBtn.SetActive(false);
            }
        }
        
        // The VipDef is found by indexing Datas with the player's VIP level, and it is used only
        // for the reminder further down.
        VipDef vipDef = VIPHelper.instance.Datas[Helpers.playerData.m_vipLevel].GetInfo();
        m_shopLv.text = GuildInfo.instance.m_shopLv.ToString();
        m_personLv.text = GuildInfo.instance.m_personBouns.ToString();
        m_collecLv.text = GuildInfo.instance.m_collecBouns.ToString();

        // This runs on every refresh and also closes the three building panels, so a
        // Guild_Ref_Info event always returns the view to the main info page.
        SetUpBtnState();        //升级按钮状态

        m_levelSpr.text = GuildInfo.instance.m_level.ToString();//等级
        m_goods.text = GuildInfo.instance.m_wuzi.ToString();//物资值
        m_contribution.text = GuildInfo.instance.m_roleDevote.ToString();//贡献值
        m_totalContribution.text = GuildInfo.instance.m_roleTotalDevote.ToString();//总贡献

        // Example: with m_devote_times 3 and m_devote 1 the reminder shows. Once m_devote reaches
        // 3, or when no VipDef is found, it hides.
        m_remider.SetActive(vipDef != null && GuildInfo.instance.m_devote < vipDef.m_devote_times);   //建功提醒

        TipsManager.instance.GetGuildApplyInfoRe();     //成员提醒
    }

    /// <summary>
    /// First resets all three building buttons: their panels are hidden, their "ui_qiandao_shengji"
    /// badge is off, and they are clickable. The reset is needed because the method runs on every
    /// refresh, and badges from an earlier state would otherwise stay on.
    /// </summary>
    private void SetUpBtnState()
    {
        m_shopFace.SetActive(false);
        m_colleBounsFace.SetActive(false);
        m_personBounsFace.SetActive(false);
        m_shopBtn.transform.FindChild("ui_qiandao_shengji").gameObject.SetActive(false);
        m_personBtn.transform.FindChild("ui_qiandao_shengji").gameObject.SetActive(false);
        m_collecBtn.transform.FindChild("ui_qiandao_shengji").gameObject.SetActive(false);
        m_collecBtn.GetComponent<BoxCollider>().enabled = true;
        m_personBtn.GetComponent<BoxCollider>().enabled = true;
        m_shopBtn.GetComponent<BoxCollider>().enabled = true;

        // Role 0 gets no badges and cannot click any building button.
        if (GuildInfo.instance.m_role == 0)
        {
            m_collecBtn.GetComponent<BoxCollider>().enabled = false;
            m_personBtn.GetComponent<BoxCollider>().enabled = false;
            m_shopBtn.GetComponent<BoxCollider>().enabled = false;
            return;
        }
        // The badge shows when a type-1 config row exists for the current shop level, its
        // m_up_needs fits in the fund, and the shop is still below the guild level. Example: guild
        // level 3, shop level 2, needs 500, fund 800 shows the badge; shop level 3 does not.
        if (GuildInfo.instance.GetBuildDef(1, GuildInfo.instance.m_shopLv) != null && GuildInfo.instance.GetBuildDef(1, GuildInfo.instance.m_shopLv).m_up_needs <= GuildInfo.instance.m_fund && GuildInfo.instance.m_shopLv < GuildInfo.instance.m_level)
        {
            m_shopBtn.transform.FindChild("ui_qiandao_shengji").gameObject.SetActive(true);
        }
        // Type 2 is checked against m_collecBouns and its badge is set on m_personBtn, whose
        // handler below upgrades type 2: the view puts m_personBtn beside the collection level.
        if (GuildInfo.instance.GetBuildDef(2, GuildInfo.instance.m_collecBouns) != null && GuildInfo.instance.GetBuildDef(2, GuildInfo.instance.m_collecBouns).m_up_needs <= GuildInfo.instance.m_fund && GuildInfo.instance.m_collecBouns < GuildInfo.instance.m_level)
        {
            m_personBtn.transform.FindChild("ui_qiandao_shengji").gameObject.SetActive(true);
        }
        // Type 3 follows the same rule against m_personBouns, and its badge goes on m_collecBtn,
        // matching CollecUpBtnCallBack.
        if (GuildInfo.instance.GetBuildDef(3, GuildInfo.instance.m_personBouns) != null && GuildInfo.instance.GetBuildDef(3, GuildInfo.instance.m_personBouns).m_up_needs <= GuildInfo.instance.m_fund && GuildInfo.instance.m_personBouns < GuildInfo.instance.m_level)
        {
            m_collecBtn.transform.FindChild("ui_qiandao_shengji").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the rule panel. Any literal "/n" in the body text is replaced with a real newline
    /// before it is shown.
    /// </summary>
    public void RuleBtnCallBack()       //规则说明界面
    {
        m_ruleTips.SetActive(true);
        m_ruleTips.transform.GetComponentInChildren<UILabel>().text = Helpers.Language(930211);
        m_ruleTips.transform.FindChild("GameObject").GetComponentInChildren<UILabel>().text = Helpers.Language(930212).Replace("/n", "\n");
    }

    /// <summary>
    /// Only posts a notice; nothing is sent to the server.
    /// </summary>
    public void JYTUpCallBack()         //建银塔升级提醒
    {
        UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(920312));
    }

    /// <summary>
    /// Upgrade flow for building type 1. Role 0 gets a notice. A shop already at the guild level
    /// gets a one-button max-level hint, and a missing config row ends the flow silently. Otherwise
    /// a two-button hint shows m_up_needs divided by 10000.
    /// </summary>
    private void ShopUpBtnCallBack(GameObject sender)
    {
        if (GuildInfo.instance.m_role == 0)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Instance.GetLanguageString(950072));
            return;
        }

        if (GuildInfo.instance.m_level <= GuildInfo.instance.m_shopLv)
        {
            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.One, Helpers.Language(920103), Helpers.Language(70001), () => UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal));   //已达最大等级
            return;
        }

        LeagueBuildingDef def = GuildInfo.instance.GetBuildDef(1, GuildInfo.instance.m_shopLv);     //获得商店类型升级所需要建功值
        if (def == null)
        {
            return;
        }

        // The confirm callback re-checks the fund at click time, because GuildInfo can change
        // while the hint is open, and only then sends buildingtype 1. The captured def is the row
        // read before the hint opened. The path that sends the request does not close the hint
        // here.
        UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Two, string.Format(Helpers.Language(920101), def.m_up_needs / 10000), Helpers.Language(70002), 
            () => UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal), Helpers.Language(70001), () =>
            {
                if (def.m_up_needs > GuildInfo.instance.m_fund)
                {
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(920102));
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    return;
                }
                c2gs_level_up_leaguebuilding msg = new c2gs_level_up_leaguebuilding();
                msg.buildingtype = 1;
                MapServer.instance.Send(msg, GameCode.cmd_c2gs_level_up_leaguebuilding);
            });
    }

    /// <summary>
    /// This is the handler wired to m_personBtn (the view's Collect/Up): it upgrades type 2, capped by m_collecBouns.
    /// The flow is the same as the shop handler.
    /// </summary>
    private void PersonUpBtnCallBack(GameObject sender)
    {
        if (GuildInfo.instance.m_role == 0)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Instance.GetLanguageString(950072));
            return;
        }

        if (GuildInfo.instance.m_level <= GuildInfo.instance.m_collecBouns)
        {
            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.One, Helpers.Language(920103), Helpers.Language(70001), () => UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal));   //已达最大等级
            return;
        }

        LeagueBuildingDef def = GuildInfo.instance.GetBuildDef(2, GuildInfo.instance.m_collecBouns);     //获得建筑升级所需要建功值
        if (def == null)
        {
            return;
        }

        UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Two, string.Format(Helpers.Language(920101), def.m_up_needs / 10000), Helpers.Language(70002),
            () => UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal), Helpers.Language(70001), () =>
            {
                if (def.m_up_needs > GuildInfo.instance.m_fund)
                {
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(920102));
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    return;
                }
                c2gs_level_up_leaguebuilding msg = new c2gs_level_up_leaguebuilding();
                msg.buildingtype = 2;
                MapServer.instance.Send(msg, GameCode.cmd_c2gs_level_up_leaguebuilding);
            });
    }

    /// <summary>
    /// This is the handler wired to m_collecBtn (the view's Person/Up): it upgrades type 3, capped by m_personBouns.
    /// The flow is the same as the shop handler.
    /// </summary>
    private void CollecUpBtnCallBack(GameObject sender)
    {
        if (GuildInfo.instance.m_role == 0)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Instance.GetLanguageString(950072));
            return;
        }

        if (GuildInfo.instance.m_level <= GuildInfo.instance.m_personBouns)
        {
            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.One, Helpers.Language(920103), Helpers.Language(70001), () => UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal));   //已达最大等级
            return;
        }

        LeagueBuildingDef def = GuildInfo.instance.GetBuildDef(3, GuildInfo.instance.m_personBouns);     //获得建筑升级所需要建功值
        if (def == null)
        {
            return;
        }

        UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Two, string.Format(Helpers.Language(920101), def.m_up_needs / 10000), Helpers.Language(70002),
            () => UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal), Helpers.Language(70001), () =>
            {
                if (def.m_up_needs > GuildInfo.instance.m_fund)
                {
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(920102));
                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    return;
                }
                c2gs_level_up_leaguebuilding msg = new c2gs_level_up_leaguebuilding();
                msg.buildingtype = 3;
                MapServer.instance.Send(msg, GameCode.cmd_c2gs_level_up_leaguebuilding);
            });
    }

    /// <summary>
    /// The shop panel opens only when the shop level is above 0; otherwise notice 950073 is posted.
    /// The item request is sent just before the panel is shown.
    /// </summary>
    public void OpenShopFace()
    {
        if (GuildInfo.instance.m_shopLv == 0)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Instance.GetLanguageString(950073));
            return;
        }
        c2gs_get_leagueshop_items msg = new c2gs_get_leagueshop_items();
        MapServer.instance.Send(msg, GameCode.cmd_c2gs_get_leagueshop_items);
        m_shopFace.SetActive(true);
    }

    /// <summary>
    /// Unlike the shop and person panels, this one sends nothing to the server. Instead it raises
    /// Cuild_BookHome_Ref locally once the panel is active.
    /// </summary>
    public void OpenColleBounsFace()
    {
        if (GuildInfo.instance.m_collecBouns == 0)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Instance.GetLanguageString(950073));
            return;
        }

        m_colleBounsFace.SetActive(true);
        UIEventManager.instance.OnEvent(UIEventEnum.Cuild_BookHome_Ref);
    }

    /// <summary>
    /// Uses the same gate as the shop, where level 0 posts notice 950073. Otherwise it requests the
    /// building skill data and shows the panel.
    /// </summary>
    public void OpenPerBounsFace()
    {
        if (GuildInfo.instance.m_personBouns == 0)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Instance.GetLanguageString(950073));
            return;
        }
        c2gs_league_open_building_skill msg = new c2gs_league_open_building_skill();
        MapServer.instance.Send(msg, GameCode.cmd_c2gs_league_open_building_skill);
        m_personBounsFace.SetActive(true);
    }
}
