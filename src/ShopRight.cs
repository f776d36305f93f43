/*
 * Drives one side panel of a shop with three tabs. The shared static UIShopData holds the current
 * tab type, the selected item, the chosen quantity and the NPC id, and the rest of the shop reads
 * and writes the same fields. SetOpenThis or a tab click goes through SetToggle, which sets the
 * type and raises ShopItemChange so the list refreshes. A list pick arrives through
 * ItemBeCallBack, which fills the details and sets numValue and maxNum, and only after that do the
 * quantity buttons work on real bounds. The buy, decompose and sell paths then send network
 * messages built from that shared state.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopRight : MonoBehaviour {
    [SerializeField]
    private UIToggle m_gBtn;
    [SerializeField]
    private UIToggle m_cBtn;
    [SerializeField]
    private UIToggle m_fBtn;
    [SerializeField]
    private UILabel m_gLab, m_cLab, m_fLab, m_name, m_occ;
    [SerializeField]
    private UILabel m_currency,m_currencyValue;
    [SerializeField]
    private List<GameObject> m_Attributes,m_RandAttributes;
    [SerializeField]
    private GameObject m_gem;
    [SerializeField]
    private List<UISprite> m_gemBacks;
    [SerializeField]
    private List<UISprite> m_gems;
    [SerializeField]
    private List<UILabel> m_gemDescs;
    [SerializeField]
    private GameObject m_Bottom;
    [SerializeField]
    private UILabel m_GoldNum, m_CurrencyValue,m_numpicker;
    [SerializeField]
    private GameObject m_Add, m_Sub,m_OneKeyBtn,m_NormalBtn,m_BuyBtn;
    [SerializeField]
    private UILabel AttributeNum, GemNum;
    [SerializeField]
    private UIInput NumInput;
    [SerializeField]
    private GameObject m_surepanel;
    [SerializeField]
    private GameObject m_filtrate;

    [SerializeField]
    private GameObject m_MaxBtn;

    [SerializeField]
    private UISprite m_icon, m_qua;
    [SerializeField]
    private UILabel m_nameR, m_level,m_strenLv,m_fight;
    [SerializeField]
    private List<UISprite> m_starts;
    [SerializeField]
    private UILabel m_introduce;

    [SerializeField]
    private UILabel m_title;

    [SerializeField]
    private GameObject m_itemPanel;

    [SerializeField]
    private GameObject m_recaverTitle;
    [SerializeField]
    private GameObject m_Price, m_Gold;
    [SerializeField]
    private UISprite m_PriceType, m_GoldType;
    [SerializeField]
    private GameObject m_PriceLockType, m_GoldLockType;
    /// <summary>
    /// Chosen quantity, kept within 1..maxNum by UpdateNumPicker and copied to
    /// UIShopData.m_CurrentNum.
    /// </summary>
    private int numPicker = 1;

    /// <summary>
    /// Unit value multiplied by numPicker for the total: BuyValue on type 1 and SellValue on types
    /// 2 and 3.
    /// </summary>
    private int numValue;
    /// <summary>
    /// Upper bound for numPicker: 999 on type 1 and the item's stack number on types 2 and 3.
    /// </summary>
    private int maxNum;

    private bool m_OneKey = false;
	// Use this for initialization
    void Awake()
    {
        // Listeners are registered in Awake, so events raised before Start still reach this panel.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.ShopOpenThis, SetOpenThis);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<ShopItemPre>(UIEventEnum.ShopItemCallBack, ItemBeCallBack);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.ShopRecaver, ShopRecaver);
        UIEventListener.Get(m_Add).onClick += AddCallBack;
        UIEventListener.Get(m_Sub).onClick += SubCallBack;
        UIEventListener.Get(m_BuyBtn).onClick += BuyCallBack;
        UIEventListener.Get(m_OneKeyBtn).onClick += OneKeyCallBack;
        UIEventListener.Get(m_NormalBtn).onClick += NormalCallBack;
        UIEventListener.Get(m_gBtn.gameObject).onClick+=GBtnCallBack;
        UIEventListener.Get(m_cBtn.gameObject).onClick+=CBtnCallBack;
        UIEventListener.Get(m_fBtn.gameObject).onClick+=FBtnCallBack;
        UIEventListener.Get(m_MaxBtn).onClick = MaxBtnCallBack;
        // The confirm panel starts hidden and opens only when ItemBeCallBack receives an item.
        m_surepanel.SetActive(false);
    }
	void Start () {
	
	}
    /// <summary>
    /// Removes the three manager listeners, so the singleton UIEventManager no longer holds
    /// delegates to this destroyed component.
    /// </summary>
    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<ShopItemPre>(UIEventEnum.ShopItemCallBack, ItemBeCallBack);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.ShopRecaver, ShopRecaver);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.ShopOpenThis, SetOpenThis);
        UIEventListener.Get(m_Add).onClick -= AddCallBack;
        UIEventListener.Get(m_Sub).onClick -= SubCallBack;
        UIEventListener.Get(m_BuyBtn).onClick -= BuyCallBack;
        UIEventListener.Get(m_OneKeyBtn).onClick -= OneKeyCallBack;
        UIEventListener.Get(m_NormalBtn).onClick -= NormalCallBack;
        UIEventListener.Get(m_gBtn.gameObject).onClick-=GBtnCallBack;
        UIEventListener.Get(m_cBtn.gameObject).onClick-=CBtnCallBack;
        UIEventListener.Get(m_fBtn.gameObject).onClick-=FBtnCallBack;
    }
    /// <summary>
    /// Hides the confirm panel only; UIShopData.m_CurrentShopItem keeps its value.
    /// </summary>
    public void closeBtnOnClick()
    {
        m_surepanel.SetActive(false);
    }

    /// <summary>
    /// Shows details for the item picked in the list, or clears them when item is null, then
    /// branches on UIShopData.m_CurrentType to set up buttons, currency icons, unit value and
    /// quantity limits.
    /// </summary>
    void ItemBeCallBack(ShopItemPre item)
    {
        // The panel and both price rows are switched on first so that each branch only has to hide
        // what it does not use.
        m_surepanel.SetActive(true);
        m_Price.SetActive(true);
        m_Gold.SetActive(true);
        // A null item clears the selection and hides the panel, but still resets the per-tab
        // bottom area so stale values are not left behind.
        if (item == null)
        {
            m_surepanel.SetActive(false);
            UIShopData.m_CurrentShopItem = null;
            m_name.text = string.Empty;
            m_occ.text = string.Empty;
            m_Attributes.ForEach(x => x.SetActive(false));
            switch (UIShopData.m_CurrentType)
            {
                case 1:
                    m_Bottom.SetActive(true);
                    m_OneKeyBtn.SetActive(false);
                    m_NormalBtn.SetActive(false);
                    m_BuyBtn.SetActive(true);
                    m_GoldNum.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40025);
                    m_currency.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40007);
                    m_currencyValue.text = "0";
                    // With numValue 0 the total written by UpdateNumPicker is "0" whatever the
                    // quantity.
                    numPicker = 1;
                    numValue = 0;
                    maxNum = 999;
                    UpdateNumPicker();
                break;
                case 2:
                    m_OneKeyBtn.GetComponentInChildren<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900355);
                    // Type 2 never shows the price rows, with or without an item.
                    m_Price.SetActive(false);
                    m_Gold.SetActive(false);
                break;
                case 3:
                    m_OneKeyBtn.GetComponentInChildren<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40008);
                break;
            }

            AttributeNum.text = string.Empty;
            GemNum.text = string.Empty;

            return;
        }
        // Stored before SetAttribute and the quantity setup, because AddCallBack, NumChangeValue,
        // MaxBtnCallBack and the send paths read the item from UIShopData.
        UIShopData.m_CurrentShopItem = item;
        m_name.text = item.m_Item.Name;
        m_occ.text = Helpers.GetCareer((CommonEnum.Career_Type)item.m_Item.UseCareer);
        m_nameR.text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(item.m_Item.Name, item.m_Item.Quality);
        m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(item.m_Item.Quality);
        m_icon.spriteName = item.m_Item.Icon;
        m_level.text = item.m_Item.EquipLevel.ToString();
        // StrongLevel is a string parsed as an int, for example "3" shows "+3" and "0" shows
        // nothing.
        if (int.Parse(item.m_Item.StrongLevel) > 0)
        {
            m_strenLv.text =  "+" + item.m_Item.StrongLevel;
        }
        else
        {
            m_strenLv.text = string.Empty;
        }
        m_introduce.text = item.m_Item.Description;

        // SetAttribute branches on UIShopData.m_CurrentType as well, so the tab must already be
        // set through SetToggle.
        SetAttribute(item.m_Item);
        switch (UIShopData.m_CurrentType)
        {
            case 1:
                m_Bottom.SetActive(true);
                m_OneKeyBtn.SetActive(false);
                m_NormalBtn.SetActive(false);
                m_BuyBtn.SetActive(true);
                m_fight.gameObject.SetActive(false);
                m_gem.SetActive(false);
                m_title.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40002);
                m_GoldNum.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40025);
                // BuyType 1 and 3 share one currency sprite, 2 and 4 share another, and only 4
                // also turns on the lock objects; any other BuyType keeps the sprites and lock
                // state from the last item.
                if (item.m_Item.BuyType == 1 || item.m_Item.BuyType == 3)
                {
                    m_currency.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40007);
                    m_PriceType.spriteName = "1icon_jingbi";
                    m_GoldType.spriteName = "1icon_jingbi";
                    m_GoldLockType.SetActive(false);
                    m_PriceLockType.SetActive(false);
                }

                else if (item.m_Item.BuyType == 2)
                {
                    m_currency.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40007);
                    m_PriceType.spriteName = "1icon_yuanbao";
                    m_GoldType.spriteName = "1icon_yuanbao";
                    m_GoldLockType.SetActive(false);
                    m_PriceLockType.SetActive(false);
                }
                else if (item.m_Item.BuyType == 4)
                {
                    m_currency.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40007);
                    m_PriceType.spriteName = "1icon_yuanbao";
                    m_GoldType.spriteName = "1icon_yuanbao";
                    m_GoldLockType.SetActive(true);
                    m_PriceLockType.SetActive(true);
                }
                
                m_currencyValue.text = item.m_Item.BuyValue.ToString();
                // Scale is set after MakePixelPerfect so both icons end at 0.8 of their
                // pixel-perfect size.
                m_PriceType.MakePixelPerfect();
                m_GoldType.MakePixelPerfect();
                m_GoldType.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                m_PriceType.transform.localScale = new Vector3(0.8f, 0.8f, 1f);

                // Example: BuyValue 50 gives numPicker 1, a total of 50, and room for up to 999.
                numPicker = 1;
                numValue = item.m_Item.BuyValue;
                maxNum = 999;
                UpdateNumPicker();
                AttributeNum.text = string.Empty;
                GemNum.text = string.Empty;
                break;
            // Type 2 shows the one-key and normal buttons instead of the buy button and keeps the
            // price rows hidden.
            case 2:
                m_Bottom.SetActive(true);
                m_OneKeyBtn.SetActive(true);
                m_NormalBtn.SetActive(true);
                m_BuyBtn.SetActive(false);
                m_Price.SetActive(false);
                m_Gold.SetActive(false);
                m_OneKeyBtn.GetComponentInChildren<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900355);
                m_NormalBtn.GetComponentInChildren<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900354);
                
                // Both branches set the same label text, and the currency sprites are not changed
                // on this tab.
                if (item.m_Item.BuyType == 1 || item.m_Item.BuyType == 3)
                {
                    m_currency.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40007);
                }
                else if (item.m_Item.BuyType == 2)
                {
                    m_currency.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40007);
                }

                m_currencyValue.text = item.m_Item.SellValue.ToString();
                m_PriceType.MakePixelPerfect();
                m_GoldType.MakePixelPerfect();
                m_GoldType.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                m_PriceType.transform.localScale = new Vector3(0.8f, 0.8f, 1f);

                m_title.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(900354);
                m_fight.text = item.m_Item.Fighting.ToString();
                m_fight.gameObject.SetActive(true);
                m_gem.SetActive(true);

                numPicker = 1;
                numValue = item.m_Item.SellValue;
                // The stack size bounds the quantity, so a stack of 5 lets numPicker reach at most
                // 5.
                maxNum = item.m_Item.number;
                UpdateNumPicker();
                break;
            // Type 3 shows the same two buttons as type 2 with its own labels and reads SellType
            // for the currency sprites.
            case 3:
                m_Bottom.SetActive(true);
                m_OneKeyBtn.SetActive(true);
                m_NormalBtn.SetActive(true);
                m_BuyBtn.SetActive(false);
               
                m_OneKeyBtn.GetComponentInChildren<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40008);
                m_NormalBtn.GetComponentInChildren<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40003);

                m_title.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40003);
                m_GoldNum.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40006);
                // Same grouping as the BuyType check on type 1: 1 and 3 share one sprite, 2 and 4
                // share another, and 4 shows the lock objects.
                if (item.m_Item.SellType == 1 || item.m_Item.SellType == 3)
                {
                    m_currency.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40007);
                    m_PriceType.spriteName = "1icon_jingbi";
                    m_GoldType.spriteName = "1icon_jingbi";
                    m_GoldLockType.SetActive(false);
                    m_PriceLockType.SetActive(false);
                }
                
                else if (item.m_Item.SellType == 2)
                {
                    m_currency.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40007);
                    m_PriceType.spriteName = "1icon_yuanbao";
                    m_GoldType.spriteName = "1icon_yuanbao";
                    m_GoldLockType.SetActive(false);
                    m_PriceLockType.SetActive(false);
                }
                else if (item.m_Item.SellType == 4)
                {
                    m_currency.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40007);
                    m_PriceType.spriteName = "1icon_yuanbao";
                    m_GoldType.spriteName = "1icon_yuanbao";
                    m_GoldLockType.SetActive(true);
                    m_PriceLockType.SetActive(true);
                }
                m_PriceType.MakePixelPerfect();
                m_GoldType.MakePixelPerfect();
                m_GoldType.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                m_PriceType.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                m_currencyValue.text = item.m_Item.SellValue.ToString();
                // Fight value and gem slots are hidden first and shown again only for equipment.
                m_fight.gameObject.SetActive(false);
                m_gem.SetActive(false);
                if (item.m_Item.GetItemType == ITEM_TYPE.EQUIP_ITEM)
                {
                    m_fight.text = item.m_Item.Fighting.ToString();
                    m_fight.gameObject.SetActive(true);
                    m_gem.SetActive(true); 
                }

                numPicker = 1;
                numValue = item.m_Item.SellValue;
                maxNum = item.m_Item.number;
                UpdateNumPicker();

                break;
        }
    }

    /// <summary>
    /// Returns to the type 1 tab. After SetToggle has raised ShopItemChange it clears the other two
    /// toggles and again clears the selection and raises ShopOneKeyChange(false).
    /// </summary>
    void ShopRecaver()
    {
        SetToggle(m_gBtn);
        m_cBtn.Set(false);
        m_fBtn.Set(false);
        UIShopData.m_CurrentShopItem = null;
        m_OneKey = false;
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShopOneKeyChange, false);
    }

    /// <summary>
    /// Raises the quantity by one; on types 2 and 3 it is capped at the stack number here, and
    /// UpdateNumPicker then applies maxNum. Example: stack 3 and numPicker 3 gives 4, which is
    /// capped back to 3.
    /// </summary>
    void AddCallBack(GameObject sender)
    {
        numPicker++;
        if (UIShopData.m_CurrentType == 2 || UIShopData.m_CurrentType == 3)
        {
            if (UIShopData.m_CurrentShopItem != null && UIShopData.m_CurrentShopItem.m_Item != null && UIShopData.m_CurrentShopItem.m_Item.number <= numPicker)
            {
                numPicker = UIShopData.m_CurrentShopItem.m_Item.number;
            }
        }
        UpdateNumPicker();
    }

    /// <summary>
    /// Going below 1 is undone by UpdateNumPicker, so 1 stays 1.
    /// </summary>
    void SubCallBack(GameObject sender)
    {
        numPicker--;
        UpdateNumPicker();
    }

    /// <summary>
    /// Sends the buy request with the NPC id, the selected item id and the quantity that
    /// UpdateNumPicker last wrote to UIShopData.m_CurrentNum; it needs an item to be selected.
    /// </summary>
    void BuyCallBack(GameObject sender)
    {
        ProtoNetWorkMessage.c2gs_npc_buy info = new ProtoNetWorkMessage.c2gs_npc_buy();
        info.npc_data_id = UIShopData.m_NpcID;
        info.item_data_id = UIShopData.m_CurrentShopItem.m_Item.ItemID;
        info.num = UIShopData.m_CurrentNum;
        SingleInstance.SingleInstance<MapServer>.instance.Send(info, ProtoNetWorkMessage.GameCode.cmd_c2gs_npc_buy);
        m_surepanel.SetActive(false);
    }

    /// <summary>
    /// Only raises ShopOneKeyChange(true) for listeners elsewhere and leaves m_OneKey unchanged.
    /// </summary>
    void OneKeyCallBack(GameObject sender)
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShopOneKeyChange, true);
        
    }

    /// <summary>
    /// Opens a confirm hint for the selected item. Type 2 leads to a decompose request and type 3
    /// to SureSell; type 1 or no selection does nothing.
    /// </summary>
    void NormalCallBack(GameObject sender)
    {
        switch (UIShopData.m_CurrentType)
        {
            case 2:
                if (UIShopData.m_CurrentShopItem != null)
                {
                    // SetHint gets the message, then a label with an action that only closes the
                    // hint, then a label with the action that sends the request.
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.POP_SURE,
                        string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40023),SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(UIShopData.m_CurrentShopItem.m_Item.Name,UIShopData.m_CurrentShopItem.m_Item.Quality)),
                        SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70002),
                        () =>
                        {
                            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

                        },
                        SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70001),
                        () =>
                        {
                            ProtoNetWorkMessage.c2gs_equip_decompose info = new ProtoNetWorkMessage.c2gs_equip_decompose();
                            // Decompose sends only the item's PackagePos; numPicker is not used on
                            // this path.
                            info.index.Add(UIShopData.m_CurrentShopItem.m_Item.PackagePos);
                            SingleInstance.SingleInstance<MapServer>.instance.Send(info, ProtoNetWorkMessage.GameCode.cmd_c2gs_equip_decompose);
                            SingleInstance.SingleInstance<Helpers>.instance.IsKeepShopScroll = true;
                            m_surepanel.SetActive(false);
                            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

                        });
                }
                break;
            case 3:
                if (UIShopData.m_CurrentShopItem != null)
                {
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.POP_SURE,
                        string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40022) + "{0}？", SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(UIShopData.m_CurrentShopItem.m_Item.Name, UIShopData.m_CurrentShopItem.m_Item.Quality)),
                        SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70002),
                        () =>
                        {
                            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

                        },
                        SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70001),
                        SureSell);
                }
                break;
        }
    }
    /// <summary>
    /// Runs from the type 3 confirm hint. It sends one sell entry with the item's pack position and
    /// numPicker, then closes the hint and the panel.
    /// </summary>
    void SureSell()
    {
        // The selection can be cleared by SetToggle or ShopRecaver while the hint is open, so it
        // is checked again here.
        if (UIShopData.m_CurrentShopItem == null  || UIShopData.m_CurrentShopItem.m_Item == null)
        {
            Debug.LogError("not shop sell item");
            return;
        }
        ProtoNetWorkMessage.c2gs_bag_sell_items info = new ProtoNetWorkMessage.c2gs_bag_sell_items();
        ProtoNetWorkMessage.sell_item_info item = new ProtoNetWorkMessage.sell_item_info();
        item.index = UIShopData.m_CurrentShopItem.m_Item.PackagePos;
        // numPicker equals UIShopData.m_CurrentNum after any UpdateNumPicker call, so both hold
        // the same quantity.
        item.num = numPicker;
        info.sell_infos.Add(item);
        SingleInstance.SingleInstance<MapServer>.instance.Send(info, ProtoNetWorkMessage.GameCode.cmd_c2gs_bag_sell_items);
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

        SingleInstance.SingleInstance<Helpers>.instance.IsKeepShopScroll = true;
        m_surepanel.SetActive(false);
        AudioPlayHelper.PlaySFX(4002);
    }

    void FBtnCallBack(GameObject sender)
    {
        SetToggle(m_fBtn);
    }

    void GBtnCallBack(GameObject sender)
    {
        SetToggle(m_gBtn);
    }

    void CBtnCallBack(GameObject sender)
    {
        SetToggle(m_cBtn);
    }

    /// <summary>
    /// Sets the largest quantity for the tab and then clamps it through UpdateNumPicker. Type 2 is
    /// left as it is and only re-clamped.
    /// </summary>
    void MaxBtnCallBack(GameObject sender)
    {
        switch (UIShopData.m_CurrentType)
        {
            case 1:
                // Integer division rounds down: 230 coin plus 20 bound coin at BuyValue 50 gives
                // 5; 30 in total gives 0, which UpdateNumPicker raises to 1.
                numPicker = (SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_coin + SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin) / UIShopData.m_CurrentShopItem.m_Item.BuyValue;

                break;
            case 3:
                // Type 3 takes the whole stack.
                numPicker = UIShopData.m_CurrentShopItem.m_Item.number;
                break;
        }
        UpdateNumPicker();
    }

    /// <summary>
    /// 输入数量时改变；
    /// </summary>
    public void NumChangeValue()
    {

        // A text that is not a number leaves numPicker as it was.
        int num;
        if (int.TryParse(m_numpicker.text, out num))
        {
            numPicker = num;
            // Same cap to the stack number as AddCallBack, applied to typed input before the
            // general clamp.
            if (UIShopData.m_CurrentType == 2 || UIShopData.m_CurrentType == 3)
            {
                if (UIShopData.m_CurrentShopItem != null && UIShopData.m_CurrentShopItem.m_Item != null && UIShopData.m_CurrentShopItem.m_Item.number <= numPicker)
                {
                    numPicker = UIShopData.m_CurrentShopItem.m_Item.number;
                }

            }
            UpdateNumPicker();
        }
    }

    /// <summary>
    /// Clamps numPicker to 1 first and to maxNum second, then writes the input field, the total and
    /// the shared quantity. Because the upper bound is checked last, maxNum 0 (an empty stack)
    /// leaves numPicker at 0.
    /// </summary>
    void UpdateNumPicker()
    {
        if (numPicker <= 0)
        {
            numPicker = 1;
        }

        if (numPicker >= maxNum)
        {
            numPicker = maxNum;
        }

        NumInput.value = numPicker.ToString();
        m_CurrencyValue.text = (numPicker * numValue).ToString();
        // BuyCallBack reads this shared value, so the buy request always uses the last clamped
        // quantity.
        UIShopData.m_CurrentNum = numPicker;
    }

    /// <summary>
    /// Hides every attribute row, then fills rows in order. Type 1 uses key/value pairs from
    /// GetLocalBaseAttribute. Types 2 and 3 parse "key:value" strings and also fill the gem slots
    /// for equipment.
    /// </summary>
    void SetAttribute(Item item)
    {
        m_Attributes.ForEach(x => x.SetActive(false));
        m_RandAttributes.ForEach(x => x.SetActive(false));
        switch (UIShopData.m_CurrentType)
        {
            case 1:
                Dictionary<string, string> temps = item.GetLocalBaseAttribute;
                if (temps!= null)
                {
                    // The dictionary is copied to a list so that row i can be matched to pair i,
                    // in the dictionary's enumeration order.
                    List<KeyValuePair<string, string>> keyValues = new List<KeyValuePair<string, string>>(temps);
                    for (int i = 0; i < keyValues.Count; i++)
                    {
                        GameObject g = m_Attributes[i];
                        g.GetComponent<UILabel>().text = keyValues[i].Key;
                        g.transform.FindChild("value").GetComponent<UILabel>().text = keyValues[i].Value;
                        g.SetActive(true);
                    }
                }
                
                break;
            case 2:
            case 3:
                List<string> baseAtts = new List<string>();
                List<string> randAtts = new List<string>();
                item.GetBaseAttribute(ref baseAtts);
                item.GetRandAttribute(ref randAtts);
                if (item.GetItemType == ITEM_TYPE.EQUIP_ITEM)
                {
                    SetStoneInfo(item);
                    m_gem.SetActive(true);
                }
                for (int i = 0; i < baseAtts.Count; i++)
                {
                    GameObject g = m_Attributes[i];
                    // Example: "Attack:120" shows "Attack:" and "120"; with more than one ':' only
                    // the text up to the second one shows as the value.
                    string[] key_value = baseAtts[i].Split(':');
                    g.GetComponent<UILabel>().text = key_value[0] + ":";
                    g.transform.FindChild("value").GetComponent<UILabel>().text = key_value[1];
                    g.SetActive(true);
                }

                for (int i = 0; i < randAtts.Count; i++)
                {
                    GameObject g = m_RandAttributes[i];
                    string[] key_value = randAtts[i].Split(':');
                    // Random attribute names are coloured through GetStringByQuality with quality
                    // 2, and their values are left uncoloured.
                    g.GetComponent<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(key_value[0] + ":", 2);
                    g.transform.FindChild("value").GetComponent<UILabel>().text =key_value[1];
                    g.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Resets every hole to the NONE stone back, no icon and red text, then fills holes from the
    /// item's stone list. hole_id is 1-based, so hole 2 writes index 1, and a hole_id above
    /// m_gemBacks.Count is skipped.
    /// </summary>
    void SetStoneInfo(Item item)
    {

        List<Stone_Item_Info> temps =  item.GetStone_Item_Info;
        for (int i = 0; i < m_gemBacks.Count; i++)
        {
            m_gemBacks[i].spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetStoneBackNameByType(Item_Stone_Type.NONE);
            m_gems[i].spriteName = string.Empty;
            m_gemDescs[i].text = SingleInstance.SingleInstance<Helpers>.instance.GetStoneAttributeByType(Item_Stone_Type.NONE);
            m_gemDescs[i].color = Color.red;
        }

        for (int i = 0; i < temps.Count; i++)
        {
            Stone_Item_Info info = temps[i];
            if (info.hole_id <= m_gemBacks.Count)
            {
                m_gemBacks[temps[i].hole_id - 1].spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetStoneBackNameByType((Item_Stone_Type)temps[i].type);
                // A non-zero strone_data_id means a stone is set, which shows its icon and desc in
                // green; zero shows the empty hole's type text in white.
                if (temps[i].strone_data_id != 0)
                {
                    m_gems[temps[i].hole_id - 1].spriteName = temps[i].icon;
                    m_gemDescs[temps[i].hole_id - 1].text = temps[i].desc;
                    m_gemDescs[temps[i].hole_id - 1].color = Color.green;
                }
                else
                {
                    m_gems[temps[i].hole_id - 1].spriteName = string.Empty;
                    m_gemDescs[temps[i].hole_id - 1].text = SingleInstance.SingleInstance<Helpers>.instance.GetStoneAttributeByType((Item_Stone_Type)temps[i].type);
                    m_gemDescs[temps[i].hole_id - 1].color = Color.white;
                }
            }
            
        }
    }

    /// <summary>
    /// Switches tabs. It first clears the selection, the confirm panel and the one-key state, then
    /// sets the panel position, the tab type and the label colours, and finally raises
    /// ShopItemChange with the new type.
    /// </summary>
    void SetToggle(UIToggle toggle)
    {
        m_recaverTitle.SetActive(false);
        m_surepanel.SetActive(false);
        UIShopData.m_CurrentShopItem = null;
        m_OneKey = false;
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShopOneKeyChange, false);
        // Tabs are matched by GameObject name, so the three toggles need different names; a toggle
        // that matches none leaves the type unchanged but ShopItemChange is still raised.
        if (m_gBtn.name.Equals(toggle.name))
        {
            m_itemPanel.transform.localPosition = new Vector3(-559, 182.3f);
            m_gBtn.Set(true);
            m_filtrate.SetActive(false);
            m_OneKeyBtn.SetActive(false);
            UIShopData.m_CurrentType = 1;
            // The selected tab label gets the warm colour (238, 201, 102 over 255) and the other
            // two get grey 226.
            m_gLab.color = new Color(238 / 255f, 201 / 255f, 102 / 255f);
            m_cLab.color = new Color(226 / 255f, 226 / 255f, 226 / 255f);
            m_fLab.color = new Color(226 / 255f, 226 / 255f, 226 / 255f);
        }
        else if (m_cBtn.name.Equals(toggle.name))
        {
            // Type 3 shifts the item panel to x -589 and shows the filter object; the other tabs
            // use x -559.
            m_itemPanel.transform.localPosition = new Vector3(-589, 182.3f);
            m_cBtn.Set(true);
            m_filtrate.SetActive(true);
            m_OneKeyBtn.SetActive(true);
            UIShopData.m_CurrentType = 3;
            m_cLab.color = new Color(238 / 255f, 201 / 255f, 102 / 255f);
            m_gLab.color = new Color(226 / 255f, 226 / 255f, 226 / 255f);
            m_fLab.color = new Color(226 / 255f, 226 / 255f, 226 / 255f);
        }
        else if (m_fBtn.name.Equals(toggle.name))
        {
            m_recaverTitle.SetActive(true);
            m_itemPanel.transform.localPosition = new Vector3(-559, 182.3f);
            m_fBtn.Set(true);
            m_filtrate.SetActive(false);
            m_OneKeyBtn.SetActive(true);
            UIShopData.m_CurrentType = 2;
            m_fLab.color = new Color(238 / 255f, 201 / 255f, 102 / 255f);
            m_gLab.color = new Color(226 / 255f, 226 / 255f, 226 / 255f);
            m_cLab.color = new Color(226 / 255f, 226 / 255f, 226 / 255f);
        }

        //直接改变商店的数据让商店列表直接刷新
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShopItemChange, UIShopData.m_CurrentType);
    }
    /// <summary>
    /// Maps the event index to a tab so that the index equals the resulting
    /// UIShopData.m_CurrentType: 1 to m_gBtn, 2 to m_fBtn, 3 to m_cBtn; any other value is ignored.
    /// </summary>
    void SetOpenThis(int index)
    {
        switch(index)
        {
            case 1: SetToggle(m_gBtn);
                break;
            case 2: SetToggle(m_fBtn);
                break;
            case 3: SetToggle(m_cBtn);
                break;
        }
    }
}
