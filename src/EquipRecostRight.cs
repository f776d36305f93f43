/*
 * Fills the right-hand list of equipment that can be recast and tells the left panel which item is
 * selected. ShowEquipList gathers worn items and bag equipment that have stone holes, leaving out
 * honor items and empty slots. It sorts them, writes them into a pool of RecostItem boxes prebuilt
 * by InitBox, and raises EquipRecostItemChange and EquipRecostChooseChange for the first box, or
 * null when nothing fits. EquipRecostChooseChange moves the single m_choose frame onto the chosen
 * box. Recaver rewinds the scroll view to the position saved in Start before rebuilding the list,
 * and FixedUpdate keeps the two currency labels current.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class EquipRecostRight : MonoBehaviour {

    private const string DEFTCHOOSE = "button_weixuanzhong";//未选中
    private const string CHOOSE = "button_xuanzhong";       //选中 
    [SerializeField]
    protected UIGrid    m_grid;                         //装备列表容器
    [SerializeField]
    protected RecostItem   m_RecostItem;                //装备列表预制体
    [SerializeField]
    protected UILabel m_coinNum;                        //玩家拥有绑定元宝
    [SerializeField]
    protected UILabel m_goldNum;                        //玩家拥有元宝
    [SerializeField]
    protected GameObject    m_choose;                   //选中框
    protected Vector2 mOffSet = Vector2.zero;           //初始化的时候保存了Panel的Clipping偏差值   
    protected Vector3 mPanelSet = Vector3.zero;         //初始化的时候保存了Panel的转换偏差
    /// <summary>
    /// Boxes beyond this count are added on demand in ShowEquipList and stay in m_list afterwards.
    /// </summary>
    private  int BoxInitNum = 50;                       //预先创建的装备内容
    /// <summary>
    /// Pool of list boxes. The code shown only adds to it and never removes from it.
    /// </summary>
    private List<RecostItem> m_list = new List<RecostItem>();
    #region Mono
    void Awake()
    {
        UIEventManager.instance.AddEvent<GameObject>(UIEventEnum.EquipRecostChooseChange, EquipRecostChooseChange);
    }
    void Start()
    {
        /*
         *添加重铸成功后刷新装备列表事件 
         */
        UIEventManager.instance.AddEvent(UIEventEnum.EquipRecostRecaver, Recaver);
        UIEventManager.instance.AddEvent(UIEventEnum.EquipRecostRef,  ShowEquipList);
        /*
         * 保存初始值
         */
        mOffSet = m_grid.transform.parent.GetComponent<UIPanel>().clipOffset;
        mPanelSet = m_grid.transform.parent.localPosition;
        // The pool must exist before the first ShowEquipList fills it.
        InitBox();
        ShowEquipList();
    }
    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<GameObject>(UIEventEnum.EquipRecostChooseChange, EquipRecostChooseChange);
        UIEventManager.instance.RemoveEvent(UIEventEnum.EquipRecostRecaver, Recaver);
        UIEventManager.instance.RemoveEvent(UIEventEnum.EquipRecostRef, ShowEquipList);
    }
    /// <summary>
    /// Polls the balances every physics step. The check skips the update if either label is
    /// unassigned.
    /// </summary>
    void FixedUpdate()
    {
        if(m_coinNum&&m_goldNum)
        {
            m_coinNum.text = GameGlobalData.instance.playerData.m_bindGold.ToString();
            m_goldNum.text = GameGlobalData.instance.playerData.m_gold.ToString();
        }
    }
    #endregion
    #region 初始化装备列表
    /// <summary>
    /// 初始化50个，简化开孔重置，开孔时候需要重新刷新装备列表
    /// </summary>
    void InitBox()
    {
        for (int i = 0; i < BoxInitNum; i++)
        {
            GameObject BoxObject = Instantiate(m_RecostItem.gameObject) as GameObject;
            BoxObject.SetActive(true);
            BoxObject.transform.parent = m_grid.transform;
            BoxObject.transform.localPosition = Vector3.zero;
            BoxObject.transform.localScale = Vector3.one;
            RecostItem target = BoxObject.GetComponent<RecostItem>();
            // Each prebuilt box starts with no item and marked as not worn.
            target.SetData(null,false);
            m_list.Add(target);
            
        }
        // repositionNow makes the UIGrid lay out its children again on its next update.
        m_grid.repositionNow = true;
    }
    #endregion
    #region 装备列表
    /// <summary>
    /// 装备列表
    /// </summary>
    void ShowEquipList()
    {
        List<Item> itemList = new List<Item>();
        EquipMent[] equipArray = GameGlobalData.instance.playerData.m_equips.m_equips;
        //--人物身上所有装备
        for (int i = 0; i < equipArray.Length; i++)
        {
            /*
             * 荣誉装备不能重置
             */
            if (equipArray[i] == null  || equipArray[i].m_Item == null || equipArray[i].m_Item.GetItemType.Equals(ITEM_TYPE.HONOR_ITEM) || equipArray[i].m_Item.GetStone_Item_Info.Count == 0)
                continue;
            itemList.Add(equipArray[i].m_Item);
        }
        equipArray = null;

        //--人物背包装备
        List<Item> bagList = GameGlobalData.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM);
        foreach (Item item in bagList)
        {
            if (item.GetStone_Item_Info.Count > 0)
            {
                 itemList.Add(item);
            }
        }
        bagList = null;
        // See Comparison: worn items come first. List.Sort is not stable, so items that compare
        // equal keep no fixed order.
        itemList.Sort(Comparison);
        // Every box is reset with no item first, so boxes left over from a longer earlier list
        // hold nothing.
        m_list.ForEach((RecostItem p) => { p.SetData(null, false); });
        /*
         * 先使用预创建的装备box添加数据，超出装备数量限制则从新实例一个UI界面出来显示数据
         */
        for (int i=0;i<itemList.Count;i++)
        {
            if (i < m_list.Count)
            {
                // The second SetData argument marks worn items, which are those listed in
                // Helpers.equipNum.
                if(Helpers.instance.equipNum.Contains(itemList[i].ID))
                     m_list[i].SetData(itemList[i],true);
                else
                     m_list[i].SetData(itemList[i],false);
                m_list[i].gameObject.SetActive(true);
            }
            else
            {                
                // NGUITools.AddChild parents the copy under the grid, and the template's local
                // transform is then copied onto it.
                GameObject BoxObject = NGUITools.AddChild(m_grid.gameObject, m_RecostItem.gameObject);
                BoxObject.transform.localPosition = m_RecostItem.transform.localPosition;
                BoxObject.transform.localRotation = m_RecostItem.transform.localRotation;
                BoxObject.transform.localScale = m_RecostItem.transform.localScale;
                BoxObject.SetActive(true);
                RecostItem target = BoxObject.GetComponent<RecostItem>();
                if (Helpers.instance.equipNum.Contains(itemList[i].ID))
                    target.SetData(itemList[i], true);
                else
                    target.SetData(itemList[i], false);
                m_list.Add(target);
                
            }
        }
        m_grid.repositionNow = true;
        // The first box drives the left panel. An empty pool or an inactive first box sends null,
        // which clears the left panel and hides the selection frame.
        if(m_list.Count==0||!m_list[0].gameObject.activeSelf)
        {
            UIEventManager.instance.OnEvent<Item>(UIEventEnum.EquipRecostItemChange, null);
            UIEventManager.instance.OnEvent<GameObject>(UIEventEnum.EquipRecostChooseChange, null);
        }
        else
        {
            UIEventManager.instance.OnEvent<Item>(UIEventEnum.EquipRecostItemChange,m_list[0].m_item);
            UIEventManager.instance.OnEvent<GameObject>(UIEventEnum.EquipRecostChooseChange, m_list[0].gameObject);
        }
        itemList.Clear();
        itemList = null;
    }
    /// <summary>
    /// 将重铸的装备放到最前方
    /// </summary>
    /// <param name="t0"></param>
    /// <param name="t1"></param>
    /// <returns></returns>
    int Comparison(Item t0, Item t1)
    {
        int sta=0;
        if (Helpers.instance.equipNum.Contains(t1.ID) && !Helpers.instance.equipNum.Contains(t0.ID))
        {
 		    sta=1;
        }
        else if(!Helpers.instance.equipNum.Contains(t1.ID) && Helpers.instance.equipNum.Contains(t0.ID))
        {
            sta = -1;
        }
        if(!Helpers.instance.equipNum.Contains(t1.ID) || !Helpers.instance.equipNum.Contains(t0.ID))
        {
            return sta;
        }
        else
        {
            if (t0.Equipment != t1.Equipment)
            {
                sta = t1.Equipment.CompareTo(t0.Equipment);
                return sta;
            }
            else if (t0.Quality != t1.Quality)
            {
                sta = t1.Quality.CompareTo(t0.Quality);
                return sta;
            }
            else if (t0.ItemID != t1.ItemID)
            {
                sta = t1.ItemID.CompareTo(t0.ItemID);
                return sta;
            }
        }
        return 0;
    }
    #endregion
    #region 回调
    /// <summary>
    /// 装备重铸之后刷新
    /// </summary>
    void Recaver()
    {
        //重置ScroView复原
        m_grid.transform.parent.GetComponent<UIPanel>().clipOffset = mOffSet;
        m_grid.transform.parent.transform.localPosition = mPanelSet;
        SpringPanel spring = m_grid.transform.parent.GetComponent<SpringPanel>();
        if (spring != null)
        {
            spring.target = mPanelSet;
        }
        ShowEquipList();
    }
    void EquipRecostChooseChange(GameObject sender)
    {
        // The frame hides for a null sender and for a box with no RecostItem or no item.
        if (sender == null || sender.GetComponent<RecostItem>() == null || sender.GetComponent<RecostItem>().m_item == null)
        {
            m_choose.SetActive(false); 
        }
        else
        {
            m_choose.SetActive(true);
            // Reparenting the single frame to the box and zeroing its local position places it on
            // that box.
            m_choose.transform.parent = sender.transform;
            m_choose.transform.localPosition = new Vector3(0, 0, 0);
        }
    }
    #endregion
}
