/*
 * Fills the right half of the reroll screen with a scrollable list of items that can be rerolled
 * and tells the left panel which one is selected. Start captures the scroll panel's starting
 * offset and position, builds a pool of BoxInitNum list entries, then fills them through
 * ShowEquipList. The list takes worn items not of HONOR_ITEM type whose Param5 isn't LIVETYPE_NO,
 * plus bag equipment whose Param5 is LIVETYPE_YES, sorted so worn items come first. ShowEquipList
 * also selects the first entry by raising EquipBaptizeItemChange and EquipBaptizeChooseChange,
 * while Ref, fired by the left panel after a reroll result, only rebuilds the entries and keeps
 * the selection. Recaver scrolls back to the top and runs ShowEquipList again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using SingleInstance;

public class EquipBaptizeRight : MonoBehaviour {
    /// <summary>
    /// Sprite names kept as they stand; neither is read by the code below.
    /// </summary>
    const string DEFTCHOOSE="button_weixuanzhong";
    const string CHOOSE="button_xuanzhong";
     [SerializeField]
    protected UIGrid mGrid;
     [SerializeField]
     protected BaptizeItem mBaptizeItem;
    [SerializeField]
    protected UILabel mCoin;
    [SerializeField]
    protected UILabel mGold;
    [SerializeField]
    protected GameObject mChoose;

    /// <summary>
    /// Clip offset and local position of the grid's scroll panel as they were in Start, used by
    /// Recaver to scroll back to the top.
    /// </summary>
    protected Vector2 mOffSet = Vector2.zero;
    protected Vector3 mPanelSet = Vector3.zero;

     /// <summary>
     /// Pool of list entries reused on every rebuild; it only grows, when there are more items than
     /// entries.
     /// </summary>
     private List<BaptizeItem> mList = new List<BaptizeItem>();

     /// <summary>
     /// Number of entries made up front; more are added on demand when an item list is longer than
     /// this.
     /// </summary>
     private int BoxInitNum = 50;

     private void Awake()
     {
         SingleInstance<UIEventManager>.instance.AddEvent<GameObject>(UIEventEnum.EquipBaptizeChooseChange,EquipBaptizeChooseChange);
     }

    // Use this for initialization
    void Start () {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.EquipBaptizeRecaver,Recaver);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.EquipBaptizeRef,Ref);
        // Captured in Start, before any scrolling, so these values are the top of the list.
        mOffSet = (mGrid.transform.parent.GetComponent<UIPanel>()).clipOffset;
        mPanelSet = mGrid.transform.parent.localPosition;
        InitBox();
        ShowEquipList();
    }
	
	// Update is called once per frame
	void Update () {

	}

    void FixedUpdate()
    {
        // Balances are copied into the labels each physics step, so they follow spending without
        // an event.
        if (mCoin && mGold)
        {
            mCoin.text = SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin.ToString();
            mGold.text = SingleInstance<GameGlobalData>.instance.playerData.m_gold.ToString();
        }
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.EquipBaptizeRecaver, Recaver);
        SingleInstance<UIEventManager>.instance.RemoveEvent<GameObject>(UIEventEnum.EquipBaptizeChooseChange, EquipBaptizeChooseChange);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.EquipBaptizeRef, Ref);
    }

    //装备栏切换
    private void BoyBtnCallBackHandler(GameObject sender)
    {

    }

    //背包栏切换
    private void BagBtnCallBackHandler(GameObject sender)
    {

    }

    private void InitBox()
    {
        for (int i = 0; i < BoxInitNum; i++)
        {
            GameObject obj = GameObject.Instantiate(mBaptizeItem.gameObject) as GameObject;
            obj.SetActive(true);
            obj.transform.parent = mGrid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            BaptizeItem item = obj.GetComponent<BaptizeItem>();
            // Each pooled entry starts empty: no item and not marked as worn.
            item.SetData(null,false);
            mList.Add(item);
        }
        // Asks the grid to lay out its children again after the entries are added.
        mGrid.repositionNow = true;
    }

    private void ShowEquipList()
    {
        List<Item> mListItem = new List<Item>();
        EquipMent[] equips = SingleInstance<GameGlobalData>.instance.playerData.m_equips.m_equips;
        for (int i = 0; i < equips.Length; i++)
        {
            // Worn slots are skipped when empty, of HONOR_ITEM type, or marked LIVETYPE_NO; bag
            // items instead need LIVETYPE_YES, so the two sources use different tests.
            if (equips[i] == null || equips[i].m_Item == null || equips[i].m_Item.GetItemType.Equals(ITEM_TYPE.HONOR_ITEM) || equips[i].m_Item.Param5.Equals((int)XILIAN_SWITCH.LIVETYPE_NO))
            {
                continue;
            }
            mListItem.Add(equips[i].m_Item);
        }
        equips = null;
        List<Item> listItems = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM);
        foreach (Item item in listItems)
        {
            if (item.Param5.Equals((int)XILIAN_SWITCH.LIVETYPE_YES))
            {
                mListItem.Add(item);
            }
        }
        listItems = null;

        mListItem.Sort(Comparison);

        // Every entry is cleared first so entries past the new item count show no stale item.
        mList.ForEach(x => x.SetData(null, false));            
        for (int i = 0; i < mListItem.Count; i++)
        {
            if (i < mList.Count)
            {
                // The bool passed to SetData marks whether the item is currently worn.
                if (SingleInstance<Helpers>.instance.equipNum.Contains(mListItem[i].ID))
                {
                    mList[i].SetData(mListItem[i], true);
                }
                else
                {
                    mList[i].SetData(mListItem[i], false);
                }
                mList[i].gameObject.SetActive(true);
            }
            else
            {
                // Past the pool's size an extra entry is cloned from the template under the grid
                // and added to mList, so later rebuilds reuse it.
                GameObject obj = NGUITools.AddChild(mGrid.gameObject, mBaptizeItem.gameObject);
                obj.transform.localPosition = mBaptizeItem.transform.localPosition;
                obj.transform.localRotation = mBaptizeItem.transform.localRotation;
                obj.transform.localScale = mBaptizeItem.transform.localScale;
                obj.SetActive(true);
                BaptizeItem mBError = obj.GetComponent<BaptizeItem>();

                if (SingleInstance<Helpers>.instance.equipNum.Contains(mListItem[i].ID))
                {
                    mBError.SetData(mListItem[i], true);
                }
                else
                { 
                    mBError.SetData(mListItem[i], false);
                }

                mList.Add(mBError);
            }
        }
        mGrid.repositionNow = true;
        if (mListItem.Count > 0 && mList.Count > 0)
        {
            // Selects the first sorted item on both panels: the left panel loads it and the
            // highlight moves onto its entry.
            SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.EquipBaptizeItemChange, mListItem[0]);
            SingleInstance<UIEventManager>.instance.OnEvent<GameObject>(UIEventEnum.EquipBaptizeChooseChange, mList[0].gameObject);
        }
        else if (mListItem.Count == 0)
        {
            // With no eligible items both events carry null, which clears the left panel and hides
            // the highlight.
            SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.EquipBaptizeItemChange, null);
            SingleInstance<UIEventManager>.instance.OnEvent<GameObject>(UIEventEnum.EquipBaptizeChooseChange, null);
        }
        mListItem.Clear();
        mListItem = null;
    }

    /// <summary>
    /// Same rebuild as ShowEquipList but raises no selection events, so the left panel keeps its
    /// item and the highlight stays where it is.
    /// </summary>
    private void Ref()
    {
        List<Item> mListItem = new List<Item>();
        EquipMent[] equips = SingleInstance<GameGlobalData>.instance.playerData.m_equips.m_equips;
        for (int i = 0; i < equips.Length; i++)
        {
            if (equips[i] == null || equips[i].m_Item == null || equips[i].m_Item.GetItemType.Equals(ITEM_TYPE.HONOR_ITEM) || equips[i].m_Item.Param5.Equals((int)XILIAN_SWITCH.LIVETYPE_NO))
            {
                continue;
            }
            mListItem.Add(equips[i].m_Item);
        }
        equips = null;
        List<Item> listItems = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM);
        foreach (Item item in listItems)
        {
            if (item.Param5.Equals((int)XILIAN_SWITCH.LIVETYPE_YES))
            {
                mListItem.Add(item);
            }
        }
        listItems = null;

        mListItem.Sort(Comparison);

        mList.ForEach(x => x.SetData(null, false));
        for (int i = 0; i < mListItem.Count; i++)
        {
            if (i < mList.Count)
            {
                if (SingleInstance<Helpers>.instance.equipNum.Contains(mListItem[i].ID))
                {
                    mList[i].SetData(mListItem[i], true);
                }
                else
                {
                    mList[i].SetData(mListItem[i], false);
                }
                mList[i].gameObject.SetActive(true);
            }
            else
            {
                GameObject obj = NGUITools.AddChild(mGrid.gameObject, mBaptizeItem.gameObject);
                obj.transform.localPosition = mBaptizeItem.transform.localPosition;
                obj.transform.localRotation = mBaptizeItem.transform.localRotation;
                obj.transform.localScale = mBaptizeItem.transform.localScale;
                obj.SetActive(true);
                BaptizeItem mBError = obj.GetComponent<BaptizeItem>();

                if (SingleInstance<Helpers>.instance.equipNum.Contains(mListItem[i].ID))
                {
                    mBError.SetData(mListItem[i], true);
                }
                else
                {
                    mBError.SetData(mListItem[i], false);
                }

                mList.Add(mBError);
            }
        }
        mGrid.repositionNow = true;
        mListItem.Clear();
        mListItem = null;
    }

    /// <summary>
    /// Worn items sort before bag items. Two worn items sort by Equipment, then Quality, then
    /// ItemID, each descending. Two bag items compare as equal, so their order is left to
    /// List.Sort, which is not stable. Example: t0 in the bag and t1 worn returns 1, placing t1
    /// first.
    /// </summary>
    private int Comparison(Item t0, Item t1)
    {
        int def = 0;
        if (SingleInstance<Helpers>.instance.equipNum.Contains(t1.ID) && !SingleInstance<Helpers>.instance.equipNum.Contains(t0.ID))
        {
            def = 1;
        }
        else if (!SingleInstance<Helpers>.instance.equipNum.Contains(t1.ID) && SingleInstance<Helpers>.instance.equipNum.Contains(t0.ID))
        {
            def = -1;
        }

        if (SingleInstance<Helpers>.instance.equipNum.Contains(t1.ID) && SingleInstance<Helpers>.instance.equipNum.Contains(t0.ID))
        {
            if (!t0.Equipment.Equals(t1.Equipment))
            {
                return t1.Equipment.CompareTo(t0.Equipment);
            }
            else if (!t0.Quality.Equals(t1.Quality))
            {
                return t1.Quality.CompareTo(t0.Quality);
            }
            else if (!t0.ItemID.Equals(t1.ItemID))
            {
                return t1.ItemID.CompareTo(t0.ItemID);
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return def;
        }
    }

    private void Recaver()
    {
         // Restores the panel's clip offset and position to the values captured in Start, moving
         // the view back to the top.
         mGrid.transform.parent.GetComponent<UIPanel>().clipOffset = mOffSet;
         mGrid.transform.parent.transform.localPosition = mPanelSet;
         SpringPanel sp = mGrid.transform.parent.GetComponent<SpringPanel>();
         if (sp != null)
         {
             // The SpringPanel's target is reset as well, since a running spring keeps moving the
             // panel toward its target.
             sp.target = mPanelSet;
         }
         ShowEquipList();
    }

    private void EquipBaptizeChooseChange(GameObject sender)
    {
        // The highlight hides when there is no sender, the sender has no BaptizeItem, or its entry
        // holds no item.
        if (sender == null || sender.GetComponent<BaptizeItem>() == null || sender.GetComponent<BaptizeItem>().m_item == null)
        {
            mChoose.SetActive(false);
            return;
        }
        mChoose.SetActive(true);
        // The highlight is reparented onto the selected entry at its local origin, so it follows
        // the entry when the list scrolls.
        mChoose.transform.parent = sender.transform;
        mChoose.transform.localPosition = new Vector3(0, 0, 0);
    }
}
