/*
 * Drives a paged bag panel that shows the player's items in grid slots, filtered by tab, page and
 * whether the auction house UI is open. Start subscribes to bag events from the UIEventManager
 * singleton and builds the slot widgets. It then selects the All tab, which walks SetToggleLabel,
 * PackageListRef and RefPackageByTable to fill the visible page from ItemManager. A horizontal
 * swipe over a box is accumulated by the drag handler and judged on release, which moves
 * m_CurrentTable and repaints. The slot dictionary m_dic, the page number and the unlocked-slot
 * count CurGrid are shared by every refresh path.
 */
using UnityEngine;
using DataLoader;
using System.Collections;
using System.Collections.Generic;
using SOTS;
using SingleInstance;

public class characterEquipPanel : MonoBehaviour
{
    const string BOX_NAME = "Box_";
    const string PACKAG_NAME = "PackageItem_";

    const string STRING_All = "icon_quanbu";
    const string STRING_All1 = "icon_quanbu1";

    const string STRING_Equip = "icon_zhuangbei";
    const string STRING_Equip1 = "icon_zhuangbei1";

    const string STRING_Gem = "icon_baoshi";
    const string STRING_Gem1 = "icon_baoshi1";

    const string STRING_Prop = "icon_daoju";
    const string STRING_Prop1 = "icon_daoju1";

    const string STRING_Mater = "icon_cailiao";
    const string STRING_Mater1 = "icon_cailiao1";



    /// <summary>
    /// Parent grid of the page boxes; Start also reads its cellWidth and its SpringPosition
    /// component.
    /// </summary>
    [SerializeField]
    private UIGrid m_Grid;
    [SerializeField]
    private GameObject m_Box;
    [SerializeField]
    private characterEquipItem m_EquipItem;
    /// <summary>
    /// Overwritten in Start with the grid's own SpringPosition, so the inspector value is not kept;
    /// SetPps does nothing while this is null.
    /// </summary>
    [SerializeField]
    private SpringPosition m_SpringPosition;


    /// <summary>
    /// Page indicator toggles, indexed by m_CurrentTable - 1, so there must be at least as many as
    /// the highest page reached.
    /// </summary>
    [SerializeField]
    private UIToggle[] m_tables;
    
    /// <summary>
    /// The four tab toggles are told apart in SetToggleLabel by GameObject name, so their names
    /// must differ.
    /// </summary>
    [SerializeField]
    private UIToggle m_AllItemBtn;
    [SerializeField]
    private UIToggle m_EquipItemBtn;
    [SerializeField]
    private UIToggle m_PropItemBtn;
    [SerializeField]
    private UIToggle m_MaterialItemBtn;

    //all
    [SerializeField]
    private UILabel m_AllItemUISprite;
    //equip
    [SerializeField]
    private UILabel m_EquipItemUISprite;
    //prop
    [SerializeField]
    private UILabel m_PropItemUISprite;
    //meterial
    [SerializeField]
    private UILabel m_MaterialItemUISprite;





    [SerializeField]
    private GameObject m_Top;


    /// <summary>
    /// Size of m_BoxArray and the last page BeginTableShow treats specially.
    /// </summary>
    private const int MaxTable = 5;
    /// <summary>
    /// Slots per box and per page; page p covers global slot indices 20*(p-1) through 20*p-1.
    /// </summary>
    private const int MaxEquipItem = 20;
    /// <summary>
    /// One-based page number; page 1 is the lowest value and the swipe from BoxPressCallBack clamps
    /// it to 5.
    /// </summary>
    private int m_CurrentTable = 1;
    private float m_HoriSpring = 0;
    private int m_OldPage = 1;
    /// <summary>
    /// Horizontal drag distance summed since the last press; its sign picks the page direction.
    /// </summary>
    private float Moveoffe = 0;
    /// <summary>
    /// Number of unlocked bag slots; slot indices at or above it are shown locked.
    /// </summary>
    private int CurGrid = 0;
    private Vector3 m_StartSpringTable = Vector3.zero;
    /// <summary>
    /// Maps a global slot index to its slot widget; filled once by InitEquipItem and read by every
    /// refresh.
    /// </summary>
    private Dictionary<int, characterEquipItem> m_dic = null;
    private GameObject[] m_BoxArray = null;
    /// <summary>
    /// Set only after Start has run, so OnShow can skip page-indicator work before the indicators
    /// are ready.
    /// </summary>
    private bool b_Init = false;


    [SerializeField]
    private int MaxPackageNum = 100;
    /// <summary>
    /// Selected tab filter; SetToggleLabel changes it and RefPackageByTable branches on it.
    /// </summary>
    private ITEM_TYPE m_CurrentType = ITEM_TYPE.EQUIP_ITEM;

    /// <summary>
    /// 回收
    /// </summary>
    public void ResolveCallBack()
    {


    } 


    public void SellCallBack()
    {
    
    }
    /// <summary>
    /// Created in Awake so m_dic exists before Start or any early event handler touches it.
    /// </summary>
    void Awake()
    {
        m_dic = new Dictionary<int, characterEquipItem>();
    }

    void Start()
    {
        m_BoxArray = new GameObject[MaxTable];
        m_SpringPosition = m_Grid.GetComponent<SpringPosition>();
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MainPlayerBagList, PackageListRef);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainPlayerBagRemove, PackageItemRemove);
        SingleInstance<UIEventManager>.instance.AddEvent<GameObject, Vector2>(UIEventEnum.MainPlayerItemDrag, BoxDragCallBack);
        SingleInstance<UIEventManager>.instance.AddEvent<GameObject, bool>(UIEventEnum.MainPlayerItemPress, BoxPressCallBack);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.UnlockPackage, UnlockBox);
        SingleInstance<UIEventManager>.instance.AddEvent<Item>(UIEventEnum.MainPlayerBagAdd, PackageItemAdd);
        SingleInstance<UIEventManager>.instance.AddEvent<Item>(UIEventEnum.MainPlayerBagChange, PackageItemChange);

        UIEventListener.Get(m_AllItemBtn.gameObject).onClick = AllItemCallBack;
        UIEventListener.Get(m_EquipItemBtn.gameObject).onClick = EquipItemCallBack;
        UIEventListener.Get(m_PropItemBtn.gameObject).onClick = PropItemCallBack;
        UIEventListener.Get(m_MaterialItemBtn.gameObject).onClick = MaterialItemCallBack;

        m_HoriSpring = m_Grid.cellWidth;


        CurGrid = SingleInstance<GameGlobalData>.instance.playerData.m_items.CurGridNum;

        MaxPackageNum = Helpers.MAX_PACKAGE;

        // StartCoroutine runs InitBox at once, up to the first yield, so the slots exist before
        // AllItemCallBack refreshes on the next line; the coroutine refreshes again one frame
        // later.
        StartCoroutine(NewInitBox());
        AllItemCallBack(m_AllItemBtn.gameObject);
        b_Init = true;
    }


    /// <summary>
    /// Unsubscribes every event Start registered so the singleton manager stops calling this
    /// destroyed panel; b_Init is reset for the same reason.
    /// </summary>
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.MainPlayerBagList, PackageListRef);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainPlayerBagRemove, PackageItemRemove);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.UnlockPackage, UnlockBox);
        SingleInstance<UIEventManager>.instance.RemoveEvent<Item>(UIEventEnum.MainPlayerBagAdd, PackageItemAdd);
        SingleInstance<UIEventManager>.instance.RemoveEvent<Item>(UIEventEnum.MainPlayerBagChange, PackageItemChange);

        SingleInstance<UIEventManager>.instance.RemoveEvent<GameObject, Vector2>(UIEventEnum.MainPlayerItemDrag, BoxDragCallBack);
        SingleInstance<UIEventManager>.instance.RemoveEvent<GameObject, bool>(UIEventEnum.MainPlayerItemPress, BoxPressCallBack);

        b_Init = false;
    }

    /// <summary>
    /// Records the menu the bag was opened from in Helpers, sets the top bar and position for that
    /// menu, and always ends by selecting the All tab, which refreshes page 1.
    /// </summary>
    public void OnShow(PackageLeftMenu _type)
    {
        transform.localPosition = Vector3.zero;
        
        SingleInstance<Helpers>.instance.CURRENT_PACKAGELEFT = _type;

        switch (_type)
        {
            case PackageLeftMenu.Menu_Character:
                m_Top.SetActive(true);
                break;

            case PackageLeftMenu.Menu_Chat:
                m_Top.SetActive(false);
                break;
                
            // The turn-in case moves the panel to a fixed local offset and broadcasts the parent
            // panel's depth to the task system; without a UIPanel on the parent, nothing is
            // broadcast.
            case PackageLeftMenu.Menu_TurnItemIn://交物品背包
                m_Top.SetActive(false);
                transform.localPosition = new Vector3(-608f, -98f, -256f);

                UIPanel panelBag = this.transform.parent.GetComponent<UIPanel>();
                if (panelBag != null)
                {
                    SingleInstance<UITaskBroadcastEvent>.instance.OnEvent<int>(TaskBroadcast.TurnItemInOpenBag, panelBag.depth);
                }
                break;
        }

        // Before Start has run, the page reset is left to Start, which selects the All tab itself.
        if (b_Init)
        {
            m_CurrentTable = 1;
            SetTableAndShow();
        }
        
        NGUITools.SetActive(this.gameObject, true);

        AllItemCallBack(m_AllItemBtn.gameObject);
    }


    public void OnHide()
    {
        m_Top.SetActive(false);
        NGUITools.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// The one-frame wait gives NGUI a chance to apply the grid repositions requested in InitBox
    /// before the second refresh.
    /// </summary>
    IEnumerator NewInitBox()
    {
        InitBox();
        yield return null;
        PackageListRef();
    }

    /// <summary>
    /// Re-reads the unlocked slot count after an unlock and repaints the current page so the newly
    /// opened slots lose their lock.
    /// </summary>
    private void UnlockBox(int _add)
    {
        CurGrid = SingleInstance<GameGlobalData>.instance.playerData.m_items.CurGridNum;
        RefPackageByTable();
    }

    /// <summary>
    /// Builds page boxes from the m_Box template under the grid, named Box_1 and so on, hooks their
    /// drag and press listeners, and gives each box its 20 slot widgets.
    /// </summary>
    private void InitBox()
    {
        for (int i = 1; i <= 1; ++i)
        {
            GameObject obj = GameObject.Instantiate(m_Box) as GameObject;
            obj.transform.parent = m_Grid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.name = string.Format("{0}{1}", BOX_NAME, i);
            obj.gameObject.SetActive(true);

            // Drag and press on the box are fed to the same swipe handlers that the
            // MainPlayerItemDrag and MainPlayerItemPress events use.
            obj.GetComponent<UIEventListener>().onDrag += BoxDragCallBack;
            obj.GetComponent<UIEventListener>().onPress += BoxPressCallBack;

            InitEquipItem(obj, i);

            m_BoxArray[i - 1] = obj;

            if (i.Equals(m_CurrentTable))
            {
                obj.SetActive(true);
            }
        }

        // Asks the grid to lay the boxes out again on its next update.
        m_Grid.repositionNow = true;
    }

    /// <summary>
    /// Creates the 20 slot widgets of one box and registers each in m_dic under its global index.
    /// </summary>
    private void InitEquipItem(GameObject box, int table)
    {
        for (int i = 0; i < MaxEquipItem; ++i)
        {
            // Global index of the slot: for table 2, i = 0 gives 20 and i = 19 gives 39.
            int cur = i + (table - 1) * MaxEquipItem;
            characterEquipItem item = GameObject.Instantiate(m_EquipItem) as characterEquipItem;
            item.name = string.Format("{0}{1}", PACKAG_NAME, cur);
            item.transform.parent = box.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.gameObject.SetActive(true);

            // Slots below CurGrid start unlocked; with CurGrid = 15, slots 0 to 14 open and 15 to
            // 19 locked.
            if (cur <= CurGrid - 1)
            {
                item.Lock(false);
            }
            else
            {
                item.Lock(true);
            }

            // Dictionary.Add throws on a duplicate key, so one table's slots may be created only
            // once.
            m_dic.Add(cur, item);
        }

        box.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Turns the drag summed since the press into a page change and repaints when the swipe is long
    /// enough.
    /// </summary>
    private void SetPps(ref int CurPage, int MaxPage)
    {
        float Value = Mathf.Abs(Moveoffe);

        if (m_SpringPosition == null)
        {
            return;
        }

        // Drags shorter than 50 units in either direction count as taps and leave the page
        // unchanged.
        if (Value < 50f)
        {
            return;
        }

        // Dragging left (negative sum) goes to the next page, dragging right to the previous; with
        // a sum of -73 on page 2 the result is page 3, and page 5 stays 5.
        if (Moveoffe < 0)
        {
            CurPage = CurPage + 1;

            if (CurPage > MaxPage)
            {
                CurPage = MaxPage;
            }
        }
        else
        {
            CurPage = CurPage - 1;

            if (CurPage < 1)
            {
                CurPage = 1;
            }
        }

        // CurPage is passed by ref as m_CurrentTable, so both calls already see the new page.
        SetTableAndShow();
        RefPackageByTable();
    }

    /// <summary>
    /// Shows only the current page's indicator by setting every toggle's active sprite alpha to 0,
    /// then the current one to 1.
    /// </summary>
    private void SetTableAndShow()
    {
        UIWidget widget = null;
        for (int i = 0; i < m_tables.Length; ++i)
        {
            widget = m_tables[i].activeSprite;
            if (widget != null)
            {
                widget.alpha = 0;
            }
        }
        widget = m_tables[m_CurrentTable - 1].activeSprite;
        if (widget != null)
        {
            widget.alpha = 1;
        }
    }

    /// <summary>
    /// Keeps the current page's box and its direct neighbours active and hides the rest; page 1
    /// shows boxes 0 and 1, page 5 boxes 3 and 4, and page 3 boxes 1, 2 and 3.
    /// </summary>
    private void BeginTableShow()
    {
        for (int i = 0; i < m_BoxArray.Length; ++i)
        {
            if (m_CurrentTable.Equals(1))
            {
                if (i == 0 || i == 1)
                {
                    m_BoxArray[i].SetActive(true);
                }
                else
                {
                    m_BoxArray[i].SetActive(false);
                }
            }
            else if (m_CurrentTable.Equals(MaxTable))
            {
                if (i == (MaxTable - 1) || i == (MaxTable - 2))
                {
                    m_BoxArray[i].SetActive(true);
                }
                else
                {
                    m_BoxArray[i].SetActive(false);
                }
            }
            else
            {
                // For a middle page p the active indices are p-2, p-1 and p, that is the previous,
                // current and next boxes.
                if (i == (m_CurrentTable - 2) || i == (m_CurrentTable - 1) || i == (m_CurrentTable))
                {
                    m_BoxArray[i].SetActive(true);
                }
                else
                {
                    m_BoxArray[i].SetActive(false);
                }
            }
        }
    }

    #region HORIZONTAL CALLBACK
    /// <summary>
    /// Sums only the horizontal component; the sum is judged when the press ends.
    /// </summary>
    private void BoxDragCallBack(GameObject sender, Vector2 vec)
    {
        Moveoffe += vec.x;
    }

    /// <summary>
    /// A press starts a fresh swipe and a release evaluates it.
    /// </summary>
    private void BoxPressCallBack(GameObject sender, bool b)
    {
        if (b)
        {
            Moveoffe = 0;
        }
        else
        {
            m_OldPage = m_CurrentTable;
            // The highest page is passed here as the literal 5.
            SetPps(ref m_CurrentTable, 5);

            // The page-turn sound plays only if the swipe changed the page, not at either clamped
            // end.
            if (m_OldPage != m_CurrentTable)
            {
                AudioPlayHelper.PlaySFX("bg_fanye");
            }
        }
    }

    #endregion

    /// <summary>
    /// Turns all four tabs and their label gradients off, then turns on the one whose name matches
    /// and sets the item-type filter; if no name matches, all stay off and the filter is unchanged.
    /// </summary>
    private void SetToggleLabel(UIToggle toggle)
    {
        m_AllItemBtn.Set(false);
        m_EquipItemBtn.Set(false);
        m_MaterialItemBtn.Set(false);
        m_PropItemBtn.Set(false);
        m_AllItemUISprite.applyGradient = false;
        m_EquipItemUISprite.applyGradient = false;
        m_MaterialItemUISprite.applyGradient = false;
        m_PropItemUISprite.applyGradient = false;
          


        if (toggle.name.Equals(m_AllItemBtn.name))
        {
            m_AllItemBtn.Set(true);
            m_AllItemUISprite.applyGradient = true;
            m_CurrentType = ITEM_TYPE.ALL_ITEM;
        }
        else if (toggle.name.Equals(m_EquipItemBtn.name))
        {
            m_EquipItemBtn.Set(true);
            m_EquipItemUISprite.applyGradient = true;
            m_CurrentType = ITEM_TYPE.EQUIP_ITEM;
        }
        else if (toggle.name.Equals(m_MaterialItemBtn.name))
        {
            m_MaterialItemBtn.Set(true);
            m_MaterialItemUISprite.applyGradient = true;
            // The material tab selects EXPEND_ITEM, which RefPackageByTable handles in its final
            // branch.
            m_CurrentType = ITEM_TYPE.EXPEND_ITEM;
        }
        else if (toggle.name.Equals(m_PropItemBtn.name))
        {
            m_PropItemBtn.Set(true);
            m_PropItemUISprite.applyGradient = true;
            // The prop tab selects GEM_ITEM.
            m_CurrentType = ITEM_TYPE.GEM_ITEM;
        }

        // Every tab change resets to page 1 and repaints through PackageListRef.
        PackageListRef();
    }

    #region TABLE BUTTONS
    /// <summary>
    /// The four handlers below only pass their own toggle to SetToggleLabel; the sender argument is
    /// ignored.
    /// </summary>
    protected void AllItemCallBack(GameObject sender)
    {
        SetToggleLabel(m_AllItemBtn);
    }

    protected void EquipItemCallBack(GameObject sender)
    {
        SetToggleLabel(m_EquipItemBtn);
    }

    protected void PropItemCallBack(GameObject sender)
    {
        SetToggleLabel(m_PropItemBtn);
    }

    protected void MaterialItemCallBack(GameObject sender)
    {
        SetToggleLabel(m_MaterialItemBtn);
    }
    #endregion

    #region PACKAGE FUNCTION
    //所有物品列表刷新
    protected void PackageListRef()
    {
        // A full list refresh always returns to page 1 and updates the indicator first.
        if (m_CurrentTable != 1)
        {
            m_CurrentTable = 1;
            SetTableAndShow();
        }

        // Returns when the slots have not been built yet, as during an event that arrives before
        // InitBox.
        if (m_dic.Count <= 0) return;

        RefPackageByTable();
    }

    /// <summary>
    /// Fills the 20 slots of the current page from the filtered item list, empties the slots past
    /// the list end, and sets their lock state from CurGrid.
    /// </summary>
    protected void RefPackageByTable()
    { 
        // Page 1 gives min 0 and max 19; page 2 gives 20 and 39.
        int min = MaxEquipItem * (m_CurrentTable - 1); 
        int max = MaxEquipItem * m_CurrentTable - 1;


        ItemManager mg = SingleInstance<GameGlobalData>.instance.playerData.m_items;
        List<Item> tempItems_list = new List<Item>();

        Dictionary<int, AuctionDef> AuctionDefs = SingleInstance<AuctionDefManager>.instance.data;

        // The four branches differ only in the types passed to GetPackageTypeItem; filtering and
        // slot filling are the same in each.
        if (m_CurrentType == ITEM_TYPE.ALL_ITEM)
        {
            tempItems_list = mg.GetPackageTypeItem(ITEM_TYPE.ALL_EQUIP_ITEM, ITEM_TYPE.ALL_GEM_ITEM);

            IUIPanel actionHouse = SingleInstance<UIManager>.instance.GetUI<UIActionHouse>();
            // While the auction house UI is active, only items that can be listed remain: unbound,
            // with an AuctionDef entry and with CanSele not zero.
            if (actionHouse != null && actionHouse.GetGameObject().activeInHierarchy)
            {
                // The loop walks backward so RemoveAt does not shift items that have not been
                // checked yet.
                for (int i = tempItems_list.Count - 1; i >= 0; i--)
                {
                    if (tempItems_list[i].Bind == 1 || AuctionDefs.ContainsKey(tempItems_list[i].ItemID) == false || tempItems_list[i].CanSele == 0)
                        tempItems_list.RemoveAt(i);
                }
            }

            // dickey indexes the filtered list starting at the page's first item, while the
            // widgets are taken from the start of m_dic, so page 2 puts items 20 to 39 into the
            // first 20 widgets.
            int dickey = min;
            foreach (characterEquipItem ci in m_dic.Values)
            {
                if (dickey > max) break;
                // With 7 listed items and CurGrid 15 on page 1, slots 0 to 6 get items, 7 to 14
                // are emptied but open, and 15 to 19 are emptied and locked.
                if (dickey >= tempItems_list.Count)
                {
                    ci.RemoveData();
                    // Filled slots keep whatever lock state they had; only empty slots are
                    // re-locked or unlocked here.
                    if (dickey >= CurGrid)
                    {
                        ci.Lock(true);
                    }
                    else
                    {
                        ci.Lock(false);
                    }
                }
                else
                {
                    ci.SetData(tempItems_list[dickey]);
                }
                dickey++;
            }
        }

        else if (m_CurrentType == ITEM_TYPE.EQUIP_ITEM)
        {
            tempItems_list = mg.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM);

            IUIPanel actionHouse = SingleInstance<UIManager>.instance.GetUI<UIActionHouse>();
            if (actionHouse != null && actionHouse.GetGameObject().activeInHierarchy)
            {
                for (int i = tempItems_list.Count - 1; i >= 0; i--)
                {
                    if (tempItems_list[i].Bind == 1 || AuctionDefs.ContainsKey(tempItems_list[i].ItemID) == false || tempItems_list[i].CanSele == 0)
                        tempItems_list.RemoveAt(i);
                }
            }

            int dickey = min;
            foreach (characterEquipItem ci in m_dic.Values)
            {
                if(dickey > max) break;
                if (dickey >= tempItems_list.Count)
                {
                    ci.RemoveData();
                    if (dickey >= CurGrid)
                    {
                        ci.Lock(true);
                    }
                    else
                    {
                        ci.Lock(false);
                    }
                }
                else
                {
                    ci.SetData(tempItems_list[dickey]);
                }
                dickey++;
            }
        }
        else if (m_CurrentType == ITEM_TYPE.GEM_ITEM)
        {
            tempItems_list = mg.GetPackageTypeItem(ITEM_TYPE.GEM_ITEM);

            IUIPanel actionHouse = SingleInstance<UIManager>.instance.GetUI<UIActionHouse>();
            if (actionHouse != null && actionHouse.GetGameObject().activeInHierarchy)
            {
                for (int i = tempItems_list.Count - 1; i >= 0; i--)
                {
                    if (tempItems_list[i].Bind == 1 || AuctionDefs.ContainsKey(tempItems_list[i].ItemID) == false || tempItems_list[i].CanSele == 0)
                        tempItems_list.RemoveAt(i);
                }
            }

            int dickey = min;
            foreach (characterEquipItem ci in m_dic.Values)
            {
                if (dickey > max) break;
                if (dickey >= tempItems_list.Count)
                {
                    ci.RemoveData();
                    if (dickey >= CurGrid)
                    {
                        ci.Lock(true);
                    }
                    else
                    {
                        ci.Lock(false);
                    }
                }
                else
                {
                    ci.SetData(tempItems_list[dickey]);
                }
                dickey++;
            }
        }
        else
        {
            // The material tab sets m_CurrentType to EXPEND_ITEM, so it lands in this final branch
            // and lists every item that is neither a gem nor equipment (the two-type overload
            // excludes both types).
            tempItems_list = mg.GetPackageTypeItem(ITEM_TYPE.GEM_ITEM, ITEM_TYPE.EQUIP_ITEM);

            IUIPanel actionHouse = SingleInstance<UIManager>.instance.GetUI<UIActionHouse>();
            if (actionHouse != null && actionHouse.GetGameObject().activeInHierarchy)
            {
                for (int i = tempItems_list.Count - 1; i >= 0; i--)
                {
                    if (tempItems_list[i].Bind == 1 || AuctionDefs.ContainsKey(tempItems_list[i].ItemID) == false || tempItems_list[i].CanSele == 0)
                        tempItems_list.RemoveAt(i);
                }
            }

            // Same fill as the branches above, applied to the final branch's list.
            int dickey = min;
            foreach (characterEquipItem ci in m_dic.Values)
            {
                if (dickey > max) break;
                if (dickey >= tempItems_list.Count)
                {
                    ci.RemoveData();
                    if (dickey >= CurGrid)
                    {
                        ci.Lock(true);
                    }
                    else
                    {
                        ci.Lock(false);
                    }
                }
                else
                {
                    ci.SetData(tempItems_list[dickey]);
                }
                dickey++;
            }
        }
    }

    //无用
    protected void PackageItemList()
    {
        // Maps slots straight to bag positions for the All filter; other filters pack matching
        // items into consecutive slots from 0.
        ItemManager mg = SingleInstance<GameGlobalData>.instance.playerData.m_items;
        if (m_CurrentType == ITEM_TYPE.ALL_ITEM)
        {
            for (int i = 0; i < m_dic.Count; ++i)
            {
                if (mg.ContainsBoxHaveItem(i))
                {
                    m_dic[i].SetData(mg.GetItem(i));
                }
                else
                {
                    m_dic[i].RemoveData();
                }
            }
        }
        else
        {
            int x = 0;
            for (int i = 0; i < m_dic.Count; ++i)
            {
                if (i < mg.ItemCount)
                {
                    // Besides an exact type match, the expend filter also takes gems and the drug
                    // filter also takes chests.
                    if (mg.GetDicItem(i).GetItemType == m_CurrentType || (m_CurrentType.Equals(ITEM_TYPE.EXPEND_ITEM) && mg.GetDicItem(i).GetItemType == ITEM_TYPE.GEM_ITEM || (m_CurrentType.Equals(ITEM_TYPE.DRUG_ITEM) && mg.GetDicItem(i).GetItemType == ITEM_TYPE.CHEST_ITEM)))
                    {
                        m_dic[x++].SetData(mg.GetDicItem(i));
                    }
                }
            }
            // After the packing, slots from x up to the unlocked count are emptied so earlier
            // contents do not remain.
            if (m_CurrentType != ITEM_TYPE.ALL_ITEM)
            {
                for (int i = 0; i < SingleInstance<GameGlobalData>.instance.playerData.m_items.CurGridNum; i++)
                {
                    if (x == 0)
                    {
                        if (i >= x)
                            m_dic[i].RemoveData();
                    }
                    else
                    {
                        if (i >= x)
                            m_dic[i].RemoveData();
                    }
                }
            }


        }
        // All slots from CurGrid upward are locked, whatever the filter.
        for (int i = CurGrid; i < m_dic.Count; ++i)
        {
            characterEquipItem item = m_dic[i];
            item.Lock(true);
        }
    }

    //刷新删除
    protected void PackageItemRemove(int _item)
    {
        // Empties only the slot holding that bag position; the others keep their places until the
        // next full refresh.
        foreach (characterEquipItem ci in m_dic.Values)
        {
            if (ci.m_CurrentItem != null)
            {
                if (ci.m_CurrentItem.PackagePos.Equals(_item))
                {
                    ci.RemoveData();
                }
            }
        }
    }

    //添加物品
    protected void PackageItemAdd(Item _item)
    {
        // Repaints the whole page, since a new item can move the positions of the items after it
        // in the filtered list.
        RefPackageByTable();
    }

    //刷新更改
    protected void PackageItemChange(Item _item)
    {
        // Updates only a slot that is showing the changed bag position; an item not on the current
        // page or filter is left alone.
        foreach (characterEquipItem ci in m_dic.Values)
        {
            if (ci.m_CurrentItem != null)
            {
                // The match is on PackagePos, so the new data replaces the old item in the same
                // slot.
                if (ci.m_CurrentItem.PackagePos.Equals(_item.PackagePos))
                {
                    ci.RemoveData();
                    ci.SetData(_item);
                }
            }
        }
    }

    #endregion


}
