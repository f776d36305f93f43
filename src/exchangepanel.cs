/*
 * Guild warehouse exchange tab. It lists GuildInfo.warehouse_Items as pooled guildhouseItem rows,
 * filtered by the Can/All toggle, and sends an exchange request for the selected row. A row click
 * sets GuildInfo.warehouse_CurrentID and raises Guild_House_Cheack, and Cheack answers by moving
 * the CheackObj marker onto that row; filter changes, refreshes and OnShow clear both.
 * Guild_House_ExChange_Update reruns SetDate, which redraws the space count, the level limit and
 * the list. OnShow must run before use, because its first call fills the level-limit popup that
 * SetDate reads from.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using SingleInstance;

public class exchangepanel : MonoBehaviour {
    [SerializeField]
    protected UILabel SpaceLabel;

    [SerializeField]
    protected UILabel EquipLimitLabel;

    [SerializeField]
    protected GameObject LogBox;

    [SerializeField]
    protected GameObject RuleBox;

    [SerializeField]
    protected GameObject CanBtn;

    [SerializeField]
    protected GameObject AllBtn;

    [SerializeField]
    protected UIPanel Panel;

    [SerializeField]
    protected UIGrid Grid;

    [SerializeField]
    protected guildhouseItem houseItem;

    [SerializeField]
    protected GameObject Permission;

    [SerializeField]
    protected UIPopupList ValuePop;

    [SerializeField]
    protected GameObject ExchangeBtn;

    [SerializeField]
    protected GameObject CheackObj;

    [SerializeField]
    protected UILabel Limit_Label;

    /// <summary>
    /// Background sprite names for the selected and unselected filter tab, set on the Background
    /// child of CanBtn and AllBtn; the colours below tint the matching Label child.
    /// </summary>
    private readonly string BACK_ACTIVE = "button_liangdengkuang";

    private readonly string BACK_UNACTIVE = "button_andengkuang";

    private Color LABEL_ACTIVE = new Color(0.933333337f, 0.7882353f, 0.400000006f, 255f);

    private Color LABEL_UNACTIVE = new Color(0.8862745f, 0.8862745f, 0.8862745f, 255f);

    /// <summary>
    /// Row pool: rows are reused by index and cloned only when the list grows; nothing here
    /// destroys them.
    /// </summary>
    private List<guildhouseItem> m_list = new List<guildhouseItem>();

    /// <summary>
    /// Filter mode: false lists only items the character can use, true lists every warehouse item.
    /// It starts false.
    /// </summary>
    private bool b_State;

    /// <summary>
    /// Set after the first OnShow, so the popup entries are added once rather than on every show.
    /// </summary>
    private bool b_Init;

    private void Awake() {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_House_ExChange_Update, SetDate);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<UnityEngine.Transform>(UIEventEnum.Guild_House_Cheack, Cheack);
    }

    private void Start() {
        UIEventListener.Get(LogBox).onClick += LogBoxHandler;
        UIEventListener.Get(RuleBox).onClick += RuleBoxHandler;
        UIEventListener.Get(AllBtn).onClick += AllBtnHandler;
        UIEventListener.Get(CanBtn).onClick += CanBtnHandler;
        UIEventListener.Get(ExchangeBtn).onClick += ExchangeBtnHandler;
    }

    private void OnDestroy() {
        UIEventListener.Get(LogBox).onClick -= LogBoxHandler;
        UIEventListener.Get(RuleBox).onClick -= RuleBoxHandler;
        UIEventListener.Get(AllBtn).onClick -= AllBtnHandler;
        UIEventListener.Get(CanBtn).onClick -= CanBtnHandler;
        UIEventListener.Get(ExchangeBtn).onClick -= ExchangeBtnHandler;
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_House_ExChange_Update, SetDate);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<UnityEngine.Transform>(UIEventEnum.Guild_House_Cheack, Cheack);
    }

    public void OnShow() {
        if (!b_Init) {
            InitLevelLimit();
            CanBtnHandler(CanBtn);
            b_Init = true;
        }
        // Role 0 sees Limit_Label with the current limit, and any other role gets the Permission
        // object. PopLabelChange also ignores role 0.
        Permission.SetActive(SingleInstance.SingleInstance<GuildInfo>.instance.m_role.Equals(0) ? false : true);
        Limit_Label.gameObject.SetActive(SingleInstance.SingleInstance<GuildInfo>.instance.m_role.Equals(0) ? true : false);
        // Panel position and clipOffset are reset together so the clip area matches the panel's
        // unscrolled position.
        Panel.transform.localPosition = Vector3.zero;
        Panel.clipOffset = Vector2.zero;
        SetDate();
        // Clears any selection from a previous visit, so ExchangeBtn does nothing until a row is
        // clicked.
        SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_CurrentID = 0;
        gameObject.SetActive(true);
    }

    public void OnHide() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// TryParse drops non-numeric popup values instead of sending them; e.g. "40" calls
    /// SendHouseSetLimitLevel(40).
    /// </summary>
    public void PopLabelChange() {
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_role.Equals(0))
            return;
        int value;
        if (int.TryParse(ValuePop.value, out value))
            SingleInstance.SingleInstance<GuildInfo>.instance.SendHouseSetLimitLevel(value);
    }

    private void InitLevelLimit() {
        try {
            // Part 1 of the decoded array fills the equip-limit text, and part 0 is a comma list
            // of popup values; e.g. "30,40" adds two entries. Any exception is logged and the
            // remaining entries are not added. SetDate later reads ValuePop.items[0], so at least
            // one entry is needed.
            string[] decodeStr = SingleInstance.SingleInstance<Helpers>.instance.NormalDecode(Helpers.globalVariable.m_league_exchange);
            EquipLimitLabel.text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70581), decodeStr[1]);
            string[] items = decodeStr[0].Split(',');
            for (int i = 0; i < items.Length; i++) {
                ValuePop.AddItem(items[i]);
            }
        } catch (Exception ex) {
            UnityEngine.Debug.LogException(ex);
        }
    }

    private void SetDate() {
        CheackObj.SetActive(false);
        SpaceLabel.text = string.Format("{0}/{1}", SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_num, SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_total_num);
        // A nonzero limit_lv selects the popup entry with the same text, and Find returns null if
        // none matches. Zero selects the first entry, and Limit_Label follows the same choice.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.limit_lv != 0) {
            ValuePop.value = ValuePop.items.Find(x => x.Equals(SingleInstance.SingleInstance<GuildInfo>.instance.limit_lv.ToString()));
        } else {
            ValuePop.value = ValuePop.items[0];
        }
        Limit_Label.text = SingleInstance.SingleInstance<GuildInfo>.instance.limit_lv != 0 ? SingleInstance.SingleInstance<GuildInfo>.instance.limit_lv.ToString() : ValuePop.items[0];
        SortItem();
    }

    private void CanBtnHandler(GameObject go) {
        // Returns early when the Can filter is already active. Switching swaps the tab visuals,
        // hides the marker and clears the selection, because the selected row may drop out of the
        // filtered list. AllBtnHandler below does the same for the unfiltered mode.
        if (!b_State)
            return;
        CanBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = BACK_ACTIVE;
        CanBtn.transform.FindChild("Label").GetComponent<UILabel>().color = LABEL_ACTIVE;
        AllBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = BACK_UNACTIVE;
        AllBtn.transform.FindChild("Label").GetComponent<UILabel>().color = LABEL_UNACTIVE;
        b_State = false;
        CheackObj.SetActive(false);
        SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_CurrentID = 0;
        SortItem();
    }

    private void AllBtnHandler(GameObject go) {
        if (b_State)
            return;
        AllBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = BACK_ACTIVE;
        AllBtn.transform.FindChild("Label").GetComponent<UILabel>().color = LABEL_ACTIVE;
        CanBtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = BACK_UNACTIVE;
        CanBtn.transform.FindChild("Label").GetComponent<UILabel>().color = LABEL_UNACTIVE;
        b_State = true;
        CheackObj.SetActive(false);
        SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_CurrentID = 0;
        SortItem();
    }

    private void ExchangeBtnHandler(GameObject go) {
        // 0 means no row is selected, so the request is sent only after a row click has set
        // warehouse_CurrentID.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_CurrentID == 0)
            return;
        SingleInstance.SingleInstance<GuildInfo>.instance.SendHouseItemExChange();
    }

    private void LogBoxHandler(GameObject go) {
        SingleInstance.SingleInstance<GuildInfo>.instance.SendHouseLogs();
    }

    private void RuleBoxHandler(GameObject go) {
        // In logpanel.OnOpenHandler, a false tag shows RuleLabel instead of log lines.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.Guild_House_Log, false);
    }

    private void SortItem() {
        List<ProtoNetWorkMessage.item_info> list = new List<ProtoNetWorkMessage.item_info>();
        for (int i = 0; i < SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_Items.Count; i++) {
            ProtoNetWorkMessage.item_info itemInfo = SingleInstance.SingleInstance<GuildInfo>.instance.warehouse_Items[i];
            Item item = new Item(itemInfo.item_id);
            // Can mode keeps an item when its UseCareer is 0 or equals the character's career and
            // the character's level reaches EquipLevel. For example, a level 40 character drops an
            // item with EquipLevel 45.
            if (!b_State) {
                if ((item.UseCareer == 0 || item.UseCareer.Equals(MainCharacter.instance.m_control.Info.m_career))
                    && MainCharacter.instance.m_control.Info.m_level >= item.EquipLevel) {
                    list.Add(itemInfo);
                }
            } else {
                list.Add(itemInfo);
            }
        }
        // All rows are hidden first and only the first list.Count rows are refilled and shown, so
        // rows left over from a longer earlier list stay hidden.
        m_list.ForEach(x => {
            x.gameObject.SetActive(false);
        });
        for (int i = 0; i < list.Count; i++) {
            if (i < m_list.Count) {
                m_list[i].SetData(list[i], false);
                m_list[i].gameObject.SetActive(true);
            } else {
                // New rows are cloned from the houseItem template under Grid and copy its local
                // transform. Passing false makes the row show the exchange cost.
                GameObject item = NGUITools.AddChild(Grid.gameObject, houseItem.gameObject);
                item.transform.localPosition = houseItem.transform.localPosition;
                item.transform.localRotation = houseItem.transform.localRotation;
                item.transform.localScale = houseItem.transform.localScale;
                item.SetActive(true);
                guildhouseItem _item = item.GetComponent<guildhouseItem>();
                _item.SetData(list[i], false);
                m_list.Add(_item);
            }
        }
        // repositionNow lets the grid lay out the shown rows on its next update.
        Grid.repositionNow = true;
        list.Clear();
        list = null;
    }

    /// <summary>
    /// Reparents the single marker under the clicked row and places it at the row's origin at unit
    /// scale.
    /// </summary>
    private void Cheack(Transform obj) {
        CheackObj.transform.parent = obj;
        CheackObj.transform.localPosition = Vector3.zero;
        CheackObj.transform.localScale = Vector3.one;
        CheackObj.SetActive(true);
    }
}
