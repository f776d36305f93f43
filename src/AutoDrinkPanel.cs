/*
 * Drives the auto-drink settings panel: two sliders set the HP and MP thresholds, two slots pick
 * the potion drunk automatically, and two more slots pick quick-key items. Events on the shared
 * settings broadcaster link it to a separate medicine list. Opening a slot fills that list with
 * candidate items, and the list's pick comes back through Select, which updates the slot's icon
 * and count and sends the choice to the map server. Handlers are added in Awake and removed in
 * OnDestroy, so the panel keeps listening while hidden. Each enable re-reads saved settings
 * through InitAD, and each disable sends any threshold change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;

public class AutoDrinkPanel : MonoBehaviour {

    [SerializeField]
    private GameObject m_medicineList;
    [SerializeField]
    private UISprite m_hpIcon;
    [SerializeField]
    private UISprite m_mpIcon;
    [SerializeField]
    private UISprite m_quickKeyIcon_1;
    [SerializeField]
    private UISprite m_quickKeyIcon_2;
    [SerializeField]
    private UILabel m_hpNum;
    [SerializeField]
    private UILabel m_mpNum;
    [SerializeField]
    private UILabel m_quickKeyNum_1;
    [SerializeField]
    private UILabel m_quickKeyNum_2;
    [SerializeField]
    private UISlider m_hpSlider;
    [SerializeField]
    private UISlider m_mpSlider;
    [SerializeField]
    private UILabel m_hpLabel;
    [SerializeField]
    private UILabel m_mpLabel;
    /// <summary>
    /// 当前选中类型
    /// </summary>
    private AutoBtnType curType = AutoBtnType.HPBtn;
    /// <summary>
    /// Format strings fetched once, when the component is created; LabelOnChange formats each with
    /// the slider percentage as its only argument and then appends the drug name.
    /// </summary>
    private string strHP = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(80054);
    private string strMP = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(80055);
    /// <summary>
    /// Pieces of the bottom-left labels, kept so one part can change without rebuilding the other:
    /// percentages come from the slider callbacks, and drug names come from InitPanel or Select.
    /// </summary>
    private string lab_hpLine;
    private string lab_mpLine;
    private string lab_surLine;
    private string lab_hpDrug;
    private string lab_mpDrug;
    /// <summary>
    /// Candidate lists reused across openings; each is cleared and refilled before it is broadcast
    /// to the medicine list.
    /// </summary>
    private List<Item> hpl = new List<Item>();
    private List<Item> mpl = new List<Item>();
    private List<Item> qkl = new List<Item>();
   
    void Awake()
    {
        // Registered in Awake, which Unity runs before OnEnable, so the InitAD event raised on the
        // first enable already reaches InitPanel.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent(SettingBroadcast.InitAD, InitPanel);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent<Item>(SettingBroadcast.Medicine_Select, Select);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent<Item, AutoBtnType>(SettingBroadcast.ChangeQuickKey, ChangeKey);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent(SettingBroadcast.Close_Medicine, BackBtnOnClick);
    }

	void OnEnable () 
    {
        // Re-reads the saved thresholds and slot items every time the panel is shown.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent(SettingBroadcast.InitAD);
	}

    void OnDisable()
    {
        // Slider values in 0..1 become whole percents by truncation, so 0.357 becomes 35; a
        // message goes out only when that differs from the stored HpLine.
        if ((int)(m_hpSlider.value * 100) != SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.HpLine)
        {
            c2gs_quick_item_change msg = new c2gs_quick_item_change();
            // The HP threshold is sent under index 2; the MP threshold below uses index 4.
            msg.index = 2;
            msg.value = (int)(m_hpSlider.value * 100);
            SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_quick_item_change);
        }
        if ((int)(m_mpSlider.value * 100) != SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.MpLine)
        {
            c2gs_quick_item_change msg = new c2gs_quick_item_change();
            msg.index = 4;
            msg.value = (int)(m_mpSlider.value * 100);
            SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_quick_item_change);
        }
    }

    void OnDestroy()
    {
        // Each removal mirrors an AddEvent in Awake with the same event and handler, so the
        // singleton broadcaster stops holding this panel's handlers.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent<Item>(SettingBroadcast.Medicine_Select, Select);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent(SettingBroadcast.InitAD, InitPanel);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent<Item, AutoBtnType>(SettingBroadcast.ChangeQuickKey, ChangeKey);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent(SettingBroadcast.Close_Medicine, BackBtnOnClick);
    }

    public void OnShow(bool b)
    {
        NGUITools.SetActive(this.gameObject, b);
    }

    #region 按钮回调

    public void HpBtnOnClick()
    {
        curType = AutoBtnType.HPBtn;
        // The list is opened first and then filled by the Refresh_MedicineList broadcast at the
        // end of GetHPList.
        NGUITools.SetActive(m_medicineList.gameObject, true);
        GetHPList();
    }

    public void MpBtnOnClick()
    {
        curType = AutoBtnType.MPBtn;
        NGUITools.SetActive(m_medicineList.gameObject, true);
        GetMPList();
    }

    public void ShortcutOneClick()
    {
        curType = AutoBtnType.ShortcutKey_1;
        NGUITools.SetActive(m_medicineList.gameObject, true);
        // Passes the item on the other quick key, so the item already bound to key two is left out
        // of key one's choices; ShortcutTwoClick does the reverse.
        GetItemList(new Item(SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyTwo));
    }

    public void ShortcutTwoClick()
    {
        curType = AutoBtnType.ShortcutKey_2;
        NGUITools.SetActive(m_medicineList.gameObject, true);
        GetItemList(new Item(SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyOne));
    }

    public void BackBtnOnClick()
    {
        // Also reached through the Close_Medicine broadcast.
        NGUITools.SetActive(m_medicineList.gameObject, false);
    }

    #endregion

    public void HpSliderOnChange()
    {
        // The threshold has a floor of 5%: a drag below 0.05 is pushed back up before the label is
        // built. "0%" rounds, so 0.357 shows as 36% while OnDisable sends 35.
        if(m_hpSlider.value < 0.05f)
        {
            m_hpSlider.value = 0.05f;
        }
        lab_hpLine = m_hpSlider.value.ToString("0%");
        LabelOnChange();
    }

    public void MpSliderOnChange()
    {
        // Same 5% floor and percentage formatting as the HP slider.
        if (m_mpSlider.value < 0.05f)
        {
            m_mpSlider.value = 0.05f;
        }
        lab_mpLine = m_mpSlider.value.ToString("0%");
        LabelOnChange();
    }

    /// <summary>
    /// 初始化面板数值
    /// </summary>
    private void InitPanel()
    {
        // Closes any open medicine list, so each enable starts on the slot overview.
        m_medicineList.SetActive(false);
        // Dividing by 100f turns a stored whole percent into a slider fraction, so 30 becomes 0.3.
        m_mpSlider.value = (float)(SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.MpLine / 100f);
        m_hpSlider.value = (float)SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.HpLine / 100f;
        // Item definitions give the icon and name, but the counts shown come from the bag through
        // GetPileNumber, so they match how many the player holds.
        ItemDef hpDef = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.DrinkHpId);
        ItemDef mpDef = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.DrinkMpId);
        ItemDef qickOneDef = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyOne);
        ItemDef qickTwoDef = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyTwo);
        // A slot whose id has no item definition (an empty slot) shows empty.
        m_hpIcon.spriteName = m_mpIcon.spriteName = m_quickKeyIcon_1.spriteName = m_quickKeyIcon_2.spriteName = string.Empty;
        m_hpNum.text = m_mpNum.text = m_quickKeyNum_1.text = m_quickKeyNum_2.text = string.Empty;
        lab_hpDrug = lab_mpDrug = string.Empty;
        if (hpDef != null)
        {
            m_hpIcon.spriteName = hpDef.m_bagicon;
            m_hpNum.text = GetPileNumber(hpDef.m_id).ToString();
            lab_hpDrug = hpDef.m_name;
        }
        if (mpDef != null)
        {
            m_mpIcon.spriteName = mpDef.m_bagicon;
            m_mpNum.text = GetPileNumber(mpDef.m_id).ToString();
            lab_mpDrug = mpDef.m_name;
        }
        if (qickOneDef != null)
        {
            m_quickKeyIcon_1.spriteName = qickOneDef.m_bagicon;
            m_quickKeyNum_1.text = GetPileNumber(qickOneDef.m_id).ToString();
        }
        if (qickTwoDef != null)
        {
            m_quickKeyIcon_2.spriteName = qickTwoDef.m_bagicon;
            m_quickKeyNum_2.text = GetPileNumber(qickTwoDef.m_id).ToString();
        }
        // Rebuilds both bottom labels with the drug names just read.
        LabelOnChange();
    }

    /// <summary>
    /// 获得药水列表
    /// </summary>
    /// <returns></returns>
    private void GetHPList()
    {
        // Candidates are drug items in the bag whose Autodrink value is 1; GetMPList uses 3 for
        // the MP slot.
        List<Item> list = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.DRUG_ITEM);
        List<Item> hplist = list.FindAll(x => x.Autodrink.Equals(1));
        hpl.Clear();
        foreach (var item in hplist)
        {
            // Several stacks of one item can sit in the bag, so only the first stack per ItemID is
            // kept. Items whose EquipLevel is above the player's level are dropped: a level-30
            // potion is hidden from a level-25 player.
            if (!hpl.Exists(x => x.ItemID == item.ItemID) && SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level >= item.EquipLevel)
            {
                hpl.Add(item);
            }
        }
        // The medicine list receives this panel's reused list object through the broadcast, and
        // the next opening clears and refills that same object.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent<List<Item>>(SettingBroadcast.Refresh_MedicineList, hpl);
    }

    private void GetMPList()
    {
        List<Item> list = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.DRUG_ITEM);
        List<Item> mplist = list.FindAll(x => x.Autodrink.Equals(3));
        mpl.Clear();
        foreach (var item in mplist)
        {
            if (!mpl.Exists(x => x.ItemID == item.ItemID) && SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level >= item.EquipLevel)
            {
                mpl.Add(item);
            }
        }
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent<List<Item>>(SettingBroadcast.Refresh_MedicineList, mpl);
    }

    /// <summary>
    /// 获得药品列表
    /// </summary>
    /// <returns></returns>
    private void GetItemList(Item mi)
    {
        // Quick-key candidates come from GetPackageQuickItem rather than the drug filter, and they
        // are not level-checked.
        List<Item> items = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageQuickItem();
        qkl.Clear();
        foreach (var item in items)
        {
            // Skips repeated stacks and the item already held by the other quick key.
            if (!qkl.Exists(x => x.ItemID == item.ItemID) && item.ItemID != mi.ItemID)
            {
                qkl.Add(item);
            }
        }
        // Sorting with Helpers.Compare and then reversing shows the items in the opposite of that
        // comparer's order.
        qkl.Sort(Helpers.Compare);
        qkl.Reverse();
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent<List<Item>>(SettingBroadcast.Refresh_MedicineList, qkl);
    }

    /// <summary>
    /// 转换药品
    /// </summary>
    /// <param name="medicInfo"></param>
    private void Select(Item medicInfo)
    {
        // The slot that changes depends on the button that opened the list. The quick-key cases
        // also raise BLL_UI_SetQuickItem with the matching quick index and the item.
        switch (curType)
        {
            case AutoBtnType.HPBtn:
                {
                    m_hpIcon.spriteName = medicInfo.Icon;
                    m_hpNum.text = GetPileNumber(medicInfo.ItemID).ToString();
                    lab_hpDrug = medicInfo.Name;
                    break;
                }
            case AutoBtnType.MPBtn:
                {
                    m_mpIcon.spriteName = medicInfo.Icon;
                    m_mpNum.text = GetPileNumber(medicInfo.ItemID).ToString();
                    lab_mpDrug = medicInfo.Name;
                    break;
                }
            case AutoBtnType.ShortcutKey_1:
                {
                    m_quickKeyIcon_1.spriteName = medicInfo.Icon;
                    m_quickKeyNum_1.text = GetPileNumber(medicInfo.ItemID).ToString();
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_SetQuickItem, QuickIndex_Type.QuickIndex1, medicInfo);
                    break;
                }
            case AutoBtnType.ShortcutKey_2:
                {
                    m_quickKeyIcon_2.spriteName = medicInfo.Icon;
                    m_quickKeyNum_2.text = GetPileNumber(medicInfo.ItemID).ToString();
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_SetQuickItem, QuickIndex_Type.QuickIndex2, medicInfo);
                    break;
                }
            default:
                break;
        }
        //发送数据
        c2gs_quick_item_change msg = new c2gs_quick_item_change();
        // The slot's AutoBtnType value becomes the message index and the item id its value; this
        // is sent after every selection, the default case included.
        msg.index = (int)curType;
        msg.value = medicInfo.ItemID;
        SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_quick_item_change);
        // Only the HP and MP cases change drug names, but both labels are rebuilt every time.
        LabelOnChange();
    }

    /// <summary>
    /// Handles ChangeQuickKey broadcasts, which name the slot themselves instead of using curType.
    /// It changes only quick keys and sends the same message as Select, without rebuilding the
    /// labels.
    /// </summary>
    private void ChangeKey(Item info, AutoBtnType type)
    {
        switch (type)
        {
            case AutoBtnType.ShortcutKey_1:
                {
                    m_quickKeyIcon_1.spriteName = info.Icon;
                    m_quickKeyNum_1.text = GetPileNumber(info.ItemID).ToString();
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_SetQuickItem, QuickIndex_Type.QuickIndex1, info);
                    break;
                }
            case AutoBtnType.ShortcutKey_2:
                {
                    m_quickKeyIcon_2.spriteName = info.Icon;
                    m_quickKeyNum_2.text = GetPileNumber(info.ItemID).ToString();
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_SetQuickItem, QuickIndex_Type.QuickIndex2, info);
                    break;
                }
            default:
                break;
        }
        //发送数据
        c2gs_quick_item_change msg = new c2gs_quick_item_change();
        msg.index = (int)type;
        msg.value = info.ItemID;
        SingleInstance.SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_quick_item_change);
    }

    /// <summary>
    /// 修改左下脚的文本
    /// </summary>
    /// <returns></returns>
    private void LabelOnChange()
    {
        // string.Format writes a null argument as empty, and concatenating null adds nothing, so a
        // piece not yet set just drops out of the label.
        m_hpLabel.text = string.Format(strHP, lab_hpLine) + lab_hpDrug;
        m_mpLabel.text = string.Format(strMP, lab_mpLine) + lab_mpDrug;
    }

    private int GetPileNumber(int ID)
    {
        int count = 0;
        // Sums the number of every stack with this id, so stacks of 20 and 15 give 35; a null list
        // from the bag gives 0.
        List<Item> arr_Item = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItem(ID);
        if (arr_Item != null)
        {
            for (int i = 0; i < arr_Item.Count; i++)
            {
                count += arr_Item[i].number;
            }
        }
        return count;
    }
}
