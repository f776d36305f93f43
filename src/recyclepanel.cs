/*
 * Guild warehouse recycle tab. It lists every GuildInfo.warehouse_Items entry, unfiltered, as
 * pooled guildhouseItem rows that show recover values, along with warehouse space and the guild
 * fund. Selection works as in the exchange tab: a row click sets warehouse_CurrentID and raises
 * Guild_House_Cheack, which moves this panel's CheackObj onto the row. RecycleBtn sends
 * SendHouseItemRecycle only while a row is selected, and Guild_House_Recycle_Update redraws
 * everything through SetDate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using SingleInstance;

public class recyclepanel : MonoBehaviour {
    [SerializeField]
    protected UILabel SpaceLabel;

    [SerializeField]
    protected UILabel FundLabel;

    [SerializeField]
    protected UIPanel Panel;

    [SerializeField]
    protected UIGrid Grid;

    [SerializeField]
    protected guildhouseItem houseItem;

    [SerializeField]
    protected GameObject RecycleBtn;

    [SerializeField]
    protected GameObject CheackObj;

    private List<guildhouseItem> m_list = new List<guildhouseItem>();

    void Awake() {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_House_Recycle_Update, SetDate);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<UnityEngine.Transform>(UIEventEnum.Guild_House_Cheack, Cheack);
    }

    private void Start() {
        UIEventListener.Get(RecycleBtn).onClick += RecycleBtnHandler;
    }

    private void OnDestroy() {
        UIEventListener.Get(RecycleBtn).onClick -= RecycleBtnHandler;
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_House_Recycle_Update, SetDate);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<UnityEngine.Transform>(UIEventEnum.Guild_House_Cheack, Cheack);
    }

    /// <summary>
    /// Resets the scroll view and clears any earlier selection before showing, so RecycleBtn does
    /// nothing until a row is clicked.
    /// </summary>
    public void OnShow() {
        Panel.transform.localPosition = Vector3.zero;
        Panel.clipOffset = Vector2.zero;
        SetDate();
        SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_CurrentID = 0;
        gameObject.SetActive(true);
    }

    public void OnHide() {
        gameObject.SetActive(false);
    }

    private void SetDate() {
        // The marker is hidden because the rows below are refilled and may no longer match the row
        // it sits on.
        CheackObj.SetActive(false);
        SpaceLabel.text = string.Format("{0}/{1}", SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_num, SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_total_num);
        FundLabel.text = SingleInstance.SingleInstance<GuildInfo>.instance.m_fund.ToString();
        SortItem();
    }

    private void RecycleBtnHandler(GameObject go) {
        // 0 means no row is selected.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_CurrentID == 0)
            return;
        SingleInstance.SingleInstance<GuildInfo>.instance.SendHouseItemRecycle();
    }
    private void SortItem() {
        List<ProtoNetWorkMessage.item_info> list = new List<ProtoNetWorkMessage.item_info>();
        for (int i = 0; i < SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_Items.Count; i++) {
            ProtoNetWorkMessage.item_info itemInfo = SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_Items[i];
            list.Add(itemInfo);
        }
        // Pooled rows: all are hidden, then the first list.Count rows are reused or cloned from
        // houseItem. Passing true makes each row show m_recover and the ICON_ZIJIN icon.
        m_list.ForEach(x => {
            x.gameObject.SetActive(false);
        });
        for (int i = 0; i < list.Count; i++) {
            if (i < m_list.Count) {
                m_list[i].SetData(list[i], true);
                m_list[i].gameObject.SetActive(true);
            } else {
                GameObject item = NGUITools.AddChild(Grid.gameObject, houseItem.gameObject);
                item.transform.localPosition = houseItem.transform.localPosition;
                item.transform.localRotation = houseItem.transform.localRotation;
                item.transform.localScale = houseItem.transform.localScale;
                item.SetActive(true);
                guildhouseItem _item = item.GetComponent<guildhouseItem>();
                _item.SetData(list[i], true);
                m_list.Add(_item);
            }
        }
        // The grid lays out the shown rows again on its next update.
        Grid.repositionNow = true;
        list.Clear();
        list = null;
    }

    /// <summary>
    /// Same marker handling as exchangepanel.Cheack. Both panels answer the same event, each with
    /// its own CheackObj.
    /// </summary>
    private void Cheack(Transform obj) {
        CheackObj.transform.parent = obj;
        CheackObj.transform.localPosition = Vector3.zero;
        CheackObj.transform.localScale = Vector3.one;
        CheackObj.SetActive(true);
    }
}
