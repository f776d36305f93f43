/*
 * Shows the player's equipment of level 10 or more in a scrollable grid of GridItem slots, worn
 * pieces first, and keeps the mChoose marker on the selected slot. Awake subscribes three
 * UIEventManager events and OnDestroy removes the same three. Start builds a pool of blank slots,
 * fills it, then records the grid panel's position so Recaver can scroll back to it. SetShowItem
 * and Ref share one routine: clear every slot, gather qualifying worn and bag items, sort them
 * with Comparison, and write them into slots by index, growing the pool when it is too small.
 * SetShowItem then raises EquipIntensifyItemChange for the first slot, which
 * EquipIntensifyItemChange answers by moving mChoose.
 */
using SingleInstance;
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipIntensifyRight : MonoBehaviour {
    [SerializeField]
    private GridItem m_item;

    [SerializeField]
    private UIGrid m_gird;
    [SerializeField]
    private UILabel m_coinNum;
    [SerializeField]
    private UILabel m_goldNum;

    [SerializeField]
    protected GameObject mChoose;

    /// <summary>
    /// Number of blank slots InitBox creates up front; the pool only grows past this when more
    /// items must be shown.
    /// </summary>
    private int BoxInitNum = 50;

    /// <summary>
    /// Local position of the grid's parent panel, taken in Start and restored by Recaver.
    /// </summary>
    private Vector3 m_startPos;

    /// <summary>
    /// Slot pool in grid order: slot i shows showItems[i] after a refresh. Slots are added but
    /// never removed, so a shorter list leaves the extra slots cleared and still active.
    /// </summary>
    private List<GridItem> m_list;

    void Awake() {
        m_list = new List<GridItem>();
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.EquipIntensifyRecaver, Recaver);
        SingleInstance<UIEventManager>.instance.AddEvent<Item>(UIEventEnum.EquipIntensifyItemChange, EquipIntensifyItemChange);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.EquipIntensifyRef, Ref);
    }


    void Start() {
        InitBox();
        SetShowItem(true);
        // Taken after the first fill, before any scrolling, so it is the panel's resting position.
        m_startPos = m_gird.transform.parent.localPosition;
    }

    void OnDestroy() {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.EquipIntensifyRecaver, Recaver);
        SingleInstance<UIEventManager>.instance.RemoveEvent<Item>(UIEventEnum.EquipIntensifyItemChange, EquipIntensifyItemChange);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.EquipIntensifyRef, Ref);
    }

    void FixedUpdate() {
        // Labels are rewritten every physics step with bound coin and gold, so they follow balance
        // changes without any event.
        if (m_coinNum && m_goldNum) {
            m_coinNum.text = SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin.ToString();
            m_goldNum.text = SingleInstance<GameGlobalData>.instance.playerData.m_gold.ToString();
        }

    }

    //恢复到默认状态
    private void Recaver() {
        // Both the clip offset and the position are reset, because the panel scrolls by moving
        // these together.
        m_gird.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        m_gird.transform.parent.transform.localPosition = m_startPos;
        SpringPanel panel = m_gird.transform.parent.GetComponent<SpringPanel>();
        if (panel != null) {
            // Retargets a running SpringPanel to the start position, so it does not pull the panel
            // back to the old scroll spot.
            panel.target = m_startPos;
        }
        SetShowItem(true);
    }

    /// <summary>
    /// Clones the template slot BoxInitNum times under the grid, each blank and active, and records
    /// each one in m_list.
    /// </summary>
    private void InitBox() {
        for (int i = 0; i < BoxInitNum; i++) {
            GameObject obj = GameObject.Instantiate(m_item.gameObject) as GameObject;
            obj.SetActive(true);
            obj.transform.parent = m_gird.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            GridItem gridItem = obj.GetComponent<GridItem>();
            gridItem.SetData(null, false);
            m_list.Add(gridItem);
        }
        // Asks the UIGrid to lay out its children again, since the new slots all sit at the
        // origin.
        m_gird.repositionNow = true;
    }

    //设置显示物品
    private void SetShowItem(bool isEquipMents) {
        //先全部设置为空
        m_list.ForEach(x => { x.SetData(null, false); });

        // Only called with true in this class. With false, the slots are just cleared and the
        // selection event still fires.
        if (isEquipMents) {
            //设置显示的item
            List<Item> showItems = new List<Item>();
            //已佩戴
            EquipMent[] equips = SingleInstance<GameGlobalData>.instance.playerData.m_equips.m_equips;
            for (int i = 0; i < equips.Length; i++) {
                if (equips[i] == null || equips[i].m_Item == null) {
                    continue;
                }
                //祝福装备不显示
                if (equips[i].m_Item.GetItemType.Equals(ITEM_TYPE.HONOR_ITEM)) {
                    continue;
                }
                // The level-10 threshold matches the bag filter below and GridItem.ItemCallBack,
                // which rejects clicks on items below level 10.
                if (equips[i].m_Item.EquipLevel < 10) {
                    continue;
                }
                showItems.Add(equips[i].m_Item);
            }
            //背包未佩戴
            List<Item> mItemList = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM);
            foreach (Item tempEquip in mItemList) {
                if (tempEquip.EquipLevel >= 10) {
                    showItems.Add(tempEquip);
                }
            }

            // Worn items come first; see Comparison.
            showItems.Sort(Comparison);
            //获得装备
            for (int i = 0; i < showItems.Count; i++) {
                Item t = showItems[i];
                if (t != null) {
                    // Existing slots are reused by index; only indexes at or past m_list.Count get
                    // a new slot.
                    if (m_list.Count > i) {
                        //当前装备
                        if (SingleInstance<Helpers>.instance.equipNum.Contains(showItems[i].ID)) {
                            // A true flag tells the slot the item is worn, which shows its equip
                            // marker and can-upgrade marker.
                            m_list[i].SetData(showItems[i], true);
                        }
                        //背包装备
                        else {
                            m_list[i].SetData(showItems[i], false);
                        }
                        m_list[i].gameObject.SetActive(true);
                    }
                    else {
                        // Extra slot made the same way as in InitBox and appended, so later
                        // refreshes reuse it.
                        GameObject obj = GameObject.Instantiate(m_item.gameObject) as GameObject;
                        GridItem gridItem = obj.GetComponent<GridItem>();
                        gridItem.transform.parent = m_gird.transform;
                        gridItem.transform.localPosition = Vector3.zero;
                        gridItem.transform.localScale = Vector3.one;
                        obj.SetActive(true);
                        //当前装备
                        if (SingleInstance<Helpers>.instance.equipNum.Contains(showItems[i].ID)) {
                            gridItem.SetData(showItems[i], true);
                        }
                        //背包装备
                        else {
                            gridItem.SetData(showItems[i], false);
                        }
                        m_list.Add(gridItem);
                    }
                }

            }
            m_gird.repositionNow = true;
        }
        // Selects the first slot. With no items, slot 0 was cleared to null, so null is raised and
        // the marker hides.
        if (m_list.Count == 0 || !m_list[0].gameObject.activeSelf) {
            SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.EquipIntensifyItemChange, null);
        }
        else {

            SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.EquipIntensifyItemChange, m_list[0].m_item);
        }
    }


    /// <summary>
    /// Handles the selection event from here and from GridItem clicks. It finds the last slot whose
    /// item Equals the given one and parents mChoose to it at local zero, so the marker moves with
    /// the grid.
    /// </summary>
    private void EquipIntensifyItemChange(Item item) {
        if (item == null) {
            mChoose.SetActive(false);
        }
        else {
            GameObject sender = null;
            m_list.ForEach(x => {
                if (x.m_item != null && x.m_item.Equals(item)) {
                    sender = x.gameObject;
                }
            });
            mChoose.SetActive(true);
            mChoose.transform.parent = sender.transform;
            mChoose.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Sort order. Returns 1 when only t1 is worn and -1 when only t0 is, putting worn items first.
    /// Two worn items go in descending order of Equipment, then Quality, then ItemID. For example,
    /// with equal Equipment and Quality 3 against 5, the result is 5.CompareTo(3) &gt; 0, so the
    /// Quality 5 item comes first. Two unworn items compare as 0, so List.Sort leaves their order
    /// unspecified.
    /// </summary>
    private int Comparison(Item t0, Item t1) {
        int falg = 0;
        if (SingleInstance<Helpers>.instance.equipNum.Contains(t1.ID) && !SingleInstance<Helpers>.instance.equipNum.Contains(t0.ID)) {
            falg = 1;
        }
        else if (!SingleInstance<Helpers>.instance.equipNum.Contains(t1.ID) && SingleInstance<Helpers>.instance.equipNum.Contains(t0.ID)) {
            falg = -1;
        }
        // falg is still 0 whenever both are worn, so returning falg here means a full tie.
        if (SingleInstance<Helpers>.instance.equipNum.Contains(t1.ID) && SingleInstance<Helpers>.instance.equipNum.Contains(t0.ID)) {
            if (t0.Equipment != t1.Equipment) {
                return t1.Equipment.CompareTo(t0.Equipment);
            }
            if (t0.Quality != t1.Quality) {
                return t1.Quality.CompareTo(t0.Quality);
            }
            if (t0.ItemID != t1.ItemID) {
                return t1.ItemID.CompareTo(t0.ItemID);
            }
        }
        return falg;

    }

    /// <summary>
    /// Repeats SetShowItem(true)'s refill but raises no selection event and does not reset the
    /// scroll, so the current selection marker and scroll position stay as they were.
    /// </summary>
    private void Ref() {
        //先全部设置为空
        m_list.ForEach(x => { x.SetData(null, false); });

        //设置显示的item
        List<Item> showItems = new List<Item>();
        //已佩戴
        EquipMent[] equips = SingleInstance<GameGlobalData>.instance.playerData.m_equips.m_equips;
        for (int i = 0; i < equips.Length; i++) {
            if (equips[i] == null || equips[i].m_Item == null) {
                continue;
            }
            //祝福装备不显示
            if (equips[i].m_Item.GetItemType.Equals(ITEM_TYPE.HONOR_ITEM)) {
                continue;
            }
            if (equips[i].m_Item.EquipLevel < 10) {
                continue;
            }
            showItems.Add(equips[i].m_Item);
        }
        //背包未佩戴
        List<Item> mItemList = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM);
        foreach (Item tempEquip in mItemList) {
            if (tempEquip.EquipLevel >= 10) {
                showItems.Add(tempEquip);
            }
        }

        // Same ordering as SetShowItem, so slot indexes line up between the two refresh paths.
        showItems.Sort(Comparison);
        //获得装备
        for (int i = 0; i < showItems.Count; i++) {
            Item t = showItems[i];
            if (t != null) {
                if (m_list.Count > i) {
                    //当前装备
                    if (SingleInstance<Helpers>.instance.equipNum.Contains(showItems[i].ID)) {
                        m_list[i].SetData(showItems[i], true);
                    }
                    //背包装备
                    else {
                        m_list[i].SetData(showItems[i], false);
                    }
                    m_list[i].gameObject.SetActive(true);
                }
                else {
                    // Pool growth, same as in SetShowItem.
                    GameObject obj = GameObject.Instantiate(m_item.gameObject) as GameObject;
                    GridItem gridItem = obj.GetComponent<GridItem>();
                    gridItem.transform.parent = m_gird.transform;
                    gridItem.transform.localPosition = Vector3.zero;
                    gridItem.transform.localScale = Vector3.one;
                    obj.SetActive(true);
                    //当前装备
                    if (SingleInstance<Helpers>.instance.equipNum.Contains(showItems[i].ID)) {
                        gridItem.SetData(showItems[i], true);
                    }
                    //背包装备
                    else {
                        gridItem.SetData(showItems[i], false);
                    }
                    m_list.Add(gridItem);
                }
            }

        }
        // Relayout is needed here too, for any newly added slots.
        m_gird.repositionNow = true;
    }
}
