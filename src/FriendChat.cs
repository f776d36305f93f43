/*
 * Runs a private chat panel with one contact. StartChat stores the contact in the static m_temp
 * and restores that contact's saved scroll state. Init, called from Show and from the private-init
 * event, then lays out the stored messages as stacked SMS rows and scrolls to the newest row while
 * the view is locked to the bottom. Scroll-view callbacks turn that lock on or off and save the
 * panel position. Send turns the input, plus any item or position link held on SMSManager, into a
 * masked private chat request. StartChat must run before Init or Send, since both read
 * m_temp.name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using ProtoNetWorkMessage; //协议命名空间

public class FriendChat : UIControl
{
    [Tooltip("滚动视野")]
    [SerializeField] private UIScrollView m_view;
    [SerializeField] private UIInput m_input;
    [SerializeField] private UILabel m_inputLabel;
    [SerializeField] private UIPanel m_panel;
    [SerializeField] private Menu m_menu;
    [SerializeField] private List<SMS> m_items;
    [SerializeField] private int m_characterLimit = 40;
    [SerializeField] private float m_margin = 12f;
    [SerializeField] private float m_correctionOfLock = 7f;

    private ScrollViewData m_sv_data;
    /// <summary>
    /// Searches from the end for the last active row. It returns 0 when no row is active, so
    /// callers must make sure the list is not empty before indexing with it.
    /// </summary>
    private int endActiveIndex { get { for (int i = m_items.Count - 1; i >= 0; i--) { if (m_items[i].gameObject.activeSelf) return i; } return 0; } }

    /// <summary>
    /// Source of mask characters. ChatOptimization takes a prefix as long as the keyword, capped at
    /// this string's length.
    /// </summary>
    private const string STR = "********************************";

    /// <summary>
    /// Static, so every instance shares it. Holds the contact whose messages Init shows and to whom
    /// Send addresses messages.
    /// </summary>
    public static FriendData m_temp;

    /// <summary>
    /// Handlers are added here and removed in OnDestroy, so they stay registered while the panel is
    /// hidden. That is why each handler first returns if the object is inactive.
    /// </summary>
    private void Awake()
    {
        m_sv_data = new ScrollViewData();
        m_input.value = string.Empty;

        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Social_Chat_Private_Init, Init);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<Item>(UIEventEnum.Social_Chat_Insert, InsertItem);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<SMS>(UIEventEnum.Social_Chat_Portrait, PortraitOnClick);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<string>(UIEventEnum.Social_Voice_Yet_Play, YetPlayVoIP);
    }

    private void Start()
    {
        // The drag-start and stop callbacks below keep m_sv_data.lockScreen in step with what the
        // user scrolled to.
        m_view.onDragStarted = OnDragStarted;
        m_view.onDragFinished = OnDragFinished;
        m_view.onStoppedMoving = OnStoppedMoving;
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Social_Chat_Private_Init, Init);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<Item>(UIEventEnum.Social_Chat_Insert, InsertItem);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<SMS>(UIEventEnum.Social_Chat_Portrait, PortraitOnClick);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<string>(UIEventEnum.Social_Voice_Yet_Play, YetPlayVoIP);
    }

    void OnDragStarted()
    {
        // Any drag releases the bottom lock. OnStoppedMoving may set it again once scrolling ends.
        m_sv_data.lockScreen = false;
    }

    void OnDragFinished()
    {

    }

    void OnStoppedMoving()
    {
        if (m_items.Count > 0)
        {
            float offset;
            SMS item = m_items[endActiveIndex];
            // Depth of the last row's bottom edge, minus the visible window's bottom (panel y +
            // height), plus a tolerance. Example: row y -300, height 60, margin 12 gives depth
            // 366; with panel y 200 and height 400, 366 - 600 + 7 = -227. That is at most 0, so
            // the lock turns on.
            offset = ((item.transform.localPosition.y - item.collider.size.y - m_margin * 0.5f) * -1f - (m_panel.transform.localPosition.y + m_panel.height)) + m_correctionOfLock;
            if (offset <= 0)
            {
                m_sv_data.lockScreen = true;
            }
        }

        // Saved on every stop, locked or not, so StartChat and Init can restore this scroll
        // position.
        m_sv_data.position = m_panel.transform.localPosition;
        m_sv_data.offset = m_panel.clipOffset;
    }

    public override void Show()
    {
        base.Show();
        // Closes any portrait menu left open before the rows are rebuilt.
        m_menu.Close();
        Init();
    }

    void InsertItem(Item item)
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        if (item != null)
        {
            // A new item link is accepted only when none exists or the existing one is invalid for
            // the current input text. Otherwise the user is told with message 10123.
            if (SingleInstance.SingleInstance<SMSManager>.instance.display1 == null || (SingleInstance.SingleInstance<SMSManager>.instance.display1 != null && SingleInstance.SingleInstance<SMSManager>.instance.display1.isInvalid(m_input.value)))
            {
                // The current input length is passed first, marking where the link text starts in
                // the input.
                SingleInstance.SingleInstance<SMSManager>.instance.display1 = new DisplayGoods(m_input.value.Length, item.Name, item.ID, item.Quality);
                // The text is appended only if the result stays within characterLimit. display1
                // keeps the new link either way.
                if(m_input.value.Length + SingleInstance.SingleInstance<SMSManager>.instance.display1.value.Length <= m_input.characterLimit)
                    m_input.value += SingleInstance.SingleInstance<SMSManager>.instance.display1.value;
            }
            else
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(10123));
        }
    }

    public void InsertOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIPackage>(PanelShowStyle.Nomal).ShowPackage(PackageLeftMenu.Menu_Chat);
    }

    void PortraitOnClick(SMS item)
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        if (item != null && item.data != null)
        {
            m_menu.Clear();
            // The menu is rebuilt on each click. The first two entries always appear, and the last
            // two depend on friend and team state.
            m_menu.AddItem(Helpers.Language(10124), (string s)=>
            {
                Helpers.PrivateChat(item.data.id, item.data.career, item.data.name, item.data.level, 0, Online_State_Type.Offline);
            });
            m_menu.AddItem(Helpers.Language(10125), (string s) =>
            {
                See(item.data.id);
            });
            if (SingleInstance.SingleInstance<FriendManager>.instance.HaveFriend(item.data.id) == false)
            {
                m_menu.AddItem(Helpers.Language(80016), (string s) =>
                {
                    AddFriend(item.data.id);
                });
            }
            // Offers a team invite when the player has no team, or has one that does not already
            // contain this player.
            if (SingleInstance.SingleInstance<TeamManager>.instance.HaveTeam() == false || (SingleInstance.SingleInstance<TeamManager>.instance.HaveTeam() && SingleInstance.SingleInstance<TeamManager>.instance.HaveID(item.data.id) == false))
            {
                m_menu.AddItem(Helpers.Language(80018), (string s) =>
                {
                    Team(item.data.id);
                });
            }
            m_menu.SetPosition(item.transform.position);
            m_menu.Show(true);
        }
    }

    void See(long playerId)
    {
        // Tags the look request as coming from chat. FriendItem.SeeOnClick sends the same request
        // tagged Social_See.
        SingleInstance.SingleInstance<Helpers>.instance.SeeType = BeforeSee_Type.Chat_See;
        c2gs_rank_look _c2gs_rank_look = new c2gs_rank_look();
        _c2gs_rank_look.player_id = playerId;
        SingleInstance.SingleInstance<MapServer>.instance.Send(_c2gs_rank_look, GameCode.cmd_c2gs_rank_look);
    }

    void AddFriend(long playerId)
    {
        c2gs_add_friend _c2gs_add_friend = new c2gs_add_friend();
        _c2gs_add_friend.player_id = playerId;
        SingleInstance.SingleInstance<MapServer>.instance.Send(_c2gs_add_friend, GameCode.cmd_c2gs_add_friend);
    }

    void Team(long playerId)
    {
        c2gs_invite_team _c2gs_invite_team = new c2gs_invite_team();
        _c2gs_invite_team.invitee_id = playerId;
        SingleInstance.SingleInstance<MapServer>.instance.Send(_c2gs_invite_team, GameCode.cmd_c2gs_invite_team);
    }

    public void StartChat(FriendData data)
    {
        m_temp = data;
        // Scroll state is kept per contact name. A contact with no history starts from a new
        // ScrollViewData.
        m_sv_data = SingleInstance.SingleInstance<SMSManager>.instance.privateData.ContainsKey(m_temp.name) == false ? new ScrollViewData() : SingleInstance.SingleInstance<SMSManager>.instance.privateData[m_temp.name].sv_data;
        m_panel.transform.localPosition = m_sv_data.position;
        m_panel.clipOffset = m_sv_data.offset;
    }

    public void SendOnClick()
    {
        Send(CommonEnum.ChatChannel_Type.Private);
    }

    void Send(CommonEnum.ChatChannel_Type channelType)
    {
        // Empty input shows message 760010, and nothing is sent.
        if (m_input.value.Length == 0)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(760010));
            return;
        }

        c2gs_chat_private_by_name _c2gs_chat_private_by_name = new c2gs_chat_private_by_name();

        // The item link is applied first, then the position link is applied to that result, and
        // keyword masking comes last, so the masking also covers link text.
        if (SingleInstance.SingleInstance<SMSManager>.instance.display1 != null)
        {
            _c2gs_chat_private_by_name.item_id = SingleInstance.SingleInstance<SMSManager>.instance.display1.id;
            _c2gs_chat_private_by_name.msg = SingleInstance.SingleInstance<SMSManager>.instance.display1.Machining(m_input.value, channelType);
        }
        else
        {
            _c2gs_chat_private_by_name.msg = m_input.value;
        }
        if (SingleInstance.SingleInstance<SMSManager>.instance.point1 != null)
        {
            _c2gs_chat_private_by_name.msg = SingleInstance.SingleInstance<SMSManager>.instance.point1.Machining(_c2gs_chat_private_by_name.msg);
            _c2gs_chat_private_by_name.pos = 1;
        }

        _c2gs_chat_private_by_name.voice = 0;
        _c2gs_chat_private_by_name.recver_name = m_temp.name;
        _c2gs_chat_private_by_name.msg = ChatOptimization(_c2gs_chat_private_by_name.msg);
        SingleInstance.SingleInstance<MapServer>.instance.Send(_c2gs_chat_private_by_name, GameCode.cmd_c2gs_chat_private_by_name);
        // Input and both links are cleared as soon as the request is sent, so the next message
        // starts with no links.
        m_input.value = string.Empty;
        SingleInstance.SingleInstance<SMSManager>.instance.display1 = null;
        SingleInstance.SingleInstance<SMSManager>.instance.point1 = null;
    }

    void Init()
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        // A contact with no stored channel gets an empty list, and all rows are then
        // uninitialised.
        ChannelData channelData = SingleInstance.SingleInstance<SMSManager>.instance.privateData.ContainsKey(m_temp.name) == false ? null : SingleInstance.SingleInstance<SMSManager>.instance.privateData[m_temp.name];
        if (channelData != null)
        {
            // Opening the chat marks the channel read and raises both reminder events so badges
            // can refresh.
            channelData.isNew = false;
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Reminder);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Private_Reminder);
        }
        List<SMSData> temp = channelData == null ? new List<SMSData>() : channelData.data;

        // Sizes m_items for the message count before the loop below fills it.
        Helpers.Constitute(ref m_items, temp.Count, false);

        int index;
        SMS lastSMS;
        for (index = 0; index < m_items.Count; index++)
        {
            if (index < temp.Count)
            {
                m_items[index].Init(temp[index], index == 0 ? false : true);
                if (index > 0)
                {
                    lastSMS = m_items[index - 1];
                    // Stacks each row below the previous one by that row's collider height plus
                    // the margin. Example: row 0 at y 0 with height 50 and margin 12 puts row 1 at
                    // y -62. Row 0 keeps its own position.
                    m_items[index].transform.localPosition = lastSMS.transform.localPosition + Vector3.down * (lastSMS.collider.size.y + m_margin);
                }
            }
            else
            {
                m_items[index].UnInit();
            }
        }

        // When locked, the panel scrolls so the newest row's bottom sits at the window's bottom
        // edge. This uses the absolute depth minus panel height, without the panel's current y.
        if (m_sv_data.lockScreen)
        {
            SMS item = m_items[endActiveIndex];
            float offset = ((item.transform.localPosition.y - item.collider.size.y - m_margin * 0.5f) * -1f - m_panel.height);
            if (offset > 0)
            {
                offset += m_correctionOfLock;
                // Panel y and clipOffset y move by equal and opposite amounts. Example: depth 566
                // with height 400 gives 166 + 7 = 173, so position y is 173 and clipOffset y is
                // -173. X is reset to 0.
                m_panel.transform.localPosition = new Vector3(0, offset, 0);
                m_panel.clipOffset = new Vector2(0, offset * -1);
                m_sv_data.position = m_panel.transform.localPosition;
                m_sv_data.offset = m_panel.clipOffset;
            }
        }
    }

    public void VoIPOnClick()
    {
    }

    void YetPlayVoIP(string id)
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        for (int i=0;i< m_items.Count; i++)
        {
            if (m_items[i].gameObject.activeInHierarchy)
            {
                if(m_items[i].data.voice == true)
                {
                    // Voice message text is expected to hold three comma-separated fields, the
                    // first being the voice id. Only the first matching active row is updated.
                    string[] match = m_items[i].data.text.Split(',');
                    if (match.Length == 3 && match[0] == id)
                    {
                        m_items[i].UpdateVoIPPlayState();
                        break;
                    }
                }
            }
        }
    }

    public void InsertPositionOnClick()
    {
        // Same rules as InsertItem, but for a link to the current map and player position. Message
        // 952401 is shown when a valid link already exists.
        if (SingleInstance.SingleInstance<SMSManager>.instance.point1 == null || (SingleInstance.SingleInstance<SMSManager>.instance.point1 != null && SingleInstance.SingleInstance<SMSManager>.instance.point1.isInvalid(m_input.value)))
        {
            string mapName = Helpers.Language(SingleInstance.SingleInstance<MapconfigDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID).m_mapName);
            SingleInstance.SingleInstance<SMSManager>.instance.point1 = new PointData(m_input.value.Length, mapName, SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID, Helpers.playerData.m_info.m_pos);
            if (m_input.value.Length + SingleInstance.SingleInstance<SMSManager>.instance.point1.value.Length <= m_input.characterLimit)
                m_input.value += SingleInstance.SingleInstance<SMSManager>.instance.point1.value;
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(952401));
        }
    }

    string ChatOptimization(string value)
    {
        // Each keyword is replaced by the same number of asterisks, in the order of the
        // dictionary's values. Example: a three-letter keyword becomes "***". String.Replace here
        // is ordinal, so matching is case-sensitive.
        foreach (KeywordDef keywordDef in SingleInstance.SingleInstance<KeywordDefManager>.instance.data.Values)
        {
            value = value.Replace(keywordDef.m_key, STR.Substring(0, Mathf.Min(STR.Length, keywordDef.m_key.Length)));
        }

        return value;
    }
}
