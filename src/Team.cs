/*
 * Drives the team window: it switches between the left tabs and their right-hand panels, keeps the
 * auto-team toggles in step with TeamManager, opens a context menu for a clicked member and buys a
 * fixed mall item. UITeam and TeamButton raise Team_Show with a tab index. Show then raises that
 * tab's refresh event, which UIMyTeam, UINearTeam, UINearPlayer or UITeamRequest handle. Member
 * clicks arrive as Team_InfoSelete and build a menu whose entries each send one server message and
 * hide the selection marker. BuyItem stores the chosen MallData in m_md so that the later SureBuy
 * callback can price and send the purchase.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;
using SingleInstance;

public class Team : MonoBehaviour
{
    [SerializeField]
    private UIToggle[] m_toggs;
    [SerializeField]
    private UIButton[] m_leftTabs;
    [SerializeField]
    private GameObject[] m_rightPanel;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private Menu m_menu;
    [SerializeField]
    private GameObject m_selected;
    [SerializeField]
    private UILabel m_buy;
    private MallData m_md;

    /// <summary>
    /// Subscribes in Awake rather than Start, so Show can receive Team_Show as soon as the object
    /// is active. OnDestroy removes the same two handlers.
    /// </summary>
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.Team_Show, Show);
        SingleInstance<UIEventManager>.instance.AddEvent<UITeamInfoNode, bool>(UIEventEnum.Team_InfoSelete, NameOnClick);
    }

    void Start()
    {
        // Toggle 0 means "not auto" and toggle 1 means "auto". Each click sets
        // TeamManager.m_autoTeam and then sends it through ToggleRef.
        UIEventListener.Get(m_toggs[0].gameObject).onClick = ToggleNotAutoClick;
        UIEventListener.Get(m_toggs[1].gameObject).onClick = ToggleAutoClick;
        // [u]…[/u] is NGUI label markup that underlines the localized text.
        m_buy.text = "[u]" + Helpers.Language(930307) + "[/u]";
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.Team_Show, Show);
        SingleInstance<UIEventManager>.instance.RemoveEvent<UITeamInfoNode, bool>(UIEventEnum.Team_InfoSelete, NameOnClick);
    }

    /// <summary>
    /// ts must be a valid index into both m_leftTabs and m_rightPanel. All tabs are first reset to
    /// the unselected look and every panel hidden, then only tab ts is highlighted and its panel
    /// shown.
    /// </summary>
    public void Show(int ts)
    {
        foreach (GameObject go in m_rightPanel)
        {
            go.SetActive(false);
        }

        foreach (UIButton item in m_leftTabs)
        {
            item.gameObject.SetActive(true);
            item.GetComponentInChildren<UISprite>().spriteName = "1fra_hong2";
            // Color takes 0–1 floats, so each 0–255 channel value is divided by 255.
            item.GetComponentInChildren<UILabel>().color = new Color(215f / 255f, 215f / 255f, 215f / 255f);
        }

        m_leftTabs[ts].GetComponentInChildren<UISprite>().spriteName = "1fra_hong1";
        m_leftTabs[ts].GetComponentInChildren<UILabel>().color = new Color(238f / 255f, 201f / 255f, 102f / 255f);
        m_rightPanel[ts].SetActive(true);
        c2gs_change_team_set sendInfo;
        switch (ts)
        {
            case 0:
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Team_MyTeamRef);
                break;
            case 1:
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Team_NearTeamRef);
                break;
            // Tabs 2 and 4 raise the same event with their own index. Only the UINearPlayer whose
            // serialized type equals that value reacts.
            case 2:
                SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.Team_FriendOrNearyRef, 2);
                break;
            case 3:
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Team_RequestRef);
                break;
            case 4:
                SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.Team_FriendOrNearyRef, 4);
                break;
        }
        m_toggs[0].Set(!SingleInstance<TeamManager>.instance.m_autoTeam);
        m_toggs[1].Set(SingleInstance<TeamManager>.instance.m_autoTeam);

        // Unlike ToggleRef, Show sends the current auto-team setting to the server only when
        // m_autoSet is true.
        if (SingleInstance<TeamManager>.instance.m_autoSet)
        {
            sendInfo = new c2gs_change_team_set();
            sendInfo.team_set = SingleInstance<TeamManager>.instance.m_autoTeam ? 1 : 0;
            SingleInstance<MapServer>.instance.Send<c2gs_change_team_set>(sendInfo, GameCode.cmd_c2gs_change_team_set);
        }
        m_menu.Close();
        m_selected.SetActive(false);

        // The reset loop above has just re-activated tab 1, so a player already in a team has it
        // hidden again here. The grid is then repositioned to close the gap.
        if (SingleInstance<TeamManager>.instance.HaveTeam() && m_leftTabs[1].gameObject.activeInHierarchy)
        {
            m_leftTabs[1].gameObject.SetActive(false);
        }
        m_grid.repositionNow = true;
    }

    void ToggleRef()
    {
        m_toggs[0].Set(!SingleInstance<TeamManager>.instance.m_autoTeam);
        m_toggs[1].Set(SingleInstance<TeamManager>.instance.m_autoTeam);

        c2gs_change_team_set sendInfo = new c2gs_change_team_set();
        sendInfo.team_set = SingleInstance<TeamManager>.instance.m_autoTeam ? 1 : 0;
        SingleInstance<MapServer>.instance.Send<c2gs_change_team_set>(sendInfo, GameCode.cmd_c2gs_change_team_set);
    }

    void ToggleAutoClick(GameObject go)
    {
        SingleInstance<TeamManager>.instance.m_autoTeam = true;
        ToggleRef();
    }
	
	void ToggleNotAutoClick(GameObject go)
    {
        SingleInstance<TeamManager>.instance.m_autoTeam = false;
        ToggleRef();
    }

    /// <summary>
    /// Rebuilds the menu from scratch on each click. For another team's member it offers chat, view
    /// and add friend, with add friend only for non-friends. For another member of your own team,
    /// the leader additionally gets kick. Clicking yourself in your own team gives only the
    /// leave-team entry.
    /// </summary>
    void NameOnClick(UITeamInfoNode item, bool isMyTeam)
    {
        m_selected.transform.position = item.transform.position;
        m_selected.SetActive(true);
        m_menu.Clear();
        if (!isMyTeam)
        {
            m_menu.AddItem(Helpers.Language(10124), s => { Private(item.m_info); });
            m_menu.AddItem(Helpers.Language(10125), s => { See(item.m_info.m_memberID); });

            if (!SingleInstance<FriendManager>.instance.HaveFriend(item.m_info.m_memberID))
            {
                m_menu.AddItem(Helpers.Language(10126), s => { AddFriend(item.m_info.m_memberID); });
            }
        }
        else if (item.m_info.m_memberID != Helpers.playerInfo.m_ID)
        {
            if (Helpers.playerInfo.m_ID == SingleInstance<TeamManager>.instance.m_leaderID)
            {
                m_menu.AddItem(Helpers.Language(10124), s => { Private(item.m_info); });
                m_menu.AddItem(Helpers.Language(10125), s => { See(item.m_info.m_memberID); });

                if (!SingleInstance<FriendManager>.instance.HaveFriend(item.m_info.m_memberID))
                {
                    m_menu.AddItem(Helpers.Language(10126), s => { AddFriend(item.m_info.m_memberID); });
                }
                m_menu.AddItem(SingleInstance<Helpers>.instance.GetLanguageString(950099), s => { RemoveMember(item.m_info.m_memberID); });
            }
            else
            {
                m_menu.AddItem(Helpers.Language(10124), s => { Private(item.m_info); });
                m_menu.AddItem(Helpers.Language(10125), s => { See(item.m_info.m_memberID); });
                if (!SingleInstance<FriendManager>.instance.HaveFriend(item.m_info.m_memberID))
                {
                    m_menu.AddItem(Helpers.Language(10126), s => { AddFriend(item.m_info.m_memberID); });
                }
            }
        }
        else
        {
            m_menu.AddItem(SingleInstance<Helpers>.instance.GetLanguageString(950084), s => { ExitTeam(SingleInstance<TeamManager>.instance.m_teamID); });
        }

        m_menu.SetPosition(item.transform.position);
        m_menu.Show(true);
    }
    /// <summary>
    /// Closes the team window before opening the chat. The online state passed is always Offline,
    /// whatever the member's actual state.
    /// </summary>
    void Private(TeamMemberInfo data)
    {
        SingleInstance<UIManager>.instance.CloseUI<UITeam>(PanelShowStyle.Nomal);
        Helpers.PrivateChat(data.m_memberID, (CommonEnum.Career_Type)data.m_career, data.m_name, data.m_level, data.m_fight, Online_State_Type.Offline);
        SingleInstance<UIManager>.instance.PushRelevan<UISocialSystem, UITeam>();
        m_selected.SetActive(false);
    }

    void See(long playerId)
    {
        c2gs_rank_look sendInfo = new c2gs_rank_look();
        sendInfo.player_id = playerId;
        SingleInstance<MapServer>.instance.Send<c2gs_rank_look>(sendInfo, GameCode.cmd_c2gs_rank_look);
        m_selected.SetActive(false);
    }
	
	void AddFriend(long playerId)
    {
        c2gs_add_friend sendInfo = new c2gs_add_friend();
        sendInfo.player_id = playerId;
        SingleInstance<MapServer>.instance.Send<c2gs_add_friend>(sendInfo, GameCode.cmd_c2gs_add_friend);
        m_selected.SetActive(false);
    }

    void ExitTeam(long teamId)
    {
        c2gs_exit_team sendInfo = new c2gs_exit_team();
        sendInfo.team_id = teamId;
        SingleInstance<MapServer>.instance.Send<c2gs_exit_team>(sendInfo, GameCode.cmd_c2gs_exit_team);
        m_selected.SetActive(false);
    }
	
	void RemoveMember(long playerId)
	{
        c2gs_team_kick_out_member sendInfo = new c2gs_team_kick_out_member();
	    sendInfo.member_id = playerId;
	    SingleInstance<MapServer>.instance.Send<c2gs_team_kick_out_member>(sendInfo, GameCode.cmd_c2gs_team_kick_out_member);
        m_selected.SetActive(false);
	}


	
	/// <summary>
	/// Sends the given value as team_set directly, without changing TeamManager.m_autoTeam.
	/// </summary>
	void AutoTeam(int type)
	{
        c2gs_change_team_set sendInfo = new c2gs_change_team_set();
        sendInfo.team_set = type;
        SingleInstance<MapServer>.instance.Send<c2gs_change_team_set>(sendInfo, GameCode.cmd_c2gs_change_team_set);
	}

    /// <summary>
    /// A null list shows a message and stops. Otherwise the first item matching the fixed item id
    /// is offered. The starting count is gold divided by price with integer division, capped at 99.
    /// For example, gold 250 and price 10 gives 25, while gold 5000 and price 10 gives 500, capped
    /// to 99.
    /// </summary>
    public void BuyItem()
    {
        List<MallData> mds = SingleInstance<MallManager>.instance.GetMallItem(2);
        if (mds == null)
        {
            //物品列表为空
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(80000110));
            return;
        }
        foreach (var item in mds)
        {
            if (item.m_itemID == 47000007)
            {
                m_md = item;
                int count = 99 <= Helpers.playerData.m_gold / item.m_sellPrice ? 99 : Helpers.playerData.m_gold / item.m_sellPrice;
                SingleInstance<BuyManager>.instance.Buy(item.m_itemID, count, item.m_sellPrice, "1icon_yuanbao", SureBuy, false);

                break;
            }
        }
    }

    /// <summary>
    /// The Team_NearTeamRef event makes UINearTeam return from a single team's details to the full
    /// list.
    /// </summary>
    public void BackBtnCallBack()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Team_NearTeamRef);
        m_selected.SetActive(false);
    }

    public void CloseBtnCallBack()
    {
        SingleInstance<UIManager>.instance.CloseUI<UITeam>(PanelShowStyle.Nomal);
    }

    /// <summary>
    /// Uses the m_md stored by BuyItem. The total price is value × m_sellPrice; for example, 3 × 20
    /// = 60. Price type 2 is checked against m_gold and any other type against m_bindGold. The
    /// request carries the mall entry's m_id, not the item id.
    /// </summary>
    void SureBuy(int value)
    {
        if (value <= 0)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950161));
            return;
        }
        int price = value * m_md.m_sellPrice;

        if (m_md.m_priceType == 2)
        {//元宝
            if (price > SingleInstance<GameGlobalData>.instance.playerData.m_gold)
            {
                UIHelper.ShowNoGold();
                return;
            }
        }
        else
        {
            if (price > SingleInstance<GameGlobalData>.instance.playerData.m_bindGold)
            {
                UIHelper.ShowNoPoint();
                return;
            }
        }
        
        c2gs_shop_buy sendInfo = new c2gs_shop_buy();
        sendInfo.shop_id = m_md.m_id;
        sendInfo.num = value;
        SingleInstance<MapServer>.instance.Send<c2gs_shop_buy>(sendInfo, GameCode.cmd_c2gs_shop_buy);
    }
}
