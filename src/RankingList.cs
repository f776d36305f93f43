/*
 * Drives the ranking-list window. Awake subscribes its handlers to the UIRankingListBroadcastEvent
 * singleton. A Show broadcast lays out the side buttons and re-selects the stored list type and
 * class tab. Choosing a list type hides the old list's header and rows, shows the new ones and
 * fills them from RankingListDataManager through one coroutine per list kind, each placing one row
 * per frame. Fighting and Level lists also have class tabs that pick a per-class data set.
 * Clicking a player's name opens a menu whose entries send chat, look-up, friend or team requests
 * for that player.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using System.Collections;
using System.Collections.Generic;
using UnityCommon;
using UnityEngine;

/// <summary>
/// Only the click handlers change m_type and m_toptype, so Show re-selects whatever list and tab
/// were chosen last. m_rankingButton and m_topBtn hold the buttons currently drawn as selected.
/// </summary>
public class RankingList : MonoBehaviour
{
    #region Fileds
    // 名次间间距
    [SerializeField]
    private Vector3 m_margin;

    /// <summary>
    /// Every list-type choice turns this off. Only WingCoroutine turns it on, when a wing row is
    /// left without data.
    /// </summary>
    [SerializeField]
    private GameObject Tips;

    // 战力排行榜
    [SerializeField]
    private UnityEngine.GameObject m_fightingTitle;
    /// <summary>
    /// Row container for the Fighting list. m_fightingTitle is the header for both this and
    /// m_level.
    /// </summary>
    [SerializeField]
    private UnityEngine.GameObject m_fighting;
    /// <summary>
    /// Written by SetMyRank with either the player's own place or, when the ranking is 0, a
    /// localized text.
    /// </summary>
    [SerializeField]
    private UILabel m_myRank;

    /// <summary>
    /// Shown instead of m_myRan, and only for the Faction list.
    /// </summary>
    [SerializeField]
    private UnityEngine.GameObject m_myFaction;

    [SerializeField]
    private UnityEngine.GameObject m_myRan;


    /// <summary>
    /// RankingListOnClick selects this tab whenever Fighting or Level is chosen, which drops any
    /// earlier class filter.
    /// </summary>
    [SerializeField]
    private TopList       m_all; // 全部排行顶部按钮
    /// <summary>
    /// Parent of the class tabs. It is visible only while Fighting or Level is the current list.
    /// </summary>
    [SerializeField]
    private UnityEngine.GameObject m_topList; // 全部顶部按钮列表

    // 天下第一
    [SerializeField]
    private UnityEngine.GameObject m_factionTitle;
    [SerializeField]
    private UnityEngine.GameObject m_moneyTitle;
    [SerializeField]
    private UnityEngine.GameObject m_purgaryTitle;
    [SerializeField]
    private UnityEngine.GameObject m_wingsTitle; // 神兵天赋
    // 菜单选项
    [SerializeField]
    private Menu m_menu;
    // 选择背景
    [SerializeField]
    private UnityEngine.GameObject m_selected;
    // 悬浮面板
    [SerializeField]
    private UIPanel m_panel;
    // 间距
    [SerializeField]
    private Vector3 m_offset;
    // 当前列表类型
    private RankingList_Type m_type = RankingList_Type.Fighting;

    // 战力排行榜
    [SerializeField]
    private UnityEngine.GameObject m_level;
    [SerializeField]
    private UnityEngine.GameObject m_faction;
    [SerializeField]
    private UnityEngine.GameObject m_money;
    [SerializeField]
    private UnityEngine.GameObject m_purgary;
    [SerializeField]
    private UnityEngine.GameObject m_wing;
    // 战力排行榜
    [SerializeField]
    // 排行列表项
    private List<RankingListItem> m_rankingList;
    /// <summary>
    /// Each list kind keeps its own row list. Rows are reused across refreshes, and rows past the
    /// data count are Reset rather than filled.
    /// </summary>
    [SerializeField]
    private List<RankingListItem> m_levelList;
    [SerializeField]
    private List<FactionListItem> m_factionList;
    [SerializeField]
    private List<MoneyListItem> m_moneyList;
    [SerializeField]
    private List<PurgaryListItem> m_purgaryList;
    [SerializeField]
    private List<WingListItem> m_wingsList;
    // 排行榜列表按钮
    [SerializeField]
    private List<RankingButton> m_rankings;

    /// <summary>
    /// Last data set handed to the Fighting or Level coroutine. The other coroutines leave it
    /// unchanged.
    /// </summary>
    private RankingData m_curListData;
    /// <summary>
    /// Side button currently drawn as selected. It is kept so the next choice can return it to
    /// Normal; it is null until the first choice.
    /// </summary>
    private RankingButton m_rankingButton;
    // 全部排行顶部按钮列表
    [SerializeField]
    private List<TopList> m_rankingsTop;
    /// <summary>
    /// Class tab currently drawn as selected, kept for the same reason. It may be null before the
    /// first tab choice, hence the null checks.
    /// </summary>
    private TopList m_topBtn;
    /// <summary>
    /// Unlike m_type, this has no initializer, so it holds the enum's default value until a tab is
    /// chosen.
    /// </summary>
    private RankingTop_Type m_toptype;
    #endregion

    #region Unity method

    /// <summary>
    /// Each registration here has a matching removal in OnDestroy with the same event and method,
    /// so keep both lists in step. The four NameOnClick overloads sit under separate events because
    /// each item kind passes its own argument type; the generic parameter picks the overload.
    /// </summary>
    private void Awake()
    {
        // 注册事件
        SingleInstance<UIRankingListBroadcastEvent>.instance.AddEvent(RankingListBroadcast.Show, Show);
        SingleInstance<UIRankingListBroadcastEvent>.instance.AddEvent<RankingButton>(RankingListBroadcast.RankingListOption, RankingListOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.AddEvent<Transform>(RankingListBroadcast.ItemButtonClick, ItemOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.AddEvent<RankingListItem>(RankingListBroadcast.NameButtonClick, NameOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.AddEvent<MoneyListItem>(RankingListBroadcast.NameButtonClickM, NameOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.AddEvent<PurgaryListItem>(RankingListBroadcast.NameButtonClickP, NameOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.AddEvent<WingListItem>(RankingListBroadcast.NameButtonClickW, NameOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.AddEvent<TopList>(RankingListBroadcast.TopListOption, TopListOnClick);

    }

    /// <summary>
    /// Runs once after Awake, before the first frame update, and starts the data manager's update
    /// check.
    /// </summary>
    private void Start()
    {
        SingleInstance<RankingListDataManager>.instance.StartUpdateCheck();
    }

    private void OnDestroy()
    {
        // 注销事件
        SingleInstance<UIRankingListBroadcastEvent>.instance.RemoveEvent(RankingListBroadcast.Show, Show);
        SingleInstance<UIRankingListBroadcastEvent>.instance.RemoveEvent<RankingButton>(RankingListBroadcast.RankingListOption, RankingListOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.RemoveEvent<Transform>(RankingListBroadcast.ItemButtonClick, ItemOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.RemoveEvent<RankingListItem>(RankingListBroadcast.NameButtonClick, NameOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.RemoveEvent<MoneyListItem>(RankingListBroadcast.NameButtonClickM, NameOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.RemoveEvent<PurgaryListItem>(RankingListBroadcast.NameButtonClickP, NameOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.RemoveEvent<WingListItem>(RankingListBroadcast.NameButtonClickW, NameOnClick);
        SingleInstance<UIRankingListBroadcastEvent>.instance.RemoveEvent<TopList>(RankingListBroadcast.TopListOption, TopListOnClick);

    }

    /// <summary>
    /// Handles the Show broadcast and can also be run from the component's context menu in the
    /// editor. Buttons whose index reports inactive get no slot, so the active ones stack without
    /// gaps.
    /// </summary>
    [ContextMenu("Show")]
    private void Show()
    {
        Vector3 pos = Vector3.zero;
        // Re-selecting the list type resets the tab to all classes, so the stored tab is kept aside
        // and re-applied below.
        RankingTop_Type toptype = m_toptype;
        for (int i = 0; i < m_rankings.Count; i++)
        {
            // Button i takes its active flag from the data manager's entry i, so the order of
            // m_rankings must match the manager's indices.
            m_rankings[i].Init(SingleInstance<RankingListDataManager>.instance.GetActive(i));

            if (m_rankings[i].active)
            {
                // Only the button of the current type is re-selected, which rebuilds its list. If
                // that button is inactive, no list is rebuilt and the panels already showing stay
                // as they were.
                if(m_rankings[i].type == m_type)
                {
                    RankingListOnClick(m_rankings[i]);
                }
                else
                {
                    m_rankings[i].Normal();
                }

                m_rankings[i].transform.localPosition = pos;

                // Example: with m_margin (0,60,0), the first three active buttons sit at y 0, -60
                // and -120.
                pos -= m_margin;
            }
        }

        m_toptype = toptype;
        // Tabs are not repositioned. The tab matching m_toptype is clicked again, which reloads
        // Fighting or Level data for that class; for other list types TopListOnClick only marks
        // the tab and resets the scroll.
        for (int i = 0; i < m_rankingsTop.Count; i++)
        {
            if(m_rankingsTop[i].active)
            {
                if (m_rankingsTop[i].type == m_toptype)
                {
                    TopListOnClick(m_rankingsTop[i]);
                }
                else
                {
                    m_rankingsTop[i].Normal();
                }
            }
           
        }

        // This flag on the data manager is raised only after the buttons, lists and tabs are set
        // up.
        SingleInstance<RankingListDataManager>.instance.m_msg = true;
    }

    #endregion

    #region Data

    // 更新排行榜信息
    private void RankingListUpdate(RankingData rankingData, bool show = true)
    {
        // At every call site show is !Enabled(...), so rows are filled only when Enabled returns
        // false. Otherwise every existing row is Reset and nothing is placed.
        if (show)
        {
            // The coroutine is started by its method name as a string, so the compiler does not
            // check that this name still matches FightingCoroutine.
            StartCoroutine("FightingCoroutine", rankingData);
        }
        else
        {
            for (int i = 0; i < m_rankingList.Count; i++)
            {
                m_rankingList[i].Reset();
            }
        }
    }

    /// <summary>
    /// Fills one row per frame. Each pass initialises row i from data entry i at -i times m_offset,
    /// then yields. Example: m_offset (0,80,0) with 3 entries puts rows at y 0, -80 and -160, over
    /// three frames.
    /// </summary>
    private IEnumerator FightingCoroutine(RankingData rankingData)
    {
        // Constitute gets the row list by ref, along with the entry count, before the loop reads
        // m_rankingList.Count. Any row the loop reaches past the last entry is Reset.
        Helpers.Constitute(ref m_rankingList, rankingData.data.Count, false);
        m_curListData = rankingData;
        Vector3 position = Vector3.zero;
        for (int i = 0; i < m_rankingList.Count; i++)
        {
            if (i < rankingData.data.Count)
            {
                m_rankingList[i].Init(rankingData.data[i]);
                m_rankingList[i].transform.localPosition = position;

                position -= m_offset;
            }
            else
            {
                m_rankingList[i].Reset();
            }
            yield return 0;
        }
    }


    // 更新排行榜信息
    private void LevelListUpdate(RankingData rankingData, bool show = true)
    {
        // Same pattern as RankingListUpdate, applied to the Level rows.
        if (show)
        {
            StartCoroutine("LevelCoroutine", rankingData);
        }
        else
        {
            for (int i = 0; i < m_levelList.Count; i++)
            {
                m_levelList[i].Reset();
            }
        }
    }

    /// <summary>
    /// Same as FightingCoroutine but on m_levelList. It also records the data set in m_curListData.
    /// </summary>
    private IEnumerator LevelCoroutine(RankingData rankingData)
    {
        Helpers.Constitute(ref m_levelList, rankingData.data.Count, false);
        m_curListData = rankingData;
        Vector3 position = Vector3.zero;
        for (int i = 0; i < m_levelList.Count; i++)
        {
            if (i < rankingData.data.Count)
            {
                m_levelList[i].Init(rankingData.data[i]);
                m_levelList[i].transform.localPosition = position;

                position -= m_offset;
            }
            else
            {
                m_levelList[i].Reset();
            }
            yield return 0;
        }
    }

    // 更新天下第一排行榜信息
    private void FactionRankingListUpdate(RankingData rankingData, bool show = true)
    {
        if (show)
        {
            StartCoroutine("FactionCoroutine", rankingData);
        }
        else
        {
            for (int i = 0; i < m_factionList.Count; i++)
            {
                m_factionList[i].Reset();
            }
        }
    }

    /// <summary>
    /// Faction rows are filled from the same RankingData entries through FactionListItem.Init.
    /// Neither this coroutine nor the Purgatory, Money and Wing ones touch m_curListData.
    /// </summary>
    private IEnumerator FactionCoroutine(RankingData rankingData)
    {
        Helpers.Constitute(ref m_factionList, rankingData.data.Count, false);
        Vector3 position = Vector3.zero;
        for (int i = 0; i < m_factionList.Count; i++)
        {
            if (i < rankingData.data.Count)
            {
                m_factionList[i].Init(rankingData.data[i]);
                m_factionList[i].transform.localPosition = position;

                position -= m_offset;
            }
            else
            {
                m_factionList[i].Reset();
            }
            yield return 0;
        }
    }


    // 更新斗法 排行榜信息
    private void PurgaryRankingListUpdate(RankingData rankingData, bool show = true)
    {
        if (show)
        {
            StartCoroutine("PurgaryCoroutine", rankingData);
        }
        else
        {
            for (int i = 0; i < m_purgaryList.Count; i++)
            {
                m_purgaryList[i].Reset();
            }
        }
    }

    /// <summary>
    /// Same placement as the other coroutines, on the Purgatory rows.
    /// </summary>
    private IEnumerator PurgaryCoroutine(RankingData rankingData)
    {
        Helpers.Constitute(ref m_purgaryList, rankingData.data.Count, false);
        Vector3 position = Vector3.zero;
        for (int i = 0; i < m_purgaryList.Count; i++)
        {
            if (i < rankingData.data.Count)
            {
                m_purgaryList[i].Init(rankingData.data[i]);
                m_purgaryList[i].transform.localPosition = position;

                position -= m_offset;
            }
            else
            {
                m_purgaryList[i].Reset();
            }
            yield return 0;
        }
    }

    // 更新财富第一排行榜信息
    private void MoneyRankingListUpdate(RankingData rankingData, bool show = true)
    {
        if (show)
        {
            StartCoroutine("MoneyCoroutine", rankingData);
        }
        else
        {
            for (int i = 0; i < m_moneyList.Count; i++)
            {
                m_moneyList[i].Reset();
            }
        }
    }

    /// <summary>
    /// Same placement as the other coroutines, on the Money rows.
    /// </summary>
    private IEnumerator MoneyCoroutine(RankingData rankingData)
    {
        Helpers.Constitute(ref m_moneyList, rankingData.data.Count, false);
        Vector3 position = Vector3.zero;
        for (int i = 0; i < m_moneyList.Count; i++)
        {
            if (i < rankingData.data.Count)
            {
                m_moneyList[i].Init(rankingData.data[i]);
                m_moneyList[i].transform.localPosition = position;

                position -= m_offset;
            }
            else
            {
                m_moneyList[i].Reset();
            }
            yield return 0;
        }
    }


    // 更新神兵天赋排行榜信息
    private void WingRankingListUpdate(RankingData rankingData, bool show = true)
    {
        if (show)
        {
            StartCoroutine("WingCoroutine", rankingData);
        }
        else
        {
            for (int i = 0; i < m_wingsList.Count; i++)
            {
                m_wingsList[i].Reset();
            }
        }
    }


    /// <summary>
    /// Same placement as the other coroutines, with one difference: each row past the last entry is
    /// Reset and also switches Tips on. Tips therefore appears only when the wing data has fewer
    /// entries than there are rows.
    /// </summary>
    private IEnumerator WingCoroutine(RankingData rankingData)
    {
        Helpers.Constitute(ref m_wingsList, rankingData.data.Count, false);
        Vector3 position = Vector3.zero;
        for (int i = 0; i < m_wingsList.Count; i++)
        {
            if (i < rankingData.data.Count)
            {
                m_wingsList[i].Init(rankingData.data[i]);
                m_wingsList[i].transform.localPosition = position;
                position -= m_offset;
            }
            else
            {
                m_wingsList[i].Reset();
                Tips.SetActive(true);
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Handles a class-tab click and the re-selection from Show. The previous tab returns to Normal
    /// and the new one is Disabled, so the active tab cannot be clicked again. Each tab reads its
    /// own class data set, and Enabled is queried with m_type offset by 0, 1, 2 or 3 for All,
    /// Warrior, Master and Taoist.
    /// </summary>
    private void TopListOnClick(TopList toprank)
    {
        m_toptype = toprank.type;

        if (m_topBtn != null)
        {
            m_topBtn.Normal();
        }
        m_topBtn = toprank;
        m_topBtn.Disabled();

        List<RankingListData> listdata = new List<RankingListData>();

        listdata.Clear();
        // Only Fighting and Level have per-class data. For any other m_type the inner branches do
        // nothing, and only the tab look and the reset below take effect.
        switch (m_toptype)
        {
            case RankingTop_Type.All:

                 if (m_type == RankingList_Type.Fighting) { 
                RankingListUpdate(SingleInstance<RankingListDataManager>.instance.fightings, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type)); 
                SetMyRank(SingleInstance<RankingListDataManager>.instance.fightings);  //刷新我的名次
                }
                 else if (m_type == RankingList_Type.Level) 
                 { 
                     LevelListUpdate(SingleInstance<RankingListDataManager>.instance.level, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type));
                
                SetMyRank(SingleInstance<RankingListDataManager>.instance.level);
                 }

                break;

            case RankingTop_Type.Warrior:
                if (m_type == RankingList_Type.Fighting)
                {
                    // m_type+1 is arithmetic on the RankingList_Type enum. The result goes to
                    // Enabled as is.
                    RankingListUpdate(SingleInstance<RankingListDataManager>.instance.fightingsW, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type+1)); 
                    SetMyRank(SingleInstance<RankingListDataManager>.instance.fightingsW);  //刷新我的名次
                }
                 else if (m_type == RankingList_Type.Level) 
                 {
                     LevelListUpdate(SingleInstance<RankingListDataManager>.instance.levelW, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type + 1));

                     SetMyRank(SingleInstance<RankingListDataManager>.instance.levelW);
                 }

                break;

            case RankingTop_Type.Master:
                if (m_type == RankingList_Type.Fighting)
                {
                    RankingListUpdate(SingleInstance<RankingListDataManager>.instance.fightingsM, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type + 2));
                    SetMyRank(SingleInstance<RankingListDataManager>.instance.fightingsM);  //刷新我的名次
                }
                 else if (m_type == RankingList_Type.Level) 
                 {
                     LevelListUpdate(SingleInstance<RankingListDataManager>.instance.levelM, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type + 2));

                     SetMyRank(SingleInstance<RankingListDataManager>.instance.levelM);
                 }
               
                break;

            case RankingTop_Type.Taoist:
               
                if (m_type == RankingList_Type.Fighting)
                {
                    RankingListUpdate(SingleInstance<RankingListDataManager>.instance.fightingsT, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type + 3));
                    SetMyRank(SingleInstance<RankingListDataManager>.instance.fightingsT);  //刷新我的名次
                }
                 else if (m_type == RankingList_Type.Level) 
                 {
                     LevelListUpdate(SingleInstance<RankingListDataManager>.instance.levelT, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type + 3));
                     SetMyRank(SingleInstance<RankingListDataManager>.instance.levelT);
                 }

                break;
        }

        // Closing the name menu and hiding the highlight drops any selection that pointed at a row
        // of the previous data.
        m_menu.Close();

        m_selected.SetActive(false);

        
        // Local position and clip offset are both zeroed, returning the scroll view to its
        // starting position.
        m_panel.transform.localPosition = Vector3.zero;
        m_panel.clipOffset = Vector2.zero;

        // If a SpringPanel is attached, its target is zeroed too, so a spring still running does
        // not pull the panel back toward an old target.
        SpringPanel resetPos = m_panel.transform.GetComponent<SpringPanel>();
        if (resetPos != null)
        {
            resetPos.target = Vector3.zero;
        }
    }

    /// <summary>
    /// Switches the visible list. Shared widgets are hidden first, then the old type's header and
    /// rows. That second step must run before m_type is overwritten, because its switch reads the
    /// old value; moving the assignment up would leave the old list on screen.
    /// </summary>
    private void RankingListOnClick(RankingButton rank)
    {
        m_myFaction.SetActive(false);
        m_myRan.SetActive(false);
        m_topList.SetActive(false);
        Tips.SetActive(false);

        #region 隐藏各排行榜
        switch (m_type)
        {
            case RankingList_Type.Fighting:
                m_fightingTitle.SetActive(false);
                m_fighting.SetActive(false);
                break;
            case RankingList_Type.Level:
                m_fightingTitle.SetActive(false);
                m_level.SetActive(false);
                break;
            case RankingList_Type.Wing:
                m_wingsTitle.SetActive(false);
                m_wing.SetActive(false);
                break;
            case RankingList_Type.Money:
                m_moneyTitle.SetActive(false);
                m_money.SetActive(false);
                break;
            
            case RankingList_Type.Faction:
                m_factionTitle.SetActive(false);
                m_faction.SetActive(false);
                break;


            case RankingList_Type.Purgatory:
                m_purgaryTitle.SetActive(false);
                m_purgary.SetActive(false);
                break;
        }
        #endregion
        m_type = rank.type;
        // The earlier button returns to Normal and the new one is Disabled, so the current type's
        // button cannot be clicked again.
        if (m_rankingButton != null)
        {
            m_rankingButton.Normal();
        }
        m_rankingButton = rank;
        m_rankingButton.Disabled();


        // 刷新内容
        switch (m_type)
        {
            case RankingList_Type.Fighting:

                m_fightingTitle.SetActive(true);
                m_fighting.SetActive(true);

                m_topList.SetActive(true);
                m_myRan.SetActive(true);



                // Choosing Fighting or Level always resets the class filter to the All tab. Show
                // re-applies the saved tab afterwards.
                if (m_topBtn != null)
                {
                    m_topBtn.Normal();
                }
                m_topBtn = m_all;
                m_topBtn.Disabled();
                m_toptype = m_all.type;
                // Enabled's key is m_type plus the All tab's value cast to int, the same offset
                // pattern TopListOnClick uses for each class.
                RankingListUpdate(SingleInstance<RankingListDataManager>.instance.fightings, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type + (int)m_toptype));
                SetMyRank(SingleInstance<RankingListDataManager>.instance.fightings);         //刷新我的名次                                 
                break;
            case RankingList_Type.Level:

                m_fightingTitle.SetActive(true);
                m_level.SetActive(true);

                m_topList.SetActive(true);
                m_myRan.SetActive(true);

                if (m_topBtn != null)
                {
                    m_topBtn.Normal();
                }
              

                m_topBtn = m_all;
                m_topBtn.Disabled();
               

                m_toptype = m_all.type;
                LevelListUpdate(SingleInstance<RankingListDataManager>.instance.level, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type + (int)m_toptype));

                SetMyRank(SingleInstance<RankingListDataManager>.instance.level);

                break;
           

            // The remaining types have no class tabs and query Enabled with m_type alone, and
            // m_topList stays hidden for them.
            case RankingList_Type.Wing:
                m_wingsTitle.SetActive(true);
                m_wing.SetActive(true);

                m_myRan.SetActive(true);

                WingRankingListUpdate(SingleInstance<RankingListDataManager>.instance.wing, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type));

                SetMyRank(SingleInstance<RankingListDataManager>.instance.wing);
                break;

            case RankingList_Type.Money:
                m_moneyTitle.SetActive(true);
                m_money.SetActive(true);

                m_myRan.SetActive(true);

                MoneyRankingListUpdate(SingleInstance<RankingListDataManager>.instance.money, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type));


                SetMyRank(SingleInstance<RankingListDataManager>.instance.money);
                break;

            // SetMyRank picks this list's zero-rank text by the player's league name.
            case RankingList_Type.Faction:
                m_factionTitle.SetActive(true);
                m_faction.SetActive(true);

                m_myFaction.SetActive(true);

                FactionRankingListUpdate(SingleInstance<RankingListDataManager>.instance.faction, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type));


                SetMyRank(SingleInstance<RankingListDataManager>.instance.faction);

                break;

            case RankingList_Type.Purgatory:
                m_purgaryTitle.SetActive(true);
                m_purgary.SetActive(true);

                m_myRan.SetActive(true);

                PurgaryRankingListUpdate(SingleInstance<RankingListDataManager>.instance.purgary, !SingleInstance<RankingListDataManager>.instance.Enabled(m_type));


                SetMyRank(SingleInstance<RankingListDataManager>.instance.purgary);

                break;
        }

        // Same menu, highlight and scroll reset as at the end of TopListOnClick, so a newly chosen
        // list always opens at its start.
        m_menu.Close();

        m_selected.SetActive(false);


       

        m_panel.transform.localPosition = Vector3.zero;
        m_panel.clipOffset = Vector2.zero;

        SpringPanel resetPos = m_panel.transform.GetComponent<SpringPanel>();
        if (resetPos != null)
        {
            resetPos.target = Vector3.zero;
        }
    }

    /// <summary>
    /// Moves the highlight to the clicked row's world position. NameOnClick does the same before
    /// opening its menu.
    /// </summary>
    private void ItemOnClick(Transform item)
    {
        m_selected.transform.position = item.position;
        m_selected.SetActive(true);
    }

    #endregion

    #region Operate

    /// <summary>
    /// A ranking of 0 means the player has no place in this list. Example: ranking 12 shows "12";
    /// ranking 0 on the Faction list with an empty league name shows text 760019, and any other
    /// zero case shows text 760020. The check compares with string.Empty, so a null league name
    /// also takes the 760020 text.
    /// </summary>
    private void SetMyRank(RankingData rd)
    {
        int num = rd.ranking;
        if (!num.Equals(0))
        {
            m_myRank.text = rd.ranking.ToString();
        }
        else
        {
            if (m_type == RankingList_Type.Faction
                && SingleInstance<GameGlobalData>.instance.playerData.m_leagueName == string.Empty)
                m_myRank.text = Helpers.Language(760019);
            else
                m_myRank.text = Helpers.Language(760020);
        }
    }

    #endregion

    #region Button Click

    // 名称按钮点击方法
    private void NameOnClick(RankingListItem item)
    {
        // The player's own entry is detected by name, not by playerId, and clicking it does
        // nothing.
        if (item.data.name == SingleInstance<GameGlobalData>.instance.playerData.m_info.m_name)
            return;
        m_selected.transform.position = item.transform.position;
        m_selected.SetActive(true);

        // The menu is cleared before adding entries, so entries from an earlier click do not pile
        // up.
        m_menu.Clear();
        // Each entry's lambda captures item and reads item.data when the entry is picked, not when
        // the menu is built.
        m_menu.AddItem(Helpers.Language(10124), s => { Private(item.data); });
        m_menu.AddItem(Helpers.Language(10125), s => { See(item.data.playerId); });
        m_menu.AddItem(Helpers.Language(10126), s => { AddFriend(item.data.playerId); });
        m_menu.AddItem(Helpers.Language(10127), s => { Team(item.data.playerId); });
        m_menu.SetPosition(item.transform.position);
        m_menu.Show(true);
    }

    // 名称按钮点击方法
    private void NameOnClick(PurgaryListItem item)
    {
        // Same flow as the RankingListItem overload, for PurgaryListItem rows.
        if (item.data.name == SingleInstance<GameGlobalData>.instance.playerData.m_info.m_name)
            return;
        m_selected.transform.position = item.transform.position;
        m_selected.SetActive(true);

        m_menu.Clear();
        m_menu.AddItem(Helpers.Language(10124), s => { Private(item.data); });
        m_menu.AddItem(Helpers.Language(10125), s => { See(item.data.playerId); });
        m_menu.AddItem(Helpers.Language(10126), s => { AddFriend(item.data.playerId); });
        m_menu.AddItem(Helpers.Language(10127), s => { Team(item.data.playerId); });
        m_menu.SetPosition(item.transform.position);
        m_menu.Show(true);
    }

    // 名称按钮点击方法
    private void NameOnClick(MoneyListItem item)
    {
        // Same flow for MoneyListItem rows. The anonymous delegates capture item just as the
        // lambdas in the other overloads do.
        if (item.data.name == SingleInstance<GameGlobalData>.instance.playerData.m_info.m_name)
            return;
        m_selected.transform.position = item.transform.position;
        m_selected.SetActive(true);

        m_menu.Clear();
        m_menu.AddItem(Helpers.Language(10124), delegate (string s) { Private(item.data); });
        m_menu.AddItem(Helpers.Language(10125), delegate (string s) { See(item.data.playerId); });
        m_menu.AddItem(Helpers.Language(10126), delegate (string s) { AddFriend(item.data.playerId); });
        m_menu.AddItem(Helpers.Language(10127), delegate (string s) { Team(item.data.playerId); });
        m_menu.SetPosition(item.transform.position);
        m_menu.Show(true);
    }

    // 名称按钮点击方法
    private void NameOnClick(WingListItem item)
    {
        // Same flow for WingListItem rows.
        if (item.data.name == SingleInstance<GameGlobalData>.instance.playerData.m_info.m_name)
            return;
        m_selected.transform.position = item.transform.position;
        m_selected.SetActive(true);

        m_menu.Clear();
        m_menu.AddItem(Helpers.Language(10124), s => { Private(item.data); });
        m_menu.AddItem(Helpers.Language(10125), s => { See(item.data.playerId); });
        m_menu.AddItem(Helpers.Language(10126), s => { AddFriend(item.data.playerId); });
        m_menu.AddItem(Helpers.Language(10127), s => { Team(item.data.playerId); });
        m_menu.SetPosition(item.transform.position);
        m_menu.Show(true);
    }

    /// <summary>
    /// Closes this window first, then opens a private chat from the row's id, career, name, level
    /// and fighting value marked Offline. Last, it pushes UISocialSystem paired with UIRankingList.
    /// </summary>
    private void Private(RankingListData data)
    {
        SingleInstance<UIManager>.instance.CloseUI<UIRankingList>(PanelShowStyle.Nomal);
        Helpers.PrivateChat(data.playerId, data.career, data.name, data.level, data.fighting, Online_State_Type.Offline);
        SingleInstance<UIManager>.instance.PushRelevan<UISocialSystem, UIRankingList>();
    }

    private void See(long playerId)
    {
        // SeeType is set on the Helpers singleton before the request is sent, marking the look-up
        // as coming from the ranking list.
        SingleInstance<Helpers>.instance.SeeType = BeforeSee_Type.RankList_See;
        c2gs_rank_look proto = new c2gs_rank_look();
        proto.player_id = playerId;
        SingleInstance<MapServer>.instance.Send(proto, GameCode.cmd_c2gs_rank_look);
    }

    private void AddFriend(long playerId)
    {
        // Sends only the player id. Nothing in this method waits for a reply.
        c2gs_add_friend proto = new c2gs_add_friend();
        proto.player_id = playerId;
        SingleInstance<MapServer>.instance.Send(proto, GameCode.cmd_c2gs_add_friend);
    }

    private void Team(long playerId)
    {
        c2gs_invite_team proto = new c2gs_invite_team();
        // This message takes the target in invitee_id, not player_id.
        proto.invitee_id = playerId;
        SingleInstance<MapServer>.instance.Send(proto, GameCode.cmd_c2gs_invite_team);
    }

    /// <summary>
    /// Public so a UI button can call it. It closes the window through UIManager instead of
    /// deactivating anything here.
    /// </summary>
    public void ExitOnClick()
    {
        SingleInstance<UIManager>.instance.Close<UIRankingList>(PanelShowStyle.Nomal);
    }

    #endregion

    /// <summary>
    /// Orders buttons by ascending type; for equal types it returns -1.
    /// </summary>
    private static int Comparison(RankingButton r1, RankingButton r2)
    {
        return r1.type <= r2.type ? -1 : 1;
    }
   
}

/// <summary>
/// Empty subclass of SingleInstance&lt;UIRankingListBroadcastEvent&gt;. The code above reaches the
/// event object through SingleInstance&lt;UIRankingListBroadcastEvent&gt;.instance directly.
/// </summary>
public class UIRLBE : SingleInstance<UIRankingListBroadcastEvent>
{
}


/// <summary>
/// Event hub for this window, keyed by RankingListBroadcast. TopList and UIRankingList raise events
/// on it, and RankingList handles them.
/// </summary>
public class UIRankingListBroadcastEvent : EventControler<RankingListBroadcast>
{
}
