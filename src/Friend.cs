/*
 * Runs the friend panel: a scrolling list whose rows depend on the selected tab (Friend, Validate,
 * Nearby or Enemy), a chat view, and a context menu for each row. Awake subscribes handlers to
 * UIEventManager events and OnDestroy removes the same set, so data changes arrive as events such
 * as FriendAdd, FriendUpdate and FriendDelete. The current tab is held in m_option and the rows'
 * source list in m_friendData. FriendOptionOnClick sets both, then Refresh rebuilds the FriendItem
 * rows through FriendInit and highlights again the row that was highlighted before, matched by
 * friendId. On the Validate tab the rows are an optional placeholder entry followed by the recent
 * contacts, and m_control1/2/3 switch between list mode and chat mode. Buttons and menu entries
 * send protobuf requests through MapServer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using SingleInstance;

///
/// 好友界面
/// <summary>
/// m_panel ：用于左侧列表栏的滚动条
/// m_grid  ：用于列表元素的排列
/// m_items ：左侧列表栏元素集合
/// 
/// m_item  ：当前选中的左侧列表栏元素
/// m_option：当前选中的左侧列表项
/// m_min   ：好友信息
/// </summary>
public class Friend : PanelBase 
{
    /// <summary>
    /// Scroll panel of the list; FriendInit and DeleteFriend move it back or forward through its
    /// SpringPanel component.
    /// </summary>
    [SerializeField]
    private UIPanel m_panel;
    [SerializeField]
    private UIGrid m_grid;
    /// <summary>
    /// Tab buttons; Show resets each one and clicks the first.
    /// </summary>
    [SerializeField]
    private FriendOption[] m_options;
                       
    /// <summary>
    /// Widgets for each tab: m_addFriend is shown only on Friend, m_agree and m_refuse only on
    /// Validate, m_refresh only on Nearby. FriendOptionOnClick hides the previous tab's group
    /// before showing the new one.
    /// </summary>
    [SerializeField]
    private GameObject m_addFriend;     
    [SerializeField]
    private UILabel m_addFriendText;   

    [SerializeField]
    private GameObject m_agree; 
    [SerializeField]                       
    private UILabel m_agreeText;        
    [SerializeField]                     
    private UIButton m_agreeButton;

    [SerializeField]                      
    private GameObject m_refuse;  
    [SerializeField]                     
    private UILabel m_refuseText;       
    [SerializeField]                      
    private UIButton m_refuseButton;

    [SerializeField]                     
    private GameObject m_refresh;
    [SerializeField]                     
    private UIButton m_refreshButton;
    [SerializeField]                     
    private UILabel m_refreshText;

    /// <summary>
    /// Context menu, rebuilt from scratch by FriendOperation on each row click.
    /// </summary>
    [SerializeField]
    private Menu m_menu;
    [SerializeField]
    private UILabel m_numberText;
    /// <summary>
    /// Count text written by FriendInit.
    /// </summary>
    [SerializeField]
    private UILabel m_number;
    [SerializeField]
    private AddFriend m_addNewFriend;
    /// <summary>
    /// Hidden only on the Validate tab.
    /// </summary>
    [SerializeField]
    private GameObject m_numberObject;

    /// <summary>
    /// m_control1 and m_control2 are visible in list mode and m_control3 in chat mode. Every path
    /// that changes them sets all three together, so only one mode shows at a time.
    /// </summary>
    [SerializeField]
    private GameObject m_control1;
    [SerializeField]
    private GameObject m_control2;
    [SerializeField]
    private GameObject m_control3;

    /// <summary>
    /// Row list inside chat mode. It is refilled from m_friendData and selected by row index, so
    /// its order must match m_friendData.
    /// </summary>
    [SerializeField]
    private FriendMinList m_min;
    [SerializeField]
    private FriendChat m_chat;

    /// <summary>
    /// Pooled rows sized by Helpers.Constitute. FriendInit resets any row past the data count, so a
    /// row may hold stale or empty data.
    /// </summary>
    [SerializeField]
    private List<FriendItem> m_items;
    /// <summary>
    /// Highlighted row, or null. FriendOnClick returns the previous row to Normal before marking
    /// the new one.
    /// </summary>
    private FriendItem m_item;
    [SerializeField]
    private FriendSystem m_fs;

    /// <summary>
    /// Current tab. FriendOptionOnClick reads the old value to undo that tab's widgets before it
    /// overwrites it.
    /// </summary>
    private Friend_Option_Type m_option = Friend_Option_Type.Friend;

    /// <summary>
    /// On Friend and Nearby this is the same List instance as FriendManager's. On Validate it is a
    /// new list built here. Enemy leaves the previous value and reads enemydata instead.
    /// </summary>
    private List<FriendData> m_friendData;

    /// <summary>
    /// Last chat target set by FriendChat; DeleteOnClick removes this contact.
    /// </summary>
    private FriendData m_temp;
    /// <summary>
    /// friendId of the highlighted row, saved before the Validate rows are rebuilt on a new private
    /// message; -1 when no row is highlighted.
    /// </summary>
    private long m_lateId = -1;

    /// <summary>
    /// Static flag. FriendOperation sets it before Helpers.PrivateChat on the Validate tab, and
    /// FriendChat reloads m_min only while it is set, then clears it. Awake resets it for each new
    /// panel.
    /// </summary>
    public static bool m_isChat = false;

   

    void Awake()
    {
        // Every subscription here has a matching RemoveEvent in OnDestroy with the same generic
        // arguments and handler; keep the two lists in step.
        SingleInstance<UIEventManager>.instance.AddEvent<Friend_Option_Type>(UIEventEnum.FriendOption, FriendOptionOnClick);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.FriendInit, FriendFristInit);
        SingleInstance<UIEventManager>.instance.AddEvent<FriendItem>(UIEventEnum.FriendOnClick, FriendOnClick);
        SingleInstance<UIEventManager>.instance.AddEvent<Friend_Option_Type>(UIEventEnum.FriendAdd, AddFriend);
        SingleInstance<UIEventManager>.instance.AddEvent<Friend_Option_Type, long>(UIEventEnum.FriendUpdate, UpdateFriend);
        SingleInstance<UIEventManager>.instance.AddEvent<Friend_Option_Type>(UIEventEnum.FriendDelete, DeleteFriend);
        SingleInstance<UIEventManager>.instance.AddEvent<FriendItem>(UIEventEnum.FriendOperation, FriendOperation);
        SingleInstance<UIEventManager>.instance.AddEvent<FriendData>(UIEventEnum.FriendChat, FriendChat);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Social_Chat_Private_New, Social_Chat_Private_New);

        m_isChat = false;
    }

    void Start()
    {
        // Fixed labels are set once from language ids; m_numberText is overwritten later by
        // FriendInit on the Enemy tab.
        m_numberText.text           = Helpers.Language(80007);
        m_addFriendText.text        = Helpers.Language(80009);
        m_agreeText.text            = Helpers.Language(80012);
        m_refuseText.text           = Helpers.Language(80013);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<Friend_Option_Type>(UIEventEnum.FriendOption, FriendOptionOnClick);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.FriendInit, FriendFristInit);
        SingleInstance<UIEventManager>.instance.RemoveEvent<FriendItem>(UIEventEnum.FriendOnClick, FriendOnClick);
        SingleInstance<UIEventManager>.instance.RemoveEvent<Friend_Option_Type>(UIEventEnum.FriendAdd, AddFriend);
        SingleInstance<UIEventManager>.instance.RemoveEvent<Friend_Option_Type, long>(UIEventEnum.FriendUpdate, UpdateFriend);
        SingleInstance<UIEventManager>.instance.RemoveEvent<Friend_Option_Type>(UIEventEnum.FriendDelete, DeleteFriend);
        SingleInstance<UIEventManager>.instance.RemoveEvent<FriendItem>(UIEventEnum.FriendOperation, FriendOperation);
        SingleInstance<UIEventManager>.instance.RemoveEvent<FriendData>(UIEventEnum.FriendChat, FriendChat);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Social_Chat_Private_New, Social_Chat_Private_New);
    }

    public override void Show()
    {
        gameObject.SetActive(true);

        // Asks FriendManager for the initial data before a tab is chosen, so the first tab's rows
        // have something to read.
        FriendManager.instance.FirstRequestInit();

        //重置按钮
        for (int i = 0; i < m_options.Length; i++) 
            m_options[i].Normal();
        
        //按钮初始化
        if (m_options.Length > 0)
            m_options[0].ButtonOnClick();
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 切换按钮
    /// </summary>
    /// <param name="option"></param>
    private void FriendOptionOnClick(Friend_Option_Type option)
    {
        // Any tab switch returns to list mode first, even from chat mode.
        m_control1.SetActive(true);
        m_control2.SetActive(true);
        m_control3.SetActive(false);

        //重置上一次设置
        switch (m_option)
        {
            // This switch runs while m_option still holds the old tab, so only that tab's widgets
            // are hidden. Assigning m_option before it would hide the wrong group.
            case Friend_Option_Type.Friend:
                m_addFriend.SetActive(false);
                break;
            case Friend_Option_Type.Validate:
                m_agree.SetActive(false);
                m_refuse.SetActive(false);
                break;
            case Friend_Option_Type.Nearby:
                m_refresh.SetActive(false);
                break;
            case Friend_Option_Type.Enemy:
                break;
        }

        m_option = option;

        switch (m_option)
        {
            case Friend_Option_Type.Friend:
                m_addFriend.SetActive(true);

                // Shares FriendManager's list instead of copying it.
                m_friendData = FriendManager.instance.friend;

                m_numberObject.SetActive(true);
                break;
            case Friend_Option_Type.Validate:
                m_agree.SetActive(true);
                m_refuse.SetActive(true);

                m_numberObject.SetActive(false);

                // Row 0 is a placeholder FriendData built with a null first argument whenever
                // validate has entries, and the recent contacts follow in dictionary enumeration
                // order. For example, 2 validate entries and 3 recent contacts give 4 rows: the
                // placeholder plus 3 contacts. AddFriend, DeleteFriend and Social_Chat_Private_New
                // rebuild the list with this same rule.
                m_friendData = new List<FriendData>();
                if (FriendManager.instance.validate.Count > 0)
                    m_friendData.Add(new FriendData(null, default(Friend_Option_Type)));
                foreach (KeyValuePair<string, FriendData> player in FriendManager.instance.recent)
                {
                    m_friendData.Add(player.Value);
                }
                break;
            case Friend_Option_Type.Nearby:
                m_refresh.SetActive(true);

                m_friendData = FriendManager.instance.nearby;
                // Stamps the refresh time, so Update keeps the refresh button disabled until its
                // countdown reaches zero.
                FriendManager.instance.time = Helpers.time;
                m_refreshButton.isEnabled = false;
                FriendManager.instance.NearbyRefresh();

                m_numberObject.SetActive(true);
                break;
            case Friend_Option_Type.Enemy:
                m_numberObject.SetActive(true);
                break;
        }

        // With no highlighted row, Refresh finds friendId 0 and restores no highlight after a tab
        // switch.
        m_item = null;

        Refresh(m_option, true);
    }
    #region 刷新
    /// <summary>
    /// Does nothing unless the event's tab is the one on screen, so events for hidden tabs are
    /// dropped until the next tab switch rebuilds them.
    /// </summary>
    private void Refresh(Friend_Option_Type option, bool resetPanel = true)
    {
        if (m_option == option)
        {
            // The highlighted row's friendId is read before FriendInit binds rows to new data. The
            // row that now carries that id is then found and highlighted again. If the id is gone,
            // or was 0, m_item becomes null.
            long friendId = m_item != null && m_item.data != null ? m_item.data.friendId : 0;

            FriendInit(resetPanel);
            m_item = GetFriendItem(friendId);
            if (m_item != null)
                FriendOnClick(m_item);
        }
    }
    /// <summary>
    /// Handler for the FriendInit event; it always scrolls the list back to the top.
    /// </summary>
    private void FriendFristInit() { FriendInit(true); }
    /// <summary>
    /// 界面初始化
    /// </summary>
    private void FriendInit(bool resetPanel)
    {
        // The panel position, the clip offset and the SpringPanel target are all set to zero, so
        // the spring settles at the top rather than at an earlier target.
        if (resetPanel)
        {
            m_panel.transform.localPosition = Vector3.zero;
            m_panel.clipOffset = Vector2.zero;

            SpringPanel springPanel = m_panel.GetComponent<SpringPanel>();
            if (springPanel != null)
            {
                springPanel.target = Vector3.zero;
                springPanel.enabled = true;
            }
        }

        // The grid is deactivated while rows are rebuilt, and repositionNow is set before it is
        // reactivated, so UIGrid lays out the new row set once.
        m_grid.gameObject.SetActive(false);
        // The Enemy tab reads FriendManager.instance.enemydata directly; every other tab reads
        // m_friendData.
        if (m_option == Friend_Option_Type.Enemy)
            Helpers.Constitute<FriendItem>(ref m_items, FriendManager.instance.enemydata.Count, true);
        else
            Helpers.Constitute<FriendItem>(ref m_items, m_friendData.Count, true);

        if (m_option == Friend_Option_Type.Enemy)
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                if (i < FriendManager.instance.enemydata.Count)
                {
                    m_items[i].Init(m_option, FriendManager.instance.enemydata[i]);
                }
                else
                {
                    m_items[i].Reset();
                }
            }
        }
        else
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                if (i < m_friendData.Count)
                {
                    m_items[i].Init(m_option, m_friendData[i]);
                }
                else
                {
                    m_items[i].Reset();
                }
            }
        }
        m_grid.repositionNow = true;
        m_grid.gameObject.SetActive(true);

        //数字显示
        if (m_option == Friend_Option_Type.Enemy)
        {
            // The count shows enemydata's size on the Enemy tab and the friend list's size on
            // every other tab, Nearby and Validate included, formatted with the fixed second value
            // 20.
            m_numberText.text = SingleInstance<Helpers>.instance.GetLanguageString(10056);
            m_number.text = string.Format(LanguageManager.instance.GetValueById(80008), FriendManager.instance.enemydata.Count, 20);
        }
        else
        {
            m_numberText.text = Helpers.Language(80007);
            m_number.text = string.Format(LanguageManager.instance.GetValueById(80008), FriendManager.instance.friend.Count, 20);
        }
        
        //按钮可点性
        if (m_option == Friend_Option_Type.Validate)
        {
            // Agree and refuse answer the whole validate list at once, so both are enabled only
            // while it has entries.
            m_agreeButton.isEnabled = FriendManager.instance.validate.Count > 0;
            m_refuseButton.isEnabled = FriendManager.instance.validate.Count > 0;
        }
    }

    /// <summary>
    /// When the Validate tab is on screen, this ignores option and rebuilds that tab: in chat mode
    /// it rebuilds the rows in place and reopens the request view, and in list mode it repeats the
    /// tab switch. Otherwise it refreshes the list only if option is the current tab.
    /// </summary>
    private void AddFriend(Friend_Option_Type option)
    {
        //验证状态下，增加处理
        if (m_option == Friend_Option_Type.Validate && gameObject.activeInHierarchy)
        {
            if (m_control3.activeSelf)
            {
                m_control1.SetActive(false);
                m_control2.SetActive(false);
                m_control3.SetActive(true);

                // Clearing in place is allowed here because on the Validate tab m_friendData is
                // the list FriendOptionOnClick built, not FriendManager's.
                m_friendData.Clear();
                if (FriendManager.instance.validate.Count > 0)
                    m_friendData.Add(new FriendData(null, default(Friend_Option_Type)));
                foreach (KeyValuePair<string, FriendData> player in FriendManager.instance.recent)
                {
                    m_friendData.Add(player.Value);
                }

                // Same sequence FriendOperation uses for a friendId 0 row: m_min is shown with row
                // 0 selected, its second part is filled from validate, and the chat view is
                // hidden.
                m_min.Show();
                m_min.Show1(true);
                m_chat.Hide();
                m_min.Init(m_friendData);
                m_min.Select(0);
                m_min.Init2(FriendManager.instance.validate);
            }
            else
            {
                FriendOptionOnClick(m_option);
            }

            return;
        }

        Refresh(option, true);
    }

    /// <summary>
    /// Updates one row in place through UpdateSet. Nothing happens if the tab differs, the id is 0,
    /// or no row carries the id.
    /// </summary>
    private void UpdateFriend(Friend_Option_Type option, long friendId)
    {
        if (m_option == option)
        {
            FriendItem item = GetFriendItem(friendId);
            if (item != null)
            {
                item.UpdateSet();
            }
        }
    }

    private void DeleteFriend(Friend_Option_Type option)
    {
        //验证状态
        if (m_option == Friend_Option_Type.Validate)
        {
            // On Validate the rows and m_min are rebuilt. Row 0 stays selected, which is the
            // placeholder when validate has entries.
            m_friendData.Clear();
            if (FriendManager.instance.validate.Count > 0)
                m_friendData.Add(new FriendData(null, default(Friend_Option_Type)));
            foreach (KeyValuePair<string, FriendData> player in FriendManager.instance.recent)
            {
                m_friendData.Add(player.Value);
            }
            m_min.Init(m_friendData);
            m_min.Select(0);
            m_min.Init2(FriendManager.instance.validate);

            // With validate entries left, the request view stays open. With none, the first recent
            // contact opens in chat. With no rows at all, nothing opens.
            if (FriendManager.instance.validate.Count > 0){ }
            else if (m_friendData.Count > 0)
                FriendChat(m_friendData[0]);

            return;
        }

        // resetPanel is false so the list keeps its scroll position after a removal instead of
        // jumping to the top.
        Refresh(option, false);
        //自动移动panel
        if (m_items.Count > 0)
        {
            FriendItem item = m_items[m_items.Count - 1];
            // offset is how far the last row's bottom lies below 98% of the panel height. For
            // example, a last row at y = -500 with collider height 80 in a 400-high panel gives
            // 500 + 80 - 392 = 188. If the list is longer than the view (offset > 0) and the panel
            // has scrolled to or past the last row's top (z <= 0), the spring pulls it back to
            // 188. A list that fits springs to zero.
            float offset = item.transform.localPosition.y * -1 + item.collider.size.y - m_panel.height * 0.98f;

            SpringPanel springPanel = m_panel.GetComponent<SpringPanel>();
            if (springPanel != null && offset > 0)
            {
                float z = item.transform.localPosition.y * -1 - m_panel.transform.localPosition.y;

                if (z <= 0)
                {
                    springPanel.target = Vector3.up * offset;
                    springPanel.enabled = true;
                }
            }
            else if (springPanel != null)
            {
                springPanel.target = Vector3.zero;
                springPanel.enabled = true;
            }
        }
    }

    /// <summary>
    /// The current row is marked by being Disabled, and the previous one is set back to Normal
    /// first, so at most one row carries the mark.
    /// </summary>
    private void FriendOnClick(FriendItem item)
    {
        if (m_item != null)
        {
            m_item.Normal();
        }

        m_item = item;
        m_item.Disabled();
    }

    #endregion

    #region  按钮
    public void AddFriendOnClick()
    {
        // Opens the separate add-friend panel; the request is sent from there.
        m_addNewFriend.Show();
    }

    public void AgreeOnClick()
    {
        // Sends one c2gs_respond_add_friend with respond 1 for each validate entry. The list
        // itself is not changed here.
        List<FriendData> list = FriendManager.instance.validate;
        for (int i = 0; i < list.Count; i++)
        {
            c2gs_respond_add_friend asks = new c2gs_respond_add_friend();
            asks.player_id = list[i].friendId;
            asks.respond = 1;
            SingleInstance<MapServer>.instance.Send(asks, GameCode.cmd_c2gs_respond_add_friend);
        }
    }

    public void RefuseOnClick()
    {
        // Same loop as AgreeOnClick with respond 0.
        List<FriendData> list = FriendManager.instance.validate;
        for (int i = 0; i < list.Count; i++)
        {
            c2gs_respond_add_friend asks = new c2gs_respond_add_friend();
            asks.player_id = list[i].friendId;
            asks.respond = 0;
            SingleInstance<MapServer>.instance.Send(asks, GameCode.cmd_c2gs_respond_add_friend);
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void RefreshOnClick()
    {
        // Same three steps as entering the Nearby tab, then redraws the current rows from the top.
        FriendManager.instance.time = Helpers.time;
        m_refreshButton.isEnabled = false;
        FriendManager.instance.NearbyRefresh();
        Refresh(m_option, true);
    }
    #endregion

    void Update()
    {
        // Runs every frame, even when the refresh widget is hidden. The time left is 10 minus the
        // time since FriendManager.instance.time, or 0 once more than 10 has passed. For example,
        // 3.2 elapsed shows CeilToInt(6.8) = 7. At 0 the button is enabled again.
        float time = (Helpers.time - FriendManager.instance.time);
        time = time > 10 ? 0 : 10 - time;
        m_refreshText.text = string.Format(LanguageManager.instance.GetValueById(80015), Mathf.CeilToInt(time));

        if (time == 0 && !m_refreshButton.isEnabled)
        {
            m_refreshButton.isEnabled = true;
        }
    }

    void FriendChat(FriendData data)
    {
        // Kept for DeleteOnClick, which removes this contact.
        m_temp = data;

        // Outside Validate, this first switches m_fs to recent contacts and reloads m_min. On
        // Validate, m_min is reloaded only when m_isChat was set by FriendOperation.
        if (m_option != Friend_Option_Type.Validate)
        {
            m_fs.RecentContactsOnClick();

            m_min.Init(m_friendData);
        }
        else
        {
            if (m_isChat)
                m_min.Init(m_friendData);
        }

        m_control1.SetActive(false);
        m_control2.SetActive(false);
        m_control3.SetActive(true);

        m_min.Hide();
        m_min.Show1(true);

        // The target is found by name, not friendId, and index is its row in m_min. If no name
        // matches, no chat is started and nothing is selected, but the chat view is still shown.
        int index = 0;
        foreach (FriendData d in m_friendData)
        {
            if (d.name == data.name)
            {
                m_chat.StartChat(d);
                m_min.Select(index);
                break;
            }

            index++;
        }

        m_chat.Show();

        // The flag is used up by this call, so later FriendChat events on Validate do not reload
        // m_min unless FriendOperation sets it again.
        m_isChat = false;
    }

    void Social_Chat_Private_New()
    {
        // Acts only while the panel is active on the Validate tab. In list mode it repeats the tab
        // switch.
        if (gameObject.activeInHierarchy && m_option == Friend_Option_Type.Validate)
        {
            if (m_control3.activeInHierarchy)
            {
                // The highlighted row's id is saved before the rows are rebuilt. The row that
                // m_min.Get then finds for it is clicked again: recent-contact rows through
                // OperationOnClick, all others through ButtonOnClick.
                m_lateId = m_item != null && m_item.data != null ? m_item.data.friendId : -1;

                m_friendData.Clear();
                if (FriendManager.instance.validate.Count > 0)
                    m_friendData.Add(new FriendData(null, default(Friend_Option_Type)));
                foreach (KeyValuePair<string, FriendData> player in FriendManager.instance.recent)
                {
                    m_friendData.Add(player.Value);
                }

                m_min.Init(m_friendData);

                FriendItem item = m_min.Get(m_lateId, m_friendData.Count);

                if (item != null)
                {
                    if (item.data.option == Friend_Option_Type.Recent)
                        item.OperationOnClick();
                    else
                        item.ButtonOnClick();
                }
            }
            else
            {
                FriendOptionOnClick(m_option);
            }
        }
    }

    public void DeleteOnClick()
    {
        // Removes the last chat target by name from FriendManager.recent, from m_friendData and
        // from SMSManager.privateData. It then raises Social_Chat_Private_Init.
        if (m_temp != null)
        {
            FriendManager.instance.recent.Remove(m_temp.name);
            foreach (FriendData d in m_friendData)
            {
                // Only the first row with the name is removed. The break right after Remove is
                // needed because a List enumerator throws if iteration continues after the list is
                // changed.
                if (d.name == m_temp.name)
                {
                    m_friendData.Remove(d);
                    break;
                }
            }
            m_min.Init(m_friendData);

            // If rows remain, the first is selected. If none remain, the tab switch returns to
            // list mode.
            if (m_friendData.Count > 0)
                m_min.SelectItem(0);
            else
                FriendOptionOnClick(m_option);

            SMSManager.instance.privateData.Remove(m_temp.name);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Chat_Private_Init);
        }
    }

    /// <summary>
    /// 私聊
    /// </summary>
    /// <param name="item"></param>
    private void FriendOperation(FriendItem item)
    {
        // The Validate tab shows no menu and switches to chat mode instead. A row with friendId 0
        // opens the request view; any other row opens a private chat, with m_isChat set so
        // FriendChat reloads m_min.
        if (m_option == Friend_Option_Type.Validate)
        {
            m_control1.SetActive(false);
            m_control2.SetActive(false);
            m_control3.SetActive(true);

            if (item.data.friendId == 0)
            {
                m_min.Show();
                m_min.Show1(true);
                m_chat.Hide();
                m_min.Init(m_friendData);
                m_min.Select(0);
                m_min.Init2(FriendManager.instance.validate);
            }
            else
            {
                m_isChat = true;
                Helpers.PrivateChat(item.data);
            }

            return;
        }

        // The menu is rebuilt on each click, and private chat is always its first entry. On tabs
        // other than Enemy, an add entry appears for non-friends whose row is not a Validate
        // entry. An invite entry appears unless the player has a team that already contains the
        // target.
        m_menu.Clear();

        m_menu.AddItem(Helpers.Language(80017), (s) => { Helpers.PrivateChat(item.data); });
        if (m_option == Friend_Option_Type.Enemy)
        {
            // The first enemy entry asks for confirmation with the enemy's name. On OK, it checks
            // the package count of item 40000013. If the count is zero, a second hint offers to
            // close the social UI and open the mall. Otherwise, an offline target gets a message,
            // and an online one is sent c2gs_revenge_army before the social system closes.
            m_menu.AddItem(SingleInstance<Helpers>.instance.GetLanguageString(10057), (s) =>
            {
                if (item != null)
                {
                    string ok = LanguageManager.instance.GetValueById(70001);
                    string cancel = LanguageManager.instance.GetValueById(70002);

                    // The language text holds the two characters "/n", which are turned into real
                    // newlines before the name is inserted.
                    string str = string.Format(SingleInstance<Helpers>.instance.GetLanguageString(10059).Replace("/n", "\n"), item.data.m_name);
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_SingleBtn_Nocallback, str, cancel, delegate()
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    }, ok, delegate()
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        int itemNum = GameGlobalData.instance.playerData.m_items.GetPackageIDItemNum(40000013);
                        if (itemNum == 0)
                        {
                            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_SingleBtn_Nocallback, SingleInstance<Helpers>.instance.GetLanguageString(900248), cancel, delegate()
                            {
                                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            }, ok, delegate()
                            {
                                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                                SingleInstance<UIManager>.instance.CloseUI<UISocialSystem>(PanelShowStyle.Nomal);
                                SingleInstance<UIManager>.instance.OpenUI<UIMall>(PanelShowStyle.Nomal);
                                SingleInstance<UIManager>.instance.PushRelevan<UIMall, UISocialSystem>();
                            });
                        }
                        else
                        {
                            if (item.data != null && item.data.online == Online_State_Type.Offline)
                            {
                                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(10062));
                                return;
                            }
                            c2gs_revenge_army temp = new c2gs_revenge_army();
                            temp.player_id = item.data.friendId;
                            SingleInstance<MapServer>.instance.Send(temp, GameCode.cmd_c2gs_revenge_army);
                            SingleInstance<UIManager>.instance.Close<UISocialSystem>(PanelShowStyle.Nomal);
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        }
                    });
                }
            });
            // The second enemy entry asks for confirmation, then sends c2gs_del_army unless the
            // target is offline, in which case a message is shown instead.
            m_menu.AddItem(SingleInstance<Helpers>.instance.GetLanguageString(10058), (s) =>
            {
                if (item != null)
                {
                    string ok = LanguageManager.instance.GetValueById(70001);
                    string cancel = LanguageManager.instance.GetValueById(70002);

                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_SingleBtn_Nocallback, SingleInstance<Helpers>.instance.GetLanguageString(10063), cancel, delegate()
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    }, ok, delegate()
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        if (item.data != null && item.data.online == Online_State_Type.Offline)
                        {
                            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(10062));
                            return;
                        }
                        c2gs_del_army temp = new c2gs_del_army();
                        temp.player_id = item.data.friendId;
                        SingleInstance<MapServer>.instance.Send(temp, GameCode.cmd_c2gs_del_army);
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    });
                }
            });
        }
        else
        {
            //不是好友，增加添加好友的选项
            if (!FriendManager.instance.HaveFriend(item.data.friendId) && item.data.option != Friend_Option_Type.Validate)
                m_menu.AddItem(Helpers.Language(80016), (s) => { AddFriend(item.data.friendId); });

            //不是队员，增加邀请组队的选项
            if (!TeamManager.instance.HaveTeam() || (TeamManager.instance.HaveTeam() && !TeamManager.instance.HaveID(item.data.friendId)))
                m_menu.AddItem(Helpers.Language(80018), (s) => { Team(item.data.friendId); });

            // Delete is offered only on the Friend tab and goes through the confirmation in
            // DeleteFriend(long, string).
            if (m_option == Friend_Option_Type.Friend)
                m_menu.AddItem(Helpers.Language(80020), (s) => { DeleteFriend(item.data.friendId, item.data.name); });
        }

        // The menu opens at the clicked row with its first entry hovered.
        m_menu.SetPosition(item.transform.position);
        m_menu.Show(true);
        m_menu.SelectHover(0);
    }

    /// <summary>
    /// Sets the outgoing channel to private, replaces UISocial with UISocialSystem on its Chat
    /// page, and links the two with PushRelevan.
    /// </summary>
    private void PrivateChat(string name)
    {
        SMSManager.instance.sendChannel = CommonEnum.ChatChannel_Type.Private;
        SingleInstance<UIManager>.instance.CloseUI<UISocial>(PanelShowStyle.CenterScaleBigNomal);
        SingleInstance<UIManager>.instance.OpenUI<UISocialSystem>(PanelShowStyle.Nomal).WillShow(SocialSystem_Type.Chat);
        SingleInstance<UIManager>.instance.PushRelevan<UISocialSystem, UISocial>();
    }

    /// <summary>
    /// Overload of the AddFriend event handler that takes a player id and only sends
    /// c2gs_add_friend; the list updates through later events.
    /// </summary>
    void AddFriend(long playerId)
    {
        c2gs_add_friend temp = new c2gs_add_friend();
        temp.player_id = playerId;
        SingleInstance<MapServer>.instance.Send(temp, GameCode.cmd_c2gs_add_friend);
    }

    /// <summary>
    /// Sends a team invite for the given player.
    /// </summary>
    void Team(long playerId)
    {
        c2gs_invite_team t = new c2gs_invite_team();
        t.invitee_id = playerId;
        SingleInstance<MapServer>.instance.Send(t, GameCode.cmd_c2gs_invite_team);
    }

    /// <summary>
    /// Overload of the DeleteFriend event handler. It shows a two-button hint with the name, and
    /// only the OK button sends c2gs_del_friend.
    /// </summary>
    void DeleteFriend(long playerId, string name)
    {
        SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_DoubleBtn, string.Format(Helpers.Language(80025), name), Helpers.Language(70002), () =>
        {
            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
        }, Helpers.Language(70001), () =>
        {
            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            c2gs_del_friend temp = new c2gs_del_friend();
            temp.player_id = playerId;
            SingleInstance<MapServer>.instance.Send(temp, GameCode.cmd_c2gs_del_friend);
        });
    }

    /// <summary>
    /// Linear search over the pooled rows. friendId 0 stands for no selection and returns null, and
    /// rows with null data are skipped.
    /// </summary>
    FriendItem GetFriendItem(long friendId)
    {
        if (friendId != 0)
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                if (m_items[i].data != null && m_items[i].data.friendId == friendId)
                {
                    return m_items[i];
                }
            }
        }

        return null;
    }
}
