/*
 * Drives the left list of the shop screen: it keeps a pool of ShopItemPre rows under an NGUI grid,
 * refills them from the shop list or the player's bag when UI events arrive, and turns player
 * selections into decompose or sell requests to the map server. The byte sent with ShopItemChange
 * chooses the list (1 shop goods, 2 equipment, 3 sellable items), while UIShopData.m_CurrentType
 * chooses which one-key action and which Recaver branch apply (2 decompose, 3 sell). Onkey holds
 * the quality flags set from the one-key panel. SellList is a shared buffer that each confirm
 * handler fills just before DecomposeItemVoid or SellItemVoid reads it to build a request. Each
 * list refresh ends in Recaver, which resets or keeps the scroll position and clears the selection
 * marker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityCommon;
using UnityCommon.DebugTools;
using UnityCommon.ResManagement;
using UnityCommon.ObjectSystem;
using CommonEnum;
using SingleInstance;
using ProtoNetWorkMessage;

/// <summary>
/// 背包左侧控制类
/// </summary>
public class ShopLeft : MonoBehaviour
{
    /// <summary>
    /// Row template; it is cloned whenever the pool m_list has fewer rows than the list being
    /// shown.
    /// </summary>
    [SerializeField] private ShopItemPre m_shopItem;
    [SerializeField] private UIGrid m_grid;
    /// <summary>
    /// Selection marker; ItemBeCallBack reparents it onto the clicked row and Recaver hides it on
    /// every refresh.
    /// </summary>
    [SerializeField] private GameObject m_cheak;
    /// <summary>
    /// One-key panel; a click on its own collider raises ShopOneKeyChange with false, which closes
    /// it through OneKeyPanelCallBack.
    /// </summary>
    [SerializeField] private GameObject m_oneKeySellPanel;
    /// <summary>
    /// Quality toggles of the one-key panel; OneKeyPanelCallBack unticks them all when the panel
    /// closes.
    /// </summary>
    [SerializeField] private UIToggle[] m_oneKeyToggle;

    [SerializeField]
    private UIScrollView scrollView;

    /// <summary>
    /// Button label that OneKeyPanelCallBack sets to a different language string for mode 2 and
    /// mode 3.
    /// </summary>
    [SerializeField] private UILabel m_oneKeySellBtnLabel;

    /// <summary>
    /// Batch sell button, shown only by list kind 3 and hidden by kinds 1 and 2.
    /// </summary>
    [SerializeField]
    private GameObject m_batchSellBtn;


    private Vector3 m_panelStart;
    /// <summary>
    /// Pool of instantiated rows, reused across refreshes; only active rows belong to the current
    /// list, and inactive ones may still carry an item from an earlier list.
    /// </summary>
    private List<ShopItemPre> m_list = new List<ShopItemPre>();
    /// <summary>
    /// Equipment collected by list kind 2, in bag order, before it is copied into the rows.
    /// </summary>
    private List<Item> resolve = new List<Item>();

    /// <summary>
    /// One flag per quality for the one-key action; all five keys are added in Awake and never
    /// removed, so the indexers used elsewhere always find them.
    /// </summary>
    private Dictionary<Item_Quality, bool> Onkey = new Dictionary<Item_Quality, bool>();
    /// <summary>
    /// Items for the next request; every user clears it and refills it immediately before building
    /// a request from it.
    /// </summary>
    private List<Item> SellList = new List<Item>();

    void Awake()
    {
        m_panelStart = m_grid.transform.localPosition;
        // ShopItemChange carries a list kind as a byte and ShopFlite an ITEM_TYPE; each resolves
        // to the SetShowData overload with that parameter type.
        UIEventManager.instance.AddEvent(UIEventEnum.ShopItemChange, new Action<byte>(SetShowData));
        UIEventManager.instance.AddEvent(UIEventEnum.ShopFlite, new Action<ITEM_TYPE>(SetShowData));
        UIEventManager.instance.AddEvent(UIEventEnum.ShopOneKeyChange, new Action<bool>(OneKeyPanelCallBack));
        UIEventManager.instance.AddEvent(UIEventEnum.ShopItemCallBack, new Action<ShopItemPre>(ItemBeCallBack));

        // The keys must exist before OneKeyBtnCallBack reads them, or the dictionary getter throws
        // KeyNotFoundException.
        Onkey.Add(Item_Quality.White, false);
        Onkey.Add(Item_Quality.Green, false);
        Onkey.Add(Item_Quality.Blue, false);
        Onkey.Add(Item_Quality.Golden, false);
        Onkey.Add(Item_Quality.Violet, false);

        scrollView.onDragStarted += dragStart;
        scrollView.onDragFinished += dragFinish;

        UIEventListener.Get(m_oneKeySellPanel).onClick = CloseOneKeySellPanel;
    }

    void Start()
    {
    }

    void CloseOneKeySellPanel(GameObject go)
    {
        UIEventManager.instance.OnEvent(UIEventEnum.ShopOneKeyChange, false);
    }

    void OnDestroy()
    {
        // A new delegate built from the same method and instance compares equal to the one added
        // in Awake, so these calls remove the original subscriptions.
        UIEventManager.instance.RemoveEvent(UIEventEnum.ShopItemChange, new Action<byte>(SetShowData));
        UIEventManager.instance.RemoveEvent(UIEventEnum.ShopFlite, new Action<ITEM_TYPE>(SetShowData));
        UIEventManager.instance.RemoveEvent(UIEventEnum.ShopItemCallBack, new Action<ShopItemPre>(ItemBeCallBack));
        UIEventManager.instance.RemoveEvent(UIEventEnum.ShopOneKeyChange, new Action<bool>(OneKeyPanelCallBack));

        scrollView.onDragStarted -= dragStart;
        scrollView.onDragFinished -= dragFinish;
    }


    //一键品质选择按钮 回调
    public void OneKeyBtnCallBack(GameObject sender)
    {
        var tmp = sender.name;
        // Only senders named like OneKey_Blue are handled: the text after the first underscore
        // must equal an Item_Quality name exactly, and other names are ignored.
        if (tmp.StartsWith("OneKey"))
        {
            var tmps = tmp.Split('_');
            // Each match flips that quality's flag, so a second click on the same toggle clears it
            // again.
            if (tmps[1].Equals(Enum.GetName(typeof(Item_Quality), Item_Quality.White)))
            {
                Onkey[Item_Quality.White] = !Onkey[Item_Quality.White];
            }
            else if (tmps[1].Equals(Enum.GetName(typeof(Item_Quality), Item_Quality.Green)))
            {
                Onkey[Item_Quality.Green] = !Onkey[Item_Quality.Green];
            }
            else if (tmps[1].Equals(Enum.GetName(typeof(Item_Quality), Item_Quality.Blue)))
            {
                Onkey[Item_Quality.Blue] = !Onkey[Item_Quality.Blue];
            }
            else if (tmps[1].Equals(Enum.GetName(typeof(Item_Quality), Item_Quality.Violet)))
            {
                Onkey[Item_Quality.Violet] = !Onkey[Item_Quality.Violet];
            }
            else if (tmps[1].Equals(Enum.GetName(typeof(Item_Quality), Item_Quality.Golden)))
            {
                Onkey[Item_Quality.Golden] = !Onkey[Item_Quality.Golden];
            }
            else
            {
                // An unknown quality name logs an error and leaves every flag unchanged.
                DebugHelper.LogError(DebugTypeEnum.Script, "Not Find Quality");
                return;
            }

        }
    }

    //当点击一键出售 或者 一键回收按钮时
    public void OneKeySellBtnCallBack()
    {
        // Mode 2 asks to decompose the flagged qualities, mode 3 to sell them; any other mode does
        // nothing.
        switch (UIShopData.m_CurrentType)
        {
            case 2:
                {
                    string tmpStr = string.Empty;
                    bool SealPurple = false;
                    bool SealOpperGold = false;
                    // Builds the extra warning line: a flagged Violet selects 750006, a flagged
                    // key at or above Golden selects 750007, and a later match overwrites an
                    // earlier one.
                    foreach (var i in Onkey.Keys)
                    {
                        if (i.Equals(Item_Quality.Violet) && Onkey[i])
                        {
                            tmpStr = Helpers.instance.GetLanguageString(750006);
                            SealPurple = true;
                        }
                        else if (i >= Item_Quality.Golden && Onkey[i])
                        {
                            tmpStr = Helpers.instance.GetLanguageString(750007);
                            SealOpperGold = true;
                        }
                    }
                    // With both kinds flagged the combined text 750008 wins; with neither flagged
                    // the warning line after the 30083 text stays empty.
                    if (SealOpperGold)
                    {
                        if (SealPurple)
                        {
                            tmpStr = Helpers.instance.GetLanguageString(750008);
                        }
                    }

                    // The hint has two callbacks; the first only closes the hint, the second
                    // closes it and runs the decompose.
                    UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OneButton_SomeDescribe, Helpers.instance.GetLanguageString(30083) + "\n" + tmpStr,
                        Helpers.instance.GetLanguageString(70002), () =>
                        {
                            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        }, Helpers.instance.GetLanguageString(70001),
                        () =>
                        {
                            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            // Copies the flags first; the copied pairs keep their values even if
                            // Onkey is reset while the loop runs.
                            List<KeyValuePair<Item_Quality, bool>> oneKey =new List<KeyValuePair<Item_Quality, bool>>(Onkey);
                            for (int i = 0; i < oneKey.Count; i++)
                            {
                                var item = oneKey[i];
                                if (item.Value)
                                {
                                    // SellList is refilled per quality, so one decompose request
                                    // goes out for each flagged quality that has at least one
                                    // non-honor item. Example: White and Blue flagged, with 3 and
                                    // 0 such items, sends one request with 3 positions.
                                    SellList.Clear();
                                    var tmp = GameGlobalData.instance.playerData.m_items.GetPackageQualityItem(oneKey[i].Key);
                                    tmp.ForEach((x) =>
                                    {
                                        if (x.GetItemType != ITEM_TYPE.HONOR_ITEM)
                                        {
                                            SellList.Add(x);
                                        }
                                    });
                                    if (SellList.Count > 0)
                                    {
                                        DecomposeItemVoid();
                                    }
                                }
                            }
                            // Closing raises ShopOneKeyChange with false, which unticks the
                            // toggles and clears every Onkey flag.
                            CloseOneKeySellPanel(null);
                        });
                }
                break;
            case 3:
                {
                    string tmpStr = string.Empty;
                    bool SealPurple = false;
                    bool SealOpperGold = false;
                    foreach (var i in Onkey.Keys)
                    {
                        if (i.Equals(Item_Quality.Violet) && Onkey[i])
                        {
                            tmpStr = Helpers.instance.GetLanguageString(750006);
                            SealPurple = true;
                        }
                        else if (i >= Item_Quality.Golden && Onkey[i])
                        {
                            tmpStr = Helpers.instance.GetLanguageString(750007);
                            SealOpperGold = true;
                        }
                    }
                    if (SealOpperGold)
                    {
                        if (SealPurple)
                        {
                            tmpStr = Helpers.instance.GetLanguageString(750008);
                        }
                    }

                    // Same warning rules as mode 2, placed after the 30084 text; the second
                    // callback runs the sale.
                    UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OneButton_SomeDescribe, Helpers.instance.GetLanguageString(30084) + "\n" + tmpStr,
                        Helpers.instance.GetLanguageString(70002), () =>
                        {
                            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                        }, Helpers.instance.GetLanguageString(70001),
                        () =>
                        {
                            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            // The panel is closed inside this loop, after each quality; because
                            // the loop reads the copy, later flagged qualities are still processed
                            // after Onkey has been cleared.
                            List<KeyValuePair<Item_Quality, bool>> oneKey =new List<KeyValuePair<Item_Quality, bool>>(Onkey);
                            for (int i = 0; i < oneKey.Count; i++)
                            {
                                var item = oneKey[i];
                                if (item.Value)
                                {
                                    SellList.Clear();
                                    var tmp = GameGlobalData.instance.playerData.m_items.GetPackageQualityItem(oneKey[i].Key);
                                    tmp.ForEach((x) =>
                                    {
                                        // An item is sold only if StrongLevel parses below 1, the
                                        // stone lookup gives a zero id, and it is not an honor
                                        // item. Example: StrongLevel "2" is skipped whatever its
                                        // stones hold.
                                        if (int.Parse(x.StrongLevel) < 1)
                                        {
                                            // Find returns the first stone entry with a non-zero
                                            // id, so a zero id in its result means no such entry
                                            // was found.
                                            var tmps = x.GetStone_Item_Info.Find((y) => { return !y.strone_data_id.Equals(0); });
                                            if (tmps.strone_data_id.Equals(0) && x.GetItemType != ITEM_TYPE.HONOR_ITEM)
                                            {
                                                SellList.Add(x);
                                            }
                                        }
                                    });
                                    if (SellList.Count > 0)
                                    {
                                        // One sell request per flagged quality, each built from
                                        // that quality's filtered items.
                                        SellItemVoid();
                                    }
                                }
                                CloseOneKeySellPanel(null);
                            }
                        });
                }
                break;
        }
    }

    //批量出售
    public void BatchSellBtnCallBack()
    {
        string tmpStr = string.Empty;
        bool SealPurple = false;
        bool SealOpperGold = false;
      
        // The warnings follow only ticked rows the list shows, by raw quality value: 4 selects
        // 750006, 5 selects 750007, and both together select 750008.
        SealPurple = (m_list.Find(x => { return x.m_Item.Quality.Equals(4) && x.Toggle && x.gameObject.activeSelf; }) == null) ? false : true;
        SealOpperGold = (m_list.Find(x => { return x.m_Item.Quality.Equals(5) && x.Toggle && x.gameObject.activeSelf; }) == null) ? false : true;

        if (SealPurple && SealOpperGold)
        {
            tmpStr = Helpers.instance.GetLanguageString(750008);
        }
        else if (SealPurple)
        {
            tmpStr = Helpers.instance.GetLanguageString(750006);
        }
        else if (SealOpperGold)
        {
            tmpStr = Helpers.instance.GetLanguageString(750007);
        }

        // Confirming sells every ticked row that is still active; hidden pooled rows are kept out
        // by the activeSelf check.
        UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OneButton_SomeDescribe, Helpers.instance.GetLanguageString(950098) + "\n" + tmpStr,
            Helpers.instance.GetLanguageString(70002), () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, Helpers.instance.GetLanguageString(70001),
            () =>
            {
                // SellList is cleared first so nothing left from an earlier one-key action enters
                // this request.
                SellList.Clear();
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                for (int i = 0; i < m_list.Count; i++)
                {
                    var tmp = m_list[i];
                    if (tmp.Toggle && tmp.gameObject.activeSelf)
                    {
                        SellList.Add(tmp.m_Item);
                    }
                }
                if (SellList.Count > 0)
                {
                    SellItemVoid();
                }
            });
    }

    /// <summary>
    /// 请求回收
    /// </summary>
    /// <returns></returns>
    IEnumerator DecomposeItem()
    {
        // Ten or more items show the waiting overlay; it is closed one frame after the request is
        // sent, whether or not it was opened.
        if (SellList.Count >= 10)
        {
            NetworkHelper.OpenHoldOn();
        }
        c2gs_equip_decompose request = new c2gs_equip_decompose();
        for (int i = 0; i < SellList.Count; i++)
        {
            // Only bag positions are sent; the decompose request carries no counts.
            request.index.Add(SellList[i].PackagePos);
        }
        MapServer.instance.Send(request, GameCode.cmd_c2gs_equip_decompose);
        AudioPlayHelper.PlaySFX(4002);
        yield return null;
        NetworkHelper.CloseHoldOn();
    }


    /// <summary>
    /// 请求回收
    /// </summary>
    void DecomposeItemVoid()
    {
        c2gs_equip_decompose request = new c2gs_equip_decompose();
        for (int i = 0; i < SellList.Count; i++)
        {
            request.index.Add(SellList[i].PackagePos);
        }
        MapServer.instance.Send(request, GameCode.cmd_c2gs_equip_decompose);
        AudioPlayHelper.PlaySFX(4002);
    }

    /// <summary>
    /// 请求出售
    /// </summary>
    /// <returns></returns>
    IEnumerator SellItem()
    {
        c2gs_bag_sell_items req = new c2gs_bag_sell_items();
        // Adds one entry per frame and sends after the last one, so N items take N frames;
        // SellList is read on each step, so changes to it in the meantime change the request.
        for (int i = 0; i < SellList.Count;)
        {
            sell_item_info sell = new sell_item_info();
            sell.index = SellList[i].PackagePos;
            sell.num = SellList[i].number;
            req.sell_infos.Add(sell);
            yield return null;
            i++;
        }
        MapServer.instance.Send(req, GameCode.cmd_c2gs_bag_sell_items);
        AudioPlayHelper.PlaySFX(4002);
    }

    /// <summary>
    /// 请求出售
    /// </summary>
    void SellItemVoid()
    {
        // Each entry pairs the bag position with the whole stack count, so a stack of 20 is sold
        // as 20.
        c2gs_bag_sell_items req = new c2gs_bag_sell_items();
        for (int i = 0; i < SellList.Count; i++)
        {
            sell_item_info sell = new sell_item_info();
            sell.index = SellList[i].PackagePos;
            sell.num = SellList[i].number;
            req.sell_infos.Add(sell);
        }
        MapServer.instance.Send(req, GameCode.cmd_c2gs_bag_sell_items);
        AudioPlayHelper.PlaySFX(4002);
    }

    /// <summary>
    /// 设置显示的数据
    /// </summary>
    /// <param name="_type"></param>
    void SetShowData(byte _type)
    {
        // Hides every pooled row first; the rows reused below are switched back on, so rows past
        // the new count stay hidden.
        m_list.ForEach((x) => { x.gameObject.SetActive(false); });
        switch (_type)
        {
            // List kind 1 shows the shop's goods from UIShopData.m_ShopList with SetToggle(false)
            // and the batch button hidden.
            case 1:
                {
                    m_batchSellBtn.SetActive(false);
                    var data = UIShopData.m_ShopList;
                    for (int i = 0; i < data.Count; i++)
                    {
                        if (m_list.Count > i)
                        {
                            m_list[i].SetData(data[i]);
                            m_list[i].SetToggle(false);
                            m_list[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            // Setting transform.parent keeps the world transform, so local
                            // position and scale are reset to place the clone as a plain grid
                            // child.
                            var obj = UnityEngine.Object.Instantiate(m_shopItem.gameObject) as GameObject;
                            var item = obj.GetComponent<ShopItemPre>();
                            item.transform.parent = m_grid.transform;
                            item.transform.localPosition = Vector3.zero;
                            item.transform.localScale = Vector3.one;
                            item.SetData(data[i]);
                            item.SetToggle(false);
                            obj.SetActive(true);
                            m_list.Add(item);
                        }
                    }
                    // NGUI's UIGrid lays out its children again on its next update when
                    // repositionNow is set.
                    m_grid.repositionNow = true;
                }break;
            // List kind 2 lists equipment for decomposing.
            case 2:
                {
                    m_batchSellBtn.SetActive(false);
                    ItemManager m_Itembag = GameGlobalData.instance.playerData.m_items;
                    resolve.Clear();
                    for (int i = 0; i < m_Itembag.ItemCount; i++)
                    {
                        // Keeps only EQUIP_ITEM entries; the honor test is already covered by the
                        // type check.
                        if (m_Itembag.GetDicItem(i).GetItemType == ITEM_TYPE.HONOR_ITEM || m_Itembag.GetDicItem(i).GetItemType != ITEM_TYPE.EQUIP_ITEM)
                        {
                            continue;
                        }
                        resolve.Add(m_Itembag.GetDicItem(i));
                    }
                    for (int i = 0; i < resolve.Count; i++)
                    {
                        if (m_list.Count > i)
                        {
                            m_list[i].SetData(resolve[i]);
                            m_list[i].SetToggle(false);
                            m_list[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            var obj = UnityEngine.Object.Instantiate(m_shopItem.gameObject) as GameObject;
                            var item = obj.GetComponent<ShopItemPre>();
                            item.transform.parent = m_grid.transform;
                            item.transform.localPosition = Vector3.zero;
                            item.transform.localScale = Vector3.one;
                            item.SetData(resolve[i]);
                            item.SetToggle(false);
                            obj.SetActive(true);
                            m_list.Add(item);
                        }
                    }
                    m_grid.repositionNow = true;
                }break;
            // List kind 3 lists every non-honor item with a non-zero SellValue and shows the batch
            // sell button.
            case 3:
                {
                    m_batchSellBtn.SetActive(true);
                    ItemManager m_Itembag = GameGlobalData.instance.playerData.m_items;
                    var tmp = new List<Item>();
                    for (int i = 0; i < m_Itembag.ItemCount; i++)
                    {
                        if (m_Itembag.GetDicItem(i).GetItemType == ITEM_TYPE.HONOR_ITEM || m_Itembag.GetDicItem(i).SellValue.Equals(0))
                        {
                            continue;
                        }
                        tmp.Add(m_Itembag.GetDicItem(i));
                    }
                    for (int i = 0; i < tmp.Count; i++)
                    {
                        if (tmp[i].GetItemType != ITEM_TYPE.HONOR_ITEM)
                        {
                            if (m_list.Count > i)
                            {
                                m_list[i].SetData(tmp[i]);
                                // Rows get SetToggle(true) and start with Toggle false, so a fresh
                                // list holds nothing that BatchSellBtnCallBack would sell.
                                m_list[i].SetToggle(true);
                                m_list[i].Toggle = false;
                                m_list[i].gameObject.SetActive(true);
                            }
                            else
                            {
                                var obj = UnityEngine.Object.Instantiate(m_shopItem.gameObject) as GameObject;
                                var item = obj.GetComponent<ShopItemPre>();
                                item.transform.parent = m_grid.transform;
                                item.transform.localPosition = Vector3.zero;
                                item.transform.localScale = Vector3.one;
                                item.SetData(tmp[i]);
                                item.SetToggle(true);
                                item.Toggle = false;
                                obj.SetActive(true);
                                m_list.Add(item);
                            }
                        }
                    }
                    m_grid.repositionNow = true;
                }break;
        }
        Recaver();
    }

    /// <summary>
    /// Returns the pooled row at index, instantiating a new one under the grid when the pool is shorter.
    /// </summary>
    private ShopItemPre GetPoolRow(int index)
    {
        // Callers ask for indices in order 0, 1, 2 and so on, so a missing row is always the next
        // one and ends up at m_list[index]. Example: with a pool of 3, index 3 appends a fourth
        // row.
        if (m_list.Count > index)
        {
            return m_list[index];
        }
        var obj = UnityEngine.Object.Instantiate(m_shopItem.gameObject) as GameObject;
        var item = obj.GetComponent<ShopItemPre>();
        item.transform.parent = m_grid.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        m_list.Add(item);
        return item;
    }

    /// <summary>
    /// 按类型筛选显示的数据
    /// </summary>
    /// <param name="type"></param>
    void SetShowData(ITEM_TYPE type)
    {
        // Stores the filter in UIShopData before refilling; the tick state of every pooled row is
        // also cleared here.
        UIShopData.m_CurrentItemType = type;
        m_list.ForEach((x) => { x.gameObject.SetActive(false); x.Toggle = false; });

        var m_Itembag = GameGlobalData.instance.playerData.m_items;

        int num = 0;
        // An ITEM_TYPE without a case leaves every row hidden, but Recaver still runs.
        switch (type)
        {
            //全部
            case ITEM_TYPE.ALL_ITEM:
                // The All filter shows every non-honor item in bag order.
                var tmps = new List<Item>();
                for (int i = 0; i < m_Itembag.ItemCount; i++)
                {
                    if (m_Itembag.GetDicItem(i).GetItemType == ITEM_TYPE.HONOR_ITEM)
                    {
                        continue;
                    }
                    tmps.Add(m_Itembag.GetDicItem(i));
                }

                for (int i = 0; i < tmps.Count; i++)
                {
                    if (tmps[i].GetItemType != ITEM_TYPE.HONOR_ITEM)
                    {
                        if (m_list.Count > i)
                        {
                            // Only data and visibility are set here; each reused row keeps the
                            // SetToggle state it was last given.
                            m_list[i].SetData(tmps[i]);
                            m_list[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            var obj = UnityEngine.Object.Instantiate(m_shopItem.gameObject) as GameObject;
                            var item = obj.GetComponent<ShopItemPre>();
                            item.transform.parent = m_grid.transform;
                            item.transform.localPosition = Vector3.zero;
                            item.transform.localScale = Vector3.one;
                            item.SetData(tmps[i]);
                            obj.SetActive(true);
                            m_list.Add(item);
                        }
                    }
                }
                m_grid.repositionNow = true;
                break;
            //装备
            case ITEM_TYPE.EQUIP_ITEM:
                // These filters fill the pool by num, and GetPoolRow adds rows when the pool is
                // shorter than the matching items.
                for (int i = 0; i < m_Itembag.ItemCount; i++)
                { 
                    // num counts matches only, so row indices stay contiguous while bag indices
                    // skip non-matching items.
                    if (m_Itembag.GetDicItem(i).GetItemType == type)
                    {
                        GetPoolRow(num).SetData(m_Itembag.GetDicItem(i));
                        m_list[num].gameObject.SetActive(true);
                        num++;
                    }
                }
                m_grid.repositionNow = true;
                break;
            //药品
            case ITEM_TYPE.DRUG_ITEM:
                for (int i = 0; i < m_Itembag.ItemCount; i++)
                {
                    // The drug filter also shows chests.
                    if (m_Itembag.GetDicItem(i).GetItemType == type || m_Itembag.GetDicItem(i).GetItemType == ITEM_TYPE.CHEST_ITEM)
                    {
                        GetPoolRow(num).SetData(m_Itembag.GetDicItem(i));
                        m_list[num].gameObject.SetActive(true);
                        num++;
                    }
                }
                m_grid.repositionNow = true;
                break;
            //材料
            case ITEM_TYPE.EXPEND_ITEM:
                for (int i = 0; i < m_Itembag.ItemCount; i++)
                {
                    // The material filter also shows gems.
                    if (m_Itembag.GetDicItem(i).GetItemType == type || m_Itembag.GetDicItem(i).GetItemType == ITEM_TYPE.GEM_ITEM)
                    {
                        GetPoolRow(num).SetData(m_Itembag.GetDicItem(i));
                        m_list[num].gameObject.SetActive(true);
                        num++;
                    }
                }
                m_grid.repositionNow = true;
                break;
        }
        Recaver();
    }


    /// <summary>
    /// 当物品被点击后发送的回调代理
    /// </summary>
    /// <param name="item"></param>
    void ItemBeCallBack(ShopItemPre item)
    {
        // Recaver raises this event with null, so that call leaves the marker hidden.
        if (item == null) { return; }
        m_cheak.SetActive(true);
        // The marker becomes a child of the row and sits at its origin, so it scrolls with that
        // row.
        m_cheak.transform.parent = item.transform;
        m_cheak.transform.localPosition = Vector3.zero;
        // In sell mode the clicked row's pool index is stored in Helpers.KeepShopIndex.
        if (UIShopData.m_CurrentType == 3)
        {
            for (int i = 0; i < m_list.Count; i++)
            {
                if (m_list[i].Equals(item))
                {
                    Helpers.instance.KeepShopIndex = i;
                }
            }
        }
    }

    //一键界面开关 回调
    private void OneKeyPanelCallBack(bool b)
    {
        // Closing unticks the panel toggles and clears all five flags, so the next opening starts
        // with nothing selected.
        if (!b)
        {
            foreach (var item in m_oneKeyToggle)
            {
                item.Set(false);
            }
            Onkey[Item_Quality.White] = false;
            Onkey[Item_Quality.Green] = false;
            Onkey[Item_Quality.Blue] = false;
            Onkey[Item_Quality.Violet] = false;
            Onkey[Item_Quality.Golden] = false;
        }
        // Only modes 2 and 3 show or hide the panel; each sets its own button label text.
        switch (UIShopData.m_CurrentType)
        {
            case 2:
                m_oneKeySellPanel.SetActive(b);
                m_oneKeySellBtnLabel.text = Helpers.instance.GetLanguageString(900354);
                break;
            case 3:
                m_oneKeySellPanel.SetActive(b);
                m_oneKeySellBtnLabel.text = Helpers.instance.GetLanguageString(40003);
                break;
        }
    }

    private void Recaver()
    {
        // Unless the scroll is kept, the grid's parent panel goes back to zero with its clip
        // offset, and a SpringPanel target is zeroed too so a running spring does not pull it back
        // to the old place.
        if (!Helpers.instance.IsKeepShopScroll)
        {
            m_grid.transform.parent.localPosition = Vector2.zero;
            m_grid.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            if (m_grid.transform.parent.GetComponent<SpringPanel>() != null)
            {
                m_grid.transform.parent.GetComponent<SpringPanel>().target = Vector2.zero;
            }
        }
        m_cheak.SetActive(false);
        // Mode 1 raises the null selection only when the shop list is empty.
        if (UIShopData.m_CurrentType == 1)
        {
            if (UIShopData.m_ShopList.Count > 0)
            {
            }
            else
            {
                UIEventManager.instance.OnEvent<ShopItemPre>(UIEventEnum.ShopItemCallBack, null);
            }
        }
        else if (UIShopData.m_CurrentType == 3)
        {
            // Mode 3 with items: a kept scroll is only clamped inside the content bounds, since
            // the list may have shrunk; otherwise, or with an empty bag, the null selection is
            // raised.
            if (GameGlobalData.instance.playerData.m_items.ItemCount > 0)
            {
                if (Helpers.instance.IsKeepShopScroll)
                {
                    // With the first argument false, NGUI moves the panel back by spring rather
                    // than at once.
                    scrollView.RestrictWithinBounds(false, scrollView.canMoveHorizontally, scrollView.canMoveVertically);
                }
                else
                {
                    UIEventManager.instance.OnEvent<ShopItemPre>(UIEventEnum.ShopItemCallBack, null);
                }
            }
            else
            {
                UIEventManager.instance.OnEvent<ShopItemPre>(UIEventEnum.ShopItemCallBack, null);
            }
        }
        else
        {
            // Other modes clamp a kept scroll and always raise the null selection.
            if (Helpers.instance.IsKeepShopScroll)
            {
                scrollView.RestrictWithinBounds(false, scrollView.canMoveHorizontally, scrollView.canMoveVertically);
            }
            UIEventManager.instance.OnEvent<ShopItemPre>(UIEventEnum.ShopItemCallBack, null);
        }
        // The keep flag counts for one refresh only. Example: set before a sale in mode 3 with
        // items left, the list keeps its place once, and the next refresh returns to the top.
        Helpers.instance.IsKeepShopScroll = false;
    }

    private Vector3 startPos;
    /// <summary>
    /// Momentum of the scroll view when the last drag ended, written by dragFinish.
    /// </summary>
    private Vector3 finishPos = Vector3.zero;
    void dragStart()
    {
    }

    void dragFinish()
    {
        // Reads the momentum at the moment the drag finishes.
        finishPos = scrollView.currentMomentum;
    }
}
