/*
 * Manages the consignment form, where the player lists one bag item for sale. The item arrives
 * through the Auction_ConsignmentItemChange event, which fills the icon, name, storage cost and
 * the allowed price range from the item's auction definition. Quantity runs from 1 up to the stack
 * size through plus and minus buttons that also repeat while held, and UpdateTotal keeps the
 * button states and the total price in step. AuctionUpBtnCallBack checks the price against the
 * minimum, then sends the listing with quantity, duration and broadcast choice. Recaver clears the
 * form on show, on event and when the item becomes null.
 */
using UnityEngine;
using System;
using ProtoNetWorkMessage;
using SingleInstance;

public class ConsignmentPanel : MonoBehaviour
{
    #region serialize value

    [SerializeField]
    protected UISprite m_Icon;
    [SerializeField]
    protected UISprite m_Que;
    [SerializeField]
    protected UILabel m_name;
    [SerializeField]
    protected UILabel m_Storage;
    [SerializeField]
    protected UIInput m_Consigunit;
    [SerializeField]
    protected UILabel m_Number;
    [SerializeField]
    protected UILabel m_Total;
    [SerializeField]
    protected UILabel m_Expend;
    [SerializeField]
    protected UILabel m_Title;
    [SerializeField]
    protected UIToggle m_12Time;
    [SerializeField]
    protected UIToggle m_24Time;
    [SerializeField]
    protected UIToggle m_48Time;
    [SerializeField]
    protected UIToggle m_System;
    [SerializeField]
    protected UIButton m_Subt;
    [SerializeField]
    protected UIButton m_Add;


    #endregion

    #region private value

    private Item m_CurrentItem;
    /// <summary>
    /// Allowed unit price range from the item's auction definition; it is kept from the previous
    /// item if the new one has none.
    /// </summary>
    private int MinGold;
    private int MaxGold;
    private bool PressSubt = false;
    /// <summary>
    /// One task handle shared by both held buttons; each press overwrites it and each release
    /// removes it.
    /// </summary>
    private TimeTask timetask;
    private bool PressAdd = false;
    /// <summary>
    /// Quantity to list, kept between 1 and the current item's stack size by the button callbacks.
    /// </summary>
    private int number = 1;
    #endregion


    #region MonoBehaviour

    private void Awake()
    {
        // Removed with the same delegates in OnDestroy.
        UIEventManager.instance.AddEvent<Item>(UIEventEnum.Auction_ConsignmentItemChange, ItemChange);
        UIEventManager.instance.AddEvent(UIEventEnum.Auction_ConsignmentRecaver, Recaver);
    }

    // Use this for initialization
    void Start()
    {

        // Submitting the price box recomputes the total; clamping is done separately in
        // ConsigunitChangeValue.
        m_Consigunit.onSubmit.Add(new EventDelegate(UpdateTotal));
        UIEventListener.Get(m_Subt.gameObject).onClick = SubtCallBack;
        UIEventListener.Get(m_Add.gameObject).onClick = AddCallBack;
        UIEventListener.Get(m_Subt.gameObject).onPress = SubtPressCallBack;
        UIEventListener.Get(m_Add.gameObject).onPress = AddPressCallBack;

        GlobalVariableDef _gVDef = Helpers.globalVariable;

        if (_gVDef != null)
        {
            // Shows the listing cost text, formatted from the global variable table when it is
            // loaded.
            string s = string.Format(Helpers.instance.GetLanguageString(300021), _gVDef.m_auctionPutawayHorn);
            int num = _gVDef.m_auctionPutawayHorn;
            m_Expend.text = s;
        }
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<Item>(UIEventEnum.Auction_ConsignmentItemChange, ItemChange);
        UIEventManager.instance.RemoveEvent(UIEventEnum.Auction_ConsignmentRecaver, Recaver);
    }

    // Update is called once per frame
    void Update()
    {

    }

    #endregion

    #region out call back

    public void Show()
    {
        // Marks the auction as the current bag context before asking for the bag list to be shown,
        // then clears the form.
        Helpers.instance.CURRENT_PACKAGELEFT = PackageLeftMenu.Menu_Auction;
        Recaver();
        UIEventManager.instance.OnEvent(UIEventEnum.MainPlayerBagList);
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Auction up btn
    /// </summary>
    public void AuctionUpBtnCallBack()
    {
        if (m_CurrentItem == null)
        {
            return;
        }

        // Non-integer prices and prices below the item's minimum are rejected
        // with a message instead of being sent.
        int price;
        if (!int.TryParse(m_Consigunit.value, out price) || price < MinGold)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(80000051));
            return;
        }

        AudioPlayHelper.PlaySFX(4007);
        c2gs_auction_up _req = new c2gs_auction_up();

        _req.item_id = m_CurrentItem.ID;
        _req.num = number;
        _req.price = price;
        // Broadcast flag 1 when the system toggle is on. Durations 12, 24 and 48 map to time_type
        // 1, 2 and 3, checked in that order.
        _req.broadcast = m_System.value ? 1 : 0;

        if (m_12Time.value)
        {
            _req.time_type = 1;
        }
        else if (m_24Time.value)
        {
            _req.time_type = 2;
        }
        else if (m_48Time.value)
        {
            _req.time_type = 3;
        }

        MapServer.instance.Send(_req, GameCode.cmd_c2gs_auction_up);
    }

    public void ConsigunitChangeValue()
    {
        int value = 0;

        // Clamps a numeric price into the item's range and shows a message when it moves; with a
        // range of 100 to 1000, typing 50 becomes 100. Text that does not parse is left alone.
        if (int.TryParse(m_Consigunit.value, out value))
        {
            if (value < MinGold)
            {
                value = MinGold;
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(908501));
            }
            else if (value > MaxGold)
            {
                value = MaxGold;
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(908502));
            }

            m_Consigunit.value = value.ToString();
            UpdateTotal();
        }
    }

    #endregion

    #region self logic

    private void ItemChange(Item _item)
    {
        // Selecting the same item again does nothing, so the chosen price and quantity are kept.
        if (m_CurrentItem != null && m_CurrentItem.Equals(_item))
        {
            return;
        }

        m_CurrentItem = _item;

        if (_item == null)
        {
            Recaver();
        }
        else
        {
            m_Icon.spriteName = m_CurrentItem.Icon;
            m_Que.spriteName = Helpers.instance.GetQualityIconName(m_CurrentItem.Quality);

            // Strengthened items show "+level" after their quality-colored name.
            if (int.Parse(m_CurrentItem.StrongLevel) > 0)
                m_name.text = Helpers.instance.GetStringByQuality(m_CurrentItem.Name, m_CurrentItem.Quality)
                    + "+" + m_CurrentItem.StrongLevel;
            else
                m_name.text = Helpers.instance.GetStringByQuality(m_CurrentItem.Name, m_CurrentItem.Quality);

            AuctionDef _Adef = SingleInstance<AuctionDefManager>.instance.GetDataByID(m_CurrentItem.ItemID);

            if (_Adef != null)
            {
                m_Storage.text = _Adef.m_keep_coin + "";
                MinGold = _Adef.m_min_gold;
                MaxGold = _Adef.m_max_gold;
                m_Title.text = string.Format(Helpers.instance.GetLanguageString(908801), MinGold, MaxGold);
                m_Title.gameObject.SetActive(true);
            }

            // A new item starts at the minimum price and quantity 1.
            m_Consigunit.value = MinGold + "";

            number = 1;

            UpdateTotal();
        }
    }

    private void SubtCallBack(GameObject sender)
    {
        if (m_CurrentItem != null)
        {
            // Never steps below 1; the held-press task calls this with a null sender.
            if (number >= 2)
            {
                number--;
            }

            UpdateTotal();
        }
    }

    private void AddCallBack(GameObject sender)
    {
        if (m_CurrentItem != null)
        {
            // Never steps past the item's stack size.
            if (number < m_CurrentItem.number)
            {
                number++;
            }

            UpdateTotal();
        }
    }

    private void SubtPressCallBack(GameObject sender, bool b)
    {
        if (b)
        {
            // While held, a timed task keeps calling the step method as long as the flag is set.
            // Release clears the flag and removes the task; the click handler still does a single
            // step on a short press.
            PressSubt = true;
            timetask = TimeTaskManager.instance.AddTask((object f) =>
            {
                if (PressSubt)
                    SubtCallBack(null);
            }, 999999, 0.1f);
        }
        else
        {
            PressSubt = false;
            if (timetask != null)
            {
                TimeTaskManager.instance.RemoveTask(timetask);
            }
        }
    }

    private void AddPressCallBack(GameObject sender, bool b)
    {
        if (b)
        {
            PressAdd = true;
            timetask = TimeTaskManager.instance.AddTask((object f) =>
            {
                if (PressAdd)
                    AddCallBack(null);
            }, 999999, 0.1f);
        }
        else
        {
            PressAdd = false;
            if (timetask != null)
            {
                TimeTaskManager.instance.RemoveTask(timetask);
            }
        }
    }

    private void UpdateTotal()
    {
        // Nothing to update with no item selected, because it reads the item's stack size.
        if (m_CurrentItem == null)
        {
            return;
        }

        // Minus is disabled at 1 and plus is disabled at the stack size. The total is quantity
        // times unit price, so 3 at 250 gives 750; a price that does not parse leaves the old
        // total shown.
        m_Subt.isEnabled = (number <= 1) ? false : true;
        m_Add.isEnabled = (number >= m_CurrentItem.number) ? false : true;
        m_Number.text = number + "";

        int value = 0;

        if (int.TryParse(m_Consigunit.value, out value))
        {
            m_Total.text = (number * value) + "";
        }
    }

    private void Recaver()
    {
        m_CurrentItem = null;
        m_Icon.spriteName = string.Empty;
        m_Que.spriteName = string.Empty;
        m_name.text = string.Empty;
        m_Storage.text = string.Empty;
        // Resets the price to "0", picks the 12-hour duration, turns broadcast off, and hides the
        // range title with empty placeholders.
        m_Consigunit.value = "0";
        m_Number.text = string.Empty;
        m_Total.text = string.Empty;

        m_12Time.Set(true);
        m_24Time.Set(false);
        m_48Time.Set(false);
        m_System.Set(false);
        m_Title.gameObject.SetActive(false);
        m_Title.text = string.Format(Helpers.instance.GetLanguageString(908801), string.Empty, string.Empty);
    }

    #endregion
}
