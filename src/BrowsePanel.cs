/*
 * Drives the auction browse page: it builds the type and rarity filters, sends search, page-flip,
 * sort and buy requests to the map server, and draws the listings kept in the shared UAuctionData
 * singleton. Requests go out from button callbacks, scroll drags and the Auction_Shousuo event,
 * while redraws happen when the Auction_BrowseGoodShow event fires and InitGoodsItem reads
 * AuctionInfoList, page and total count from that singleton. Listing rows are pooled in
 * GoodItemsList and reused across refreshes. The selected row, tracked through SetCheak, is what a
 * later buy request acts on. Hide runs Recaver, which restores scroll positions, filters and the
 * shared sort and seek flags.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoNetWorkMessage;
using SingleInstance;

public class BrowsePanel : MonoBehaviour
{
    private const string SORT_UP = "1icon_shang";
    private const string SORT_DOWN = "1icon_xia";

    /// <summary>
    /// Resting local position of the filter menu scroll panel; Recaver moves the panel and its
    /// SpringPanel target back here.
    /// </summary>
    protected Vector3 FilterMenusPanelPos = new Vector3(-547, 0, 0);

    /// <summary>
    /// Resting local position of the listings scroll panel, restored on each redraw and by Recaver.
    /// </summary>
    protected Vector3 GoodItemsPanelPos = new Vector3(151.0f, -112, 0);

    #region serialize value

    [SerializeField]
    protected UIInput Name;
    [SerializeField]
    protected UIInput LevelMin;
    [SerializeField]
    protected UIInput LevelMax;
    [SerializeField]
    protected UIPopupList RarityPop;
    [SerializeField]
    protected UILabel RarityPopLabel;
    [SerializeField]
    protected UISprite UnitUpdown;
    [SerializeField]
    protected UITable FilterMenusGrid;
    [SerializeField]
    protected AuctionPopList FilterItem;
    [SerializeField]
    protected BrowseGoodItem GoodItem;
    [SerializeField]
    protected UIGrid GoodItemsGrid;
    [SerializeField]
    protected UIScrollView GoodItemsScrollView;
    [SerializeField]
    protected GameObject Cheak;
    [SerializeField]
    protected UILabel GoodNum;
    [SerializeField]
    protected UILabel HaveGold;
    [SerializeField]
    protected UILabel ShowLabel;
    #endregion

    /// <summary>
    /// Row under the selection marker; BuyBtnCallBack reads it, and it is null when the list is
    /// empty or after Recaver.
    /// </summary>
    private BrowseGoodItem CurrentGoodItem;

    private static Action<BrowseGoodItem> um;

    /// <summary>
    /// One menu per Auction_Type value, in the order Enum.GetValues returns them; index 0 is the
    /// menu that gets highlighted on reset.
    /// </summary>
    private List<AuctionPopList> FilterMenusList = new List<AuctionPopList>();

    /// <summary>
    /// Pool of listing rows: rows are created only when a page has more entries than the pool, and
    /// surplus rows are hidden rather than destroyed.
    /// </summary>
    private List<BrowseGoodItem> GoodItemsList = new List<BrowseGoodItem>();

    #region MonoBehaviour

    private void Awake()
    {
        // Every handler added here is removed with the same delegate in OnDestroy; the two lists
        // must stay matched or a destroyed panel would still receive events.
        UIEventManager.instance.AddEvent<GameObject>(UIEventEnum.Auction_BrowseCheak, SetCheak);
        UIEventManager.instance.AddEvent(UIEventEnum.Auction_BrowseGoodShow, InitGoodsItem);
        UIEventManager.instance.AddEvent(UIEventEnum.Auction_BrowsePopClick, CloseAllPop);
        UIEventManager.instance.AddEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
        UIEventManager.instance.AddEvent(UIEventEnum.Auction_Shousuo, AllSeekHandler);
    }

    // Use this for initialization
    void Start()
    {
        // Starts in the non-search state, so page flips send op_type 1 until the flag is changed
        // elsewhere.
        UAuctionData.instance.bSeekState = false;
        GoodItemsScrollView.onDragFinished += OnDragFinished;
        InitFilterMenus();
        InitData(GameGlobalData.instance.playerData);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<GameObject>(UIEventEnum.Auction_BrowseCheak, SetCheak);
        UIEventManager.instance.RemoveEvent(UIEventEnum.Auction_BrowseGoodShow, InitGoodsItem);
        UIEventManager.instance.RemoveEvent(UIEventEnum.Auction_BrowsePopClick, CloseAllPop);
        UIEventManager.instance.RemoveEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
        UIEventManager.instance.RemoveEvent(UIEventEnum.Auction_Shousuo, AllSeekHandler);
        GoodItemsScrollView.onDragFinished -= OnDragFinished;
    }

    #endregion

    #region out call back

    public void Show()
    {
        // Redraws from the data already held in UAuctionData before the panel becomes visible, so
        // it never shows rows from an earlier visit.
        InitGoodsItem();
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        // Resets filters and shared sort and seek state while the panel is still active, then
        // hides it.
        Recaver();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// seek button call back
    /// </summary>
    public void SeekBtnCallBack()
    {
        // Name search: the level range comes from the boxes, the rarity comes from the popup, and
        // type and detail type are sent as 0.
        c2gs_auction_search _req = new c2gs_auction_search();

        int LevelMinNum = 0;
        int LevelMaxNum = 0;


        // An empty box, or text that is not an integer, means 0.
        int.TryParse(LevelMin.value, out LevelMinNum);
        int.TryParse(LevelMax.value, out LevelMaxNum);

        _req.min_lv = LevelMinNum;
        _req.max_lv = LevelMaxNum;
        _req.quality = Quality();
        _req.type = 0;
        _req.detail_type = 0;

        // With a name entered, the request is limited to the item ids the fuzzy search returns; an
        // empty box leaves item_data_ids untouched.
        if (Name.value != string.Empty)
        {
            //根据物品的名字来搜索物品
            List<AuctionDef> list = SingleInstance<FuzzySearching<AuctionDef>>.instance.SearchItem(Name.value);

            if (list != null && list.Count > 0)
            {
                list.ForEach(x => _req.item_data_ids.Add(x.m_id));
                list = null;
            }
            else
            {
                // When no item matches, nothing is sent: the list is cleared and the redraw event
                // fires, so InitGoodsItem shows the empty-state label.
                UAuctionData.instance.AuctionInfoList.Clear();
                UIEventManager.instance.OnEvent(UIEventEnum.Auction_BrowseGoodShow);
                return;
            }
        }

        // Sort flag true sends 2 and false sends 1; the same mapping is used by every request in
        // this class.
        _req.sort_type = UAuctionData.instance.bUnitUpDown ? 2 : 1;
        MapServer.instance.Send(_req, GameCode.cmd_c2gs_auction_search);
        NetworkHelper.OpenHoldOn();
    }

    /// <summary>
    /// seek button call back
    /// </summary>
    private void AllSeekHandler()
    {
        // Search over the selected category: levels run from 1 to the server level limit, and the
        // type and detail type are taken from UAuctionData.
        c2gs_auction_search _req = new c2gs_auction_search();

        _req.min_lv = 1;
        _req.max_lv = Helpers.instance.curServerLvLimit;
        _req.quality = Quality();
        _req.type = UAuctionData.instance.CurrentType;
        _req.detail_type = UAuctionData.instance.CurrentDetailType;
        _req.sort_type = UAuctionData.instance.bUnitUpDown ? 2 : 1;
        MapServer.instance.Send(_req, GameCode.cmd_c2gs_auction_search);
        NetworkHelper.OpenHoldOn();
    }

    /// <summary>
    /// buy button call back
    /// </summary>
    public void BuyBtnCallBack()
    {
        // No row is selected, so no buy request is sent.
        if (CurrentGoodItem == null)
            return;

        c2gs_auction_buy _req = new c2gs_auction_buy();
        _req.id = CurrentGoodItem.ID;
        // The buy request carries the selected row's id and its unit price.
        _req.price = CurrentGoodItem.Unit;
        MapServer.instance.Send(_req, GameCode.cmd_c2gs_auction_buy);

    }

    /// <summary>
    /// unit updown call back
    /// </summary>
    public void UnitUpDownCallBack()
    {
        // Flips the shared sort flag first, because SetSortTaget reads it for the sprite and for
        // the request.
        UAuctionData.instance.bUnitUpDown = !UAuctionData.instance.bUnitUpDown;
        SetSortTaget();
    }

    public void SubetLevelChange()
    {
        // Collapses "00" and "000" to "0" before parsing.
        if (LevelMin.value.Equals("00") || LevelMin.value.Equals("000"))
        {
            LevelMin.value = "0";
        }

        if (LevelMax.value.Equals("00") || LevelMax.value.Equals("000"))
        {
            LevelMax.value = "0";
        }

        int levelMinNum = 0;
        int levelMaxNum = 0;
        // Text that does not parse is left as typed. Negatives become "1", and values above the
        // server limit are clamped to it; with a limit of 60, typing 75 becomes "60". A typed 0
        // stays 0.
        if (int.TryParse(LevelMin.value, out levelMinNum))
        {
            if (levelMinNum < 0)
            {
                LevelMin.value = "1";
            }
            if (levelMinNum > Helpers.instance.curServerLvLimit)
            {
                LevelMin.value = Helpers.instance.curServerLvLimit.ToString();
            }
        }
        if (int.TryParse(LevelMax.value, out levelMaxNum))
        {
            if (levelMaxNum < 0)
            {
                LevelMax.value = "1";
            }
            if (levelMaxNum > Helpers.instance.curServerLvLimit)
            {
                LevelMax.value = Helpers.instance.curServerLvLimit.ToString();
            }
        }
    }

    #endregion

    #region self logic

    /// <summary>
    /// init filter menus
    /// </summary>
    private void InitFilterMenus()
    {
        // Default level range shown in the boxes; Recaver writes the same values back.
        LevelMin.value = "1";
        LevelMax.value = "80";

        // Entry 0 comes from a language string and entries 1 to 5 come from GetStringByQuality(i),
        // so an entry's list index is the quality value that Quality() sends.
        RarityPop.AddItem(Helpers.instance.GetLanguageString(950057));

        for (int i = 1; i <= 5; i++)
	    {
            RarityPop.AddItem(Helpers.instance.GetStringByQuality(i));
	    }

        RarityPopLabel.text = RarityPop.items[0];
        RarityPop.value = RarityPop.items[0];
        // Builds one menu per auction type from the FilterItem template, parented under the table
        // with zero position and unit scale.
        foreach (Auction_Type at in Enum.GetValues(typeof(Auction_Type)))
        {            
            GameObject t_go = Instantiate(FilterItem.gameObject) as GameObject;
            t_go.transform.parent = FilterMenusGrid.transform;
            t_go.transform.localPosition = Vector3.zero;
            t_go.transform.localScale = Vector3.one;
            t_go.SetActive(true);

            AuctionPopList t_au = t_go.GetComponent<AuctionPopList>();

            // Type 0 gets a menu with no detail list.
            if ((int)at == 0)
            {

                t_au.SetPop((int)at, null);
                FilterMenusList.Add(t_au);
            }
            else
            {
                List<int> datas = new List<int>();

                foreach (Auction_Detail_Type adt in Enum.GetValues(typeof(Auction_Detail_Type)))
                {
                    int _type = (int)at;
                    string str = ((int)adt).ToString();

                    // Detail types are grouped by the first digit of their decimal value. Types 1
                    // to 4 all share the details that start with "1". A higher type, such as 5,
                    // gets details whose text starts with "5", such as a value of 501.
                    if (_type <= 4)
                    {
                        if (str.StartsWith("1"))
                        {
                            datas.Add((int)adt);
                        }
                    }
                    else
                    {
                        if (str.StartsWith(_type.ToString()))
                        {
                            datas.Add((int)adt);
                        }
                    }
                }

                t_au.SetPop((int)at, datas);
                FilterMenusList.Add(t_au);
            }
        }

        // Highlights the first menu created, matching the state Recaver restores.
        FilterMenusList[0].SetTween(true);

        FilterMenusGrid.repositionNow = true;
    }

    /// <summary>
    /// 开启商店的时候刷新物品
    /// </summary>
    private void InitGoodsItem()
    {
        // Scrolls the list back to its top before redrawing. The scroll view is disabled while a
        // SpringPanel springs to the rest position, and it is re-enabled at the end of the method.
        GoodItemsGrid.transform.parent.transform.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        GoodItemsGrid.transform.parent.transform.localPosition = GoodItemsPanelPos;

        if (GoodItemsScrollView.GetComponent<SpringPanel>() != null)
        {
            GoodItemsScrollView.GetComponent<SpringPanel>().target = GoodItemsPanelPos;
            GoodItemsScrollView.GetComponent<SpringPanel>().enabled = true;
            GoodItemsScrollView.enabled = false;
        }

        //初始化成都隐藏
        GoodItemsList.ForEach(x => x.gameObject.SetActive(false));

        List<Auction_Info> tmpAuctionInfoList = UAuctionData.instance.AuctionInfoList;

        // Reuses pooled rows in order and instantiates only for entries past the pool's size; with
        // 4 pooled rows and 10 entries, rows 0 to 3 are refilled and 6 new rows are added.
        for (int i = 0; i < tmpAuctionInfoList.Count; i++)
        {
            if (i < GoodItemsList.Count)
            {
                GoodItemsList[i].SetData(tmpAuctionInfoList[i].AuctionItem, tmpAuctionInfoList[i].Price, tmpAuctionInfoList[i].TotalPrice, tmpAuctionInfoList[i].ID);
                GoodItemsList[i].gameObject.SetActive(true);
            }
            else
            {
                GameObject t_go = Instantiate(GoodItem.gameObject) as GameObject;
                t_go.transform.parent = GoodItemsGrid.transform;
                t_go.transform.localPosition = Vector3.zero;
                t_go.transform.localScale = Vector3.one;
                t_go.SetActive(true);

                BrowseGoodItem t_gd = t_go.GetComponent<BrowseGoodItem>();
                t_gd.SetData(tmpAuctionInfoList[i].AuctionItem, tmpAuctionInfoList[i].Price, tmpAuctionInfoList[i].TotalPrice, tmpAuctionInfoList[i].ID);

                GoodItemsList.Add(t_gd);
            }
        }

        GoodItemsGrid.repositionNow = true;

        //初始化cheak的位置
        if (tmpAuctionInfoList.Count > 0)
        {
            // Moves the selection marker to the first row, which also makes it the buy target.
            SetCheak(GoodItemsList[0].gameObject);
            ShowLabel.gameObject.SetActive(false);
        }
        else
        {
            CurrentGoodItem = null;
            ShowLabel.gameObject.SetActive(true);
        }

        // Shows "current page/total pages", with total pages from ReturnPage(10); for example 3/5
        // with 45 results in all. Shows "0" when the total count is zero.
        GoodNum.text = UAuctionData.instance.Num != 0 ? UAuctionData.instance.m_page.ToString() + "/" + ReturnPage(10) : "0";
        GoodItemsScrollView.enabled = true;
    }

    private void SetSortTaget()
    {
        // Picks the sort arrow sprite from the flag, then asks the server to resend the current
        // page in the new order.
        if (UAuctionData.instance.bUnitUpDown)
        {
            UnitUpdown.spriteName = SORT_DOWN;
        }
        else
        {
            UnitUpdown.spriteName = SORT_UP;
        }

        c2gs_auction_flip _req = new c2gs_auction_flip();

        // op_type 2 when the seek flag is set and 1 otherwise; type is always 1 in these flip
        // requests.
        _req.op_type = (UAuctionData.instance.bSeekState) ? 2 : 1;
        _req.page = UAuctionData.instance.m_page;
        _req.sort_type = (UAuctionData.instance.bUnitUpDown) ? 2 : 1;
        _req.type = 1;

        MapServer.instance.Send(_req, GameCode.cmd_c2gs_auction_flip);
    }

    /// <summary>
    /// ui recvery
    /// </summary>
    private void Recaver()
    {
        // Both scroll panels go back to their rest positions with no clip offset, and any
        // SpringPanel is retargeted so it does not pull them away again.
        FilterMenusGrid.transform.parent.transform.localPosition = FilterMenusPanelPos;
        FilterMenusGrid.transform.parent.transform.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        SpringPanel filterMenusSp = FilterMenusGrid.transform.parent.GetComponent<SpringPanel>();
        if (filterMenusSp != null)
        {
            filterMenusSp.target = FilterMenusPanelPos;
        }

        GoodItemsGrid.transform.parent.transform.localPosition = GoodItemsPanelPos;
        GoodItemsGrid.transform.parent.transform.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        SpringPanel goodItemsGridSp = GoodItemsGrid.transform.parent.GetComponent<SpringPanel>();
        if (goodItemsGridSp != null)
        {
            goodItemsGridSp.target = GoodItemsPanelPos;
        }

        // Runs before the flags are cleared below, so its sprite and flip request use the sort and
        // seek state in effect when the panel was hidden.
        SetSortTaget();

        FilterMenusList.ForEach(x =>
        {
            x.SetTween(false);
            x.Close();
        });
        // These shared UAuctionData fields are read by every later request, so resetting them here
        // makes the next visit start unsorted, unfiltered and not in search state.
        UAuctionData.instance.bSeekState = false;
        UAuctionData.instance.bUnitUpDown = false;
        UAuctionData.instance.CurrentType = 0;
        UAuctionData.instance.CurrentDetailType = 0;

        CurrentGoodItem = null;

        Name.value = string.Empty;
        LevelMin.value = "1";
        LevelMax.value = "80";

        RarityPopLabel.text = RarityPop.items[0];
        RarityPop.value = RarityPop.items[0];
        FilterMenusList[0].SetTween(true);
    }

    private void SetCheak(GameObject sender)
    {
        // Records the row for BuyBtnCallBack. The marker is reparented to the row so it moves with
        // it when the list scrolls.
        CurrentGoodItem = sender.GetComponent<BrowseGoodItem>();

        Cheak.transform.parent = sender.transform;
        Cheak.transform.localPosition = Vector3.zero;
        Cheak.SetActive(true);
    }

    private void CloseAllPop()
    {
        // Collapses every filter menu, including the highlighted one.
        FilterMenusList.ForEach(x => {
            x.SetTween(false);
            x.Close();
        });
    }

    private int Quality()
    {
        // Returns the index of the popup entry whose text equals the current value; if no entry
        // matches, it returns 1.
        int _result = 1;

        for (int i = 0; i < RarityPop.items.Count; i++)
        {
            if (RarityPop.items[i].Equals(RarityPop.value))
            {
                _result = i;
            }
        }

        return _result;
    }

    /// <summary>
    /// 当拖关闭时被响应
    /// </summary>
    private void OnDragFinished()
    {
        // NGUI constrain offset for the content's bottom edge. A y of at most 1 means the bottom
        // is in view, so the next page is requested, but only if the current page is full (10 or
        // more entries) and it is not the last page.
        Vector3 _vec3 = GoodItemsScrollView.panel.CalculateConstrainOffset(GoodItemsScrollView.bounds.min, GoodItemsScrollView.bounds.min);

        if (_vec3.y <= 1 && UAuctionData.instance.AuctionInfoList.Count >= 10 && UAuctionData.instance.m_page < ReturnPage(10))
        {
            c2gs_auction_flip _req = new c2gs_auction_flip();

            _req.op_type = (UAuctionData.instance.bSeekState) ? 2 : 1;
            _req.page = UAuctionData.instance.m_page + 1;
            _req.sort_type = (UAuctionData.instance.bUnitUpDown) ? 2 : 1;
            _req.type = 1;
            MapServer.instance.Send(_req, GameCode.cmd_c2gs_auction_flip);
            NetworkHelper.OpenHoldOn();
        }

        // Same test for the top edge: a y between -1 and 0 at the top requests the previous page,
        // but never below page 1.
        _vec3 = GoodItemsScrollView.panel.CalculateConstrainOffset(GoodItemsScrollView.bounds.max, GoodItemsScrollView.bounds.max);

        if (_vec3.y <= 0 && _vec3.y >= -1 && UAuctionData.instance.m_page > 1)
        {
            c2gs_auction_flip _req = new c2gs_auction_flip();

            _req.op_type = (UAuctionData.instance.bSeekState) ? 2 : 1;
            _req.page = UAuctionData.instance.m_page - 1;
            _req.sort_type = (UAuctionData.instance.bUnitUpDown) ? 2 : 1;
            _req.type = 1;

            MapServer.instance.Send(_req, GameCode.cmd_c2gs_auction_flip);
            NetworkHelper.OpenHoldOn();
        }
    }

    private void InitData(PlayerData data)
    {
        // Shows the player's gold, called at start and on each money change event.
        HaveGold.text = data.m_gold + "";
    }

    /// <summary>
    /// get page
    /// </summary>
    /// <param name="bNum"></param>
    /// <returns></returns>
    private int ReturnPage(int bNum)
    {
        // Ceiling division of the total result count by the page size: 25 results at 10 per page
        // gives 25 % 10 = 5, so 2 + 1 = 3 pages. 20 gives 2, and 0 gives 0.
        int _num = UAuctionData.instance.Num;
        int _page = 0;

        if (_num % bNum >= 1)
        {
            _page = ((int)(_num / bNum)) + 1;
        }
        else
        {
            _page = _num / bNum;
        }

        return _page;
    }

    #endregion
}
