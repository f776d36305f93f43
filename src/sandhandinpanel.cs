/*
 * Sub-panel for handing in the item ITEM_ZUMA_ID. It shows the item's definition and how many the
 * player holds, lets the player pick an amount with buttons, and sends that amount through
 * GuildInfo.SendApplyShabakeWarMsg. The held count is read from the player's package on show and
 * again whenever Guild_ShabakeChangeLabel fires, and each read resets the chosen amount. Handing
 * in needs a guild; without one the panel opens a hint that can lead to the guild UI.
 */
using UnityEngine;

public class sandhandinpanel : sandpanelbase
{
    [SerializeField]
    protected GameObject BackBtn;
    [SerializeField]
    protected GameObject MaxBtn;
    [SerializeField]
    protected GameObject AddBtn;
    [SerializeField]
    protected GameObject SubBtn;
    [SerializeField]
    protected GameObject BuyBtn;
    [SerializeField]
    protected GameObject HandinBtn;
    [SerializeField]
    protected UILabel RuleLabel;
    [SerializeField]
    protected UILabel ItemName;
    [SerializeField]
    protected UILabel ItemNum;
    [SerializeField]
    protected UILabel InputNumber;
    [SerializeField]
    protected UILabel BeHandinNumber;
    [SerializeField]
    protected UISprite ItemIcon;
    [SerializeField]
    protected UISprite ItemQuality;

    private readonly int ITEM_ZUMA_ID = 40000017;
    private readonly int MAX_BUY_NUM = 999;
    private int price;
    /// <summary>
    /// Amount chosen for hand-in. The Add and Max buttons never raise it above m_haveNum, and Sub
    /// never lowers it below 1. It is 0 only when nothing is held or the panel has just been
    /// hidden.
    /// </summary>
    private int m_handinNum;
    /// <summary>
    /// Count of ITEM_ZUMA_ID in the player's package, cached when the panel is shown or the label
    /// event fires.
    /// </summary>
    private int m_haveNum;

    private void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so counts are refreshed on this event even
        // while the panel is hidden.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_ShabakeChangeLabel, new System.Action(UpdateZuMaNum));
    }

    void Start()
    {
        UIEventListener.Get(BackBtn).onClick += BackHandler;
        UIEventListener.Get(BuyBtn).onClick += BuyHandler;
        UIEventListener.Get(MaxBtn).onClick += MaxHandler;
        UIEventListener.Get(AddBtn).onClick += AddHandler;
        UIEventListener.Get(SubBtn).onClick += SubHandler;
        UIEventListener.Get(HandinBtn).onClick += HandinHandler;
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_ShabakeChangeLabel, new System.Action(UpdateZuMaNum));
        UIEventListener.Get(BackBtn).onClick -= BackHandler;
        UIEventListener.Get(BuyBtn).onClick -= BuyHandler;
        UIEventListener.Get(MaxBtn).onClick -= MaxHandler;
        UIEventListener.Get(AddBtn).onClick -= AddHandler;
        UIEventListener.Get(SubBtn).onClick -= SubHandler;
        UIEventListener.Get(HandinBtn).onClick -= HandinHandler;
    }

	public override void OnInit(UISandcastle _sand)
	{
		base.OnInit (_sand);
	}

	public override void OnShow()
	{		
		base.OnShow ();
        m_haveNum = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(ITEM_ZUMA_ID);
        UpdateZuMaNum();
        ItemDef def = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(ITEM_ZUMA_ID);
        // A missing definition leaves the name, icon and quality widgets as they were.
        if (def != null)
        {
            ItemName.text = def.m_name;
            ItemIcon.spriteName = def.m_bagicon;
            ItemQuality.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(def.m_quality);
        }
        // The amount starts at 1 when at least one item is held, and at 0 otherwise.
        InputNumber.text = m_haveNum < 1 ? "0" : "1";
        m_handinNum = m_haveNum < 1 ? 0 : 1;
	}

    public override void OnHide()
    {
        base.OnHide();
        // Clearing the amount on hide means the next OnShow sets it again from the current held
        // count.
        m_handinNum = 0;
        UpdateHandinNum();
    }

    void BackHandler(GameObject go)
    {
        m_sandBase.RecaverMainPanel();
    }

    void BuyHandler(GameObject go)
    {
        SingleInstance.SingleInstance<GetPathManger>.instance.GoToMall(ITEM_ZUMA_ID);
    }

    void MaxHandler(GameObject go)
    {
        // Max sets the amount to the whole held count; for example, holding 5 sets it to 5.
        m_handinNum = m_haveNum;
        UpdateHandinNum();
    }

    void AddHandler(GameObject go)
    {
        // Stops at the held count; holding 3 with the amount at 3, a click leaves it at 3 but
        // still rewrites the label.
        if (m_handinNum < m_haveNum)
        {
            m_handinNum++;
        }
        UpdateHandinNum();
    }

    void SubHandler(GameObject go)
    {
        // Stops at 1, so an amount of 1 stays 1, and an amount of 0 (nothing held) stays 0.
        if (m_handinNum > 1)
        {
            m_handinNum--;
        }
        UpdateHandinNum();
    }

    void HandinHandler(GameObject go)
    {
        if (!SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild)
        {
            // Two-button hint. The first button only closes the hint. The second closes the
            // sandcastle control UI, opens UIGuild, links the two through PushRelevan and then
            // closes the hint.
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.One,
                SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70384),
                SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70002),
                () => { SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); },
                SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70001),
                () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISandcastleControll>(PanelShowStyle.Nomal);
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal);
                    SingleInstance.SingleInstance<UIManager>.instance.PushRelevan<UIGuild, UISandcastleControll>();
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                });
        }
        else
        {
            // An amount of zero sends nothing and instead raises a localized message through the
            // NewMessage event.
            if (m_handinNum <= 0)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930245));
                return;
            }

            // The amount is sent as chosen; the panel does not lower m_haveNum itself and waits
            // for the next refresh.
            SingleInstance.SingleInstance<GuildInfo>.instance.SendApplyShabakeWarMsg(m_handinNum);
        }
    }
    void SureBuyHandler(int value)
    {
        
    }

    void UpdateHandinNum()
    {
        InputNumber.text = m_handinNum.ToString();
    }

    void UpdateZuMaNum()
    {
        // Formats GuildInfo.m_ZuMa_Num into a localized template, then reads the held count again
        // and resets the chosen amount just as OnShow does.
        BeHandinNumber.text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930238), SingleInstance.SingleInstance<GuildInfo>.instance.m_ZuMa_Num); ;
        m_haveNum = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItemNum(ITEM_ZUMA_ID);
        ItemNum.text = m_haveNum.ToString();
        InputNumber.text = m_haveNum < 1 ? "0" : "1";
        m_handinNum = m_haveNum < 1 ? 0 : 1;
    }
}
