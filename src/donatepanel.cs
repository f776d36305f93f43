/*
 * Runs the guild warehouse donation tab. It lists the player's equipment items whose IDs appear in
 * the warehouse definitions, lets the player select one and sends the donation. SetData refreshes
 * the guild counters, clears the selection and rebuilds the grid through SortItem. It runs on
 * Awake, on OnShow and whenever Guild_House_Donate_Update fires. Clicks on donateItem cells arrive
 * through Guild_House_Donate_Item and are handled by SetItemData, which fills the preview and
 * stores m_CurItem for the donate and tooltip buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

public class donatepanel : MonoBehaviour 
{
    [SerializeField]
    protected GameObject GetNumBox;
    [SerializeField]
    protected GameObject LogBox;

    [SerializeField]
    protected UISprite ItemIcon;
    [SerializeField]
    protected UISprite ItemQuality;
    [SerializeField]
    protected UILabel ItemName;
    [SerializeField]
    protected UILabel ItemSpace;
    [SerializeField]
    protected UILabel MyBg;
    [SerializeField]
    protected UILabel ResidueNum;
    [SerializeField]
    protected UILabel SpaceLabel;

    [SerializeField]
    protected UIPanel Panel;
    [SerializeField]
    protected UIGrid Grid;
    [SerializeField]
    protected donateItem Item;

    [SerializeField]
    protected GameObject Choose;

    [SerializeField]
    protected GameObject DonateBtn;


    private Item m_CurItem;
    /// <summary>
    /// Number of blank cells that InitBox appends when the panel starts.
    /// </summary>
    private readonly int BoxInitNum = 50;

    private List<donateItem> m_list = new List<donateItem>();
    
	// Use this for initialization
	void Awake () {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_House_Donate_Update, SetData);
        SingleInstance<UIEventManager>.instance.AddEvent<donateItem>(UIEventEnum.Guild_House_Donate_Item, SetItemData);

        SetData();
    }

    void Start()
    {
        InitBox();

        UIEventListener.Get(ItemIcon.gameObject).onClick += ItemIconHandler;
        UIEventListener.Get(DonateBtn).onClick += DonateBtnHandler;
        UIEventListener.Get(LogBox).onClick += LogBoxHandler;
        UIEventListener.Get(GetNumBox).onClick += GetNumBoxHandler;
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_House_Donate_Update, SetData);
        SingleInstance<UIEventManager>.instance.RemoveEvent<donateItem>(UIEventEnum.Guild_House_Donate_Item, SetItemData);

        UIEventListener.Get(ItemIcon.gameObject).onClick -= ItemIconHandler;
        UIEventListener.Get(DonateBtn).onClick -= DonateBtnHandler;
        UIEventListener.Get(LogBox).onClick -= LogBoxHandler;
        UIEventListener.Get(GetNumBox).onClick -= GetNumBoxHandler;
    }
    public void OnShow()
    {
        SetData();
        this.gameObject.SetActive(true);
    }
    public void OnHide()
    {
        this.gameObject.SetActive(false);
    }

    private void InitBox()
    {
        for (int i = 0; i < BoxInitNum; i++)
        {
            // Each clone starts blank through SetData(null). Grid.repositionNow makes the grid lay
            // the cells out again on its next update.
            GameObject go = GameObject.Instantiate(Item.gameObject) as GameObject;
            go.SetActive(true);
            go.transform.parent = Grid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            donateItem item = go.GetComponent<donateItem>();
            item.SetData(null);
            m_list.Add(item);
        }
        Grid.repositionNow = true;
    }

    private void SetData()
    {
        MyBg.text = SingleInstance<GuildInfo>.instance.m_roleDevote.ToString();
        SpaceLabel.text = string.Format("{0}/{1}", SingleInstance<GuildInfo>.instance.warehouse_num, SingleInstance<GuildInfo>.instance.warehouse_total_num);
        ResidueNum.text = SingleInstance<GuildInfo>.instance.devote_num.ToString();
        // The selection is cleared before the grid is rebuilt, because the cells are reassigned
        // and a kept m_CurItem could point to an item that is no longer listed.
        RecaverData();
        SortItem();
    }

    private void RecaverData()
    {
        m_CurItem = null;
        ItemIcon.spriteName = string.Empty;
        ItemQuality.spriteName = string.Empty;
        ItemName.text = string.Empty;
        ItemSpace.text = string.Empty;
        Choose.SetActive(false);
    }

    private void SetItemData(donateItem _item)
    {
        Item item = _item.m_item;
        if (item != null)
        {
            // The shared Choose marker is reparented under the clicked cell, so the highlight sits
            // on the selected cell. RecaverData only hides it and leaves its parent unchanged.
            Choose.transform.parent = _item.transform;
            Choose.transform.localPosition = Vector3.zero;
            Choose.transform.localScale = Vector3.one;
            Choose.SetActive(true);
            m_CurItem = item; ItemIcon.spriteName = item.Icon;
            ItemQuality.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(item.Quality);
            ItemName.text = item.Name;
            // The warehouse definition is keyed by the item's definition ID. Without one,
            // ItemSpace keeps its previous text.
            League_wareHouseDef def = SingleInstance<League_wareHouseDefManager>.instance.GetDataByID(item.ItemID);
            if (def != null)
            {
                ItemSpace.text = def.m_get.ToString();
            }

        }
    }

    /// <summary>
    /// Only equipment whose ItemID is a key in the warehouse definition table is listed. Every cell
    /// is blanked before the sorted items are written from index 0, so leftover cells show as empty
    /// slots.
    /// </summary>
    private void SortItem()
    {
        List<Item> _items=new List<Item>();
        List<Item> lishItem = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM);
      

        foreach (Item item in lishItem)
        {
            if (SingleInstance<League_wareHouseDefManager>.instance.data.ContainsKey(item.ItemID))
            {
                _items.Add(item);
            }
        }
        lishItem = null;
        _items.Sort(Comparison);

        m_list.ForEach(x => { x.SetData(null); });

        for (int i = 0; i < _items.Count; i++)
        {
             
            // Existing cells are reused first. Once the sorted list outgrows m_list, new cells are
            // created under the grid and added, so the pool only grows.
            if (i < m_list.Count)
            {
                m_list[i].SetData(_items[i]);
                m_list[i].gameObject.SetActive(true);
            }
            else
            {
                GameObject go = NGUITools.AddChild(Grid.gameObject, Item.gameObject);
                go.transform.localPosition = Item.transform.localPosition;
                go.transform.localRotation = Item.transform.localRotation;
                go.transform.localScale = Item.transform.localScale;
                go.SetActive(true);
                donateItem item = go.GetComponent<donateItem>();
                item.SetData(_items[i]);
                m_list.Add(item);
            }
        }

        Grid.repositionNow = true;
    }

    /// <summary>
    /// Sorts in descending order by Equipment, then by Quality, then by ItemID. Two items with
    /// equal Equipment and Quality 4 and 3 order the Quality 4 item first.
    /// </summary>
    private int Comparison(Item t0, Item t1)
    {
        if (t0.Equipment != t1.Equipment)
        {
            return t1.Equipment.CompareTo(t0.Equipment);
        }
        else if (t0.Quality != t1.Quality)
        {
            return t1.Quality.CompareTo(t0.Quality);
        }
        else if (t0.ItemID != t1.ItemID)
        {
            return t1.ItemID.CompareTo(t0.ItemID);
        }
        return 0;
    }

    private void ItemIconHandler(GameObject go)
    {
        if (m_CurItem != null)
        {
            SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_CurItem, false);
        }
    }

    private void DonateBtnHandler(GameObject go)
    {
        if (m_CurItem != null)
        {
            // The donation sends the selected item's instance ID. The list refreshes when
            // Guild_House_Donate_Update fires.
            SingleInstance<GuildInfo>.instance.SendHouseItemDonate(m_CurItem.ID); 
        }
    }
    private void LogBoxHandler(GameObject go)
    {
        SingleInstance<GuildInfo>.instance.SendHouseLogs(); 
    }

    /// <summary>
    /// Closes the guild window, opens the VIP prepaid panel, and registers the two panels with each
    /// other through PushRelevan.
    /// </summary>
    private void GetNumBoxHandler(GameObject go)
    {
        SingleInstance<UIManager>.instance.CloseUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal);
        SingleInstance<UIManager>.instance.OpenUI<UIVipPrepaid>(PanelShowStyle.Nomal);
        SingleInstance<UIManager>.instance.PushRelevan<UIVipPrepaid, UIGuild>();
    }
    
}
