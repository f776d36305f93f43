/*
 * Shows the warehouse as pages of 20 slot widgets and pages through them with a horizontal drag.
 * Start subscribes the handlers for the warehouse list, add, remove, change, unlock, drag and
 * press events, and OnDestroy removes them. On the first OnShow the slots are built, and one frame
 * later they are filled. RefPackageByTable maps the current page to indexes in WarehouseItems and
 * fills or clears every slot. The sort button sends a sort request, then disables itself for a
 * ten-second countdown that a repeating invoke drives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using P31RestKit;
using System.Linq;


public class characterWHousePanel : MonoBehaviour
{
    /// <summary>
    /// Prefix for page container names, which are built as prefix plus a 1-based page number.
    /// </summary>
    private const string BOX_NAME = "Box_";
    /// <summary>
    /// Prefix for slot names, which are built as prefix plus the absolute slot position.
    /// </summary>
    private const string PACKAG_NAME = "PackageItem_";

    [SerializeField]
    private UIGrid m_Grid;
    [SerializeField]
    private GameObject m_Box;
    [SerializeField]
    private characterWHouseItem m_EquipItem;
    [SerializeField]
    private SpringPosition m_SpringPosition;
    [SerializeField]
    private UIToggle[] m_tables;
    [SerializeField]
    private UILabel m_Num;
    [SerializeField]
    private GameObject Character;
    [SerializeField]
    private UIButton m_SortBtn;
    [SerializeField]
    private UILabel m_SortLabel;

    private float m_HoriSpring;
    /// <summary>
    /// Horizontal drag distance summed since the last press; SetPps reads it on release to decide
    /// whether to turn the page.
    /// </summary>
    private float Moveoffe;
    /// <summary>
    /// Number of unlocked slots, copied from ItemManager.CurBoxNum in Start and UnlockBox;
    /// positions at or beyond it are shown locked.
    /// </summary>
    private int CurGrid;

    private int MaxTable = 5;//最大套数
    private int MaxEquipItem = 20;//每套的格子数
    private Vector3 m_StartSpringTable;
    private int m_CurrentTable = 1;//当前套
    [SerializeField]
    int MaxPackageNum = 100;
    private int m_OldPage = 1;

    private ITEM_TYPE m_CurrentType = ITEM_TYPE.EQUIP_ITEM;
    /// <summary>
    /// False while the sort cooldown runs, which blocks repeated sort requests.
    /// </summary>
    private bool ChangeOk = true;
    /// <summary>
    /// Seconds left in the sort cooldown; ChangeTime resets it to 10 when it reaches zero.
    /// </summary>
    private int time = 10;
    /// <summary>
    /// Slot widgets keyed by slot position; an empty dictionary means the slots are not built yet.
    /// </summary>
    private Dictionary<int, characterWHouseItem> m_dic;
    private GameObject[] m_BoxArray;

    /// <summary>
    /// Set at the end of Start, so an OnShow that runs before Start skips the page reset.
    /// </summary>
    private bool b_Init = false;


    void Awake()
    {
        m_dic = new Dictionary<int, characterWHouseItem>();
        m_BoxArray = new GameObject[MaxTable];
    }

    void Start()
    {
        // Replaces the serialized reference with the grid's own SpringPosition; SetPps does
        // nothing if the grid has none.
        m_SpringPosition = m_Grid.GetComponent<SpringPosition>();
        UIEventManager.instance.AddEvent(UIEventEnum.WHouseBagList, PackageListRef);
        UIEventManager.instance.AddEvent<int>(UIEventEnum.WHouseBagRemove, PackageItemRemove);
        UIEventManager.instance.AddEvent<GameObject, Vector2>(UIEventEnum.WHouseItemDrag, BoxDragCallBack);
        UIEventManager.instance.AddEvent<GameObject, bool>(UIEventEnum.WHouseItemPress, BoxPressCallBack);
        UIEventManager.instance.AddEvent<Item>(UIEventEnum.WHouseBagChange, PackageItemChange);
        UIEventManager.instance.AddEvent(UIEventEnum.UnlockPackage, UnlockBox);
        UIEventManager.instance.AddEvent<Item>(UIEventEnum.WHouseBagAdd, PackageItemAdd);

        m_HoriSpring = m_Grid.cellWidth;
        ItemManager item = GameGlobalData.instance.playerData.m_items;
        CurGrid = item.CurBoxNum;
        MaxPackageNum = Helpers.MAX_PACKAGE;
        // Label reads stored item count over unlocked slot count, for example "12/45".
        m_Num.text = item.WarehouseItems.Count+"/"+ item.CurBoxNum;
        b_Init = true;
    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.WHouseBagList, PackageListRef);
        UIEventManager.instance.RemoveEvent<int>(UIEventEnum.WHouseBagRemove, PackageItemRemove);
        UIEventManager.instance.RemoveEvent(UIEventEnum.UnlockPackage, UnlockBox);
        UIEventManager.instance.RemoveEvent<Item>(UIEventEnum.WHouseBagAdd, PackageItemAdd);
        UIEventManager.instance.RemoveEvent<GameObject, Vector2>(UIEventEnum.WHouseItemDrag, BoxDragCallBack);
        UIEventManager.instance.RemoveEvent<GameObject, bool>(UIEventEnum.WHouseItemPress, BoxPressCallBack);
        UIEventManager.instance.RemoveEvent<Item>(UIEventEnum.WHouseBagChange, PackageItemChange);
        b_Init = false;
    }

    //包裹启动打开
    public void OnShow()
    {
        Character.SetActive(false);
        NGUITools.SetActive(gameObject, true);
        if (b_Init)
        {
            m_CurrentTable = 1;
            SetTableAndShow();
        }


        // If no slots exist yet, the loop in this call has nothing to fill, and NewInitBox below
        // does the first fill.
        RefPackageByTable();

        Helpers.instance.CURRENT_PACKAGELEFT = PackageLeftMenu.Menu_WHouse;

        if (m_dic.Count <= 0)
        {
            StartCoroutine(NewInitBox());
        }
    }

    public void OnHide()
    {
        Helpers.instance.CURRENT_PACKAGELEFT = PackageLeftMenu.Menu_Character;
        Character.SetActive(true);
        NGUITools.SetActive(gameObject, false);
    }
    public void SortBtnCallBack()
    {
        if (ChangeOk)
        {
            ProtoNetWorkMessage.c2gs_bag_sort changeTable = new ProtoNetWorkMessage.c2gs_bag_sort();
            changeTable.type = 2;
            MapServer.instance.Send(changeTable, ProtoNetWorkMessage.GameCode.cmd_c2gs_bag_sort);
            m_SortBtn.isEnabled = false;
            ChangeOk = false;
            m_SortLabel.text = time.ToString();
            m_SortLabel.color = Color.red;
            // ChangeTime first runs after one second and then every second until it cancels
            // itself.
            InvokeRepeating("ChangeTime", 1, 1);
        }
    }



    /// <summary>
    /// Builds the slots, waits one frame, and then fills them through PackageListRef.
    /// </summary>
    IEnumerator NewInitBox()
    {
        InitBox();
        yield return null;
        PackageListRef();
    }


    /// <summary>
    /// Counts down the sort cooldown: from 10, the label shows 9, 8 and so on, and on the tenth
    /// call the button is enabled again and the label gets its text back.
    /// </summary>
    void ChangeTime()
    {
        time--;
        if (time <= 0)
        {
            m_SortBtn.isEnabled = true;
            ChangeOk = true;
            time = 10;
            m_SortLabel.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(800022);
            m_SortLabel.color = new Color(222f/255f, 209f/255f, 190f/255f);
            CancelInvoke("ChangeTime");
        }
        else
        {
            m_SortLabel.text = time.ToString();
        }
    }

    void UnlockBox()
    {
        CurGrid = GameGlobalData.instance.playerData.m_items.CurBoxNum;
        RefPackageByTable();
        m_Num.text = GameGlobalData.instance.playerData.m_items.WarehouseItems.Count + "/" + GameGlobalData.instance.playerData.m_items.CurBoxNum;
    }

    #region Function
    /// <summary>
    /// The loop runs only for i = 1, so one page container with MaxEquipItem slots is created, and
    /// those slots are reused for every page.
    /// </summary>
    void InitBox()
    {
        for (int i = 1; i <= 1; i++)
        {
            GameObject obj_Temp = GameObject.Instantiate(m_Box) as GameObject;
            obj_Temp.transform.parent = m_Grid.transform;
            obj_Temp.transform.localPosition = Vector3.zero;
            obj_Temp.transform.localScale = Vector3.one;
            obj_Temp.name = string.Format("{0}{1}", BOX_NAME, i);
            obj_Temp.gameObject.SetActive(true);
            // Drags and presses on the page feed the same handlers as the UI events, so swipes
            // directly on the box also turn pages.
            obj_Temp.GetComponent<UIEventListener>().onDrag += BoxDragCallBack;
            obj_Temp.GetComponent<UIEventListener>().onPress += BoxPressCallBack;
            InitEquipItem(obj_Temp, i);
            m_BoxArray[i - 1] = obj_Temp;
            if (i.Equals(m_CurrentTable))
            {
                obj_Temp.SetActive(true);
            }
        }
        m_Grid.repositionNow = true;
    }
    void InitEquipItem(GameObject box, int table)
    {
        for (int i = 0; i < MaxEquipItem; ++i)
        {
            
            // Absolute slot position: page 1 gives 0 to 19, and page 2 would give 20 to 39.
            int pos = i + (table - 1) * MaxEquipItem;
            characterWHouseItem obj_Item = GameObject.Instantiate(m_EquipItem) as characterWHouseItem;
            obj_Item.name = string.Format("{0}{1}", PACKAG_NAME, pos);
            obj_Item.transform.parent = box.transform;
            obj_Item.transform.localPosition = Vector3.zero;
            obj_Item.transform.localScale = Vector3.one;
            obj_Item.gameObject.SetActive(true);

            // With CurGrid = 15, positions 0 to 14 are unlocked and 15 to 19 are locked.
            if (pos <= CurGrid - 1)
            {
                obj_Item.Lock(false);
            }
            else
            {
                obj_Item.Lock(true);
            }
            
            m_dic.Add(pos, obj_Item);
        }
        box.GetComponent<UIGrid>().repositionNow = true;

    }

    /// <summary>
    /// Turns CurPage by one when the drag since the press moved at least 50 units. A leftward drag
    /// (negative offset) goes forward and clamps at MaxPage with a message, and a rightward drag
    /// goes back and clamps at 1. It then redraws the tabs and the slots.
    /// </summary>
    void SetPps(ref int CurPage, int MaxPage)
    {
        float move = Mathf.Abs(Moveoffe);
        if (m_SpringPosition == null)
        {
            return;
        }


        if (Mathf.Abs(Moveoffe) < 50)
        {
            return;
        }
        if (Moveoffe < 0)
        {
            CurPage++;
            if (CurPage > MaxPage)
            {
                CurPage = MaxPage;
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(800021));
            }

        }
        else
        {
            CurPage--;
            if (CurPage < 1)
            {
                CurPage = 1;
            }

        }
        SetTableAndShow();
        RefPackageByTable();
    }




    /// <summary>
    /// Checks only the tab for m_CurrentTable, so m_CurrentTable must lie between 1 and
    /// m_tables.Length.
    /// </summary>
    void SetTableAndShow()
    {
        for (int i = 0; i < m_tables.Length; i++)
        {
            m_tables[i].Set(false);
        }
        m_tables[m_CurrentTable - 1].Set(true);
    }


    #endregion

    #region CallBack
    void BoxDragCallBack(GameObject sender, Vector2 vec)
    {
        Moveoffe += vec.x;
    }
    /// <summary>
    /// A press starts a new drag measurement, and the release evaluates it as a page turn.
    /// </summary>
    void BoxPressCallBack(GameObject sender, bool b)
    {
        if (b == true)
        {
            Moveoffe = 0f;
        }
        else
        {
            m_OldPage = m_CurrentTable;
            // Page count is CurBoxNum / MaxEquipItem rounded up, so 45 unlocked slots give 3 pages.
            SetPps(ref m_CurrentTable, (GameGlobalData.instance.playerData.m_items.CurBoxNum + MaxEquipItem - 1) / MaxEquipItem);
            if (m_OldPage != m_CurrentTable)
            {
                // The page-turn sound plays only when SetPps actually changed the page.
                AudioPlayHelper.PlaySFX("bg_fanye");
            }

        }

    }
    /// <summary>
    /// Jumps back to page 1 on a full list refresh and returns early if the slots are not built
    /// yet.
    /// </summary>
    protected void PackageListRef()
    {
        if (m_CurrentTable != 1)
        {
            m_CurrentTable = 1;
            SetTableAndShow();
        }
        if (m_dic.Count <= 0)
        {
            return;
        }
        RefPackageByTable();

    }


    /// <summary>
    /// Fills the slots with the items for the current page. On page 2, sign is 20 and maxsign is
    /// 39. With 25 warehouse items, the first five slots in enumeration order show items 20 to 24
    /// and the rest are cleared. Each cleared slot is then locked or unlocked by comparing its
    /// index with CurGrid.
    /// </summary>
    protected void RefPackageByTable()
    {
        int sign = MaxEquipItem * (m_CurrentTable - 1);
        int maxsign = MaxEquipItem * (m_CurrentTable - 0) - 1;
        ItemManager itemManager = GameGlobalData.instance.playerData.m_items;
        List<Item> Items = itemManager.WarehouseItems;
        int m_Start = sign;

        foreach (var item in m_dic.Values)
        {
            // Only reached if the dictionary holds more than one page of slots.
            if (m_Start > maxsign)
            {
                break;
            }
            if (m_Start >= Items.Count)
            {
                item.RemoveData();
                if (m_Start >= CurGrid)
                {
                    item.Lock(true);
                }
                else
                {
                    item.Lock(false);
                }
            }
            else
            {
                item.SetData(Items[m_Start]);
            }
            m_Start++;
        }
    }

    /// <summary>
    /// Matches slots by the item's PackagePos, not by dictionary key, and clears every slot holding
    /// that position.
    /// </summary>
    protected void PackageItemRemove(int _item)
    {
        foreach (characterWHouseItem item in m_dic.Values)
        {
            if (item.m_CurrentItem != null)
            {
                if (item.m_CurrentItem.PackagePos.Equals(_item))
                {
                    item.RemoveData();
                }
            }
        }
        m_Num.text = GameGlobalData.instance.playerData.m_items.WarehouseItems.Count + "/" + GameGlobalData.instance.playerData.m_items.CurBoxNum;
    }

    /// <summary>
    /// Redraws the whole current page, because a new item can shift which items fall on it.
    /// </summary>
    protected void PackageItemAdd(Item _item)
    {
        RefPackageByTable();
        m_Num.text = GameGlobalData.instance.playerData.m_items.WarehouseItems.Count + "/" + GameGlobalData.instance.playerData.m_items.CurBoxNum;
    }

    /// <summary>
    /// Replaces the contents of the slot currently holding an item with the same PackagePos;
    /// nothing changes if that item is not on the shown page.
    /// </summary>
    protected void PackageItemChange(Item _item)
    {
        foreach (characterWHouseItem item in m_dic.Values)
        {
            if (item.m_CurrentItem != null)
            {
                if (item.m_CurrentItem.PackagePos.Equals(_item.PackagePos))
                {
                    item.RemoveData();
                    item.SetData(_item);
                }
            }
        }

    }
    #endregion

}
