/*
 * Lets the player choose which package item goes into one of two quick slots. UIQuickItem raises
 * QuickItemInit with the slot type after its resource loads, on Show and on SetQuickType.
 * QuickItemPanel then lists the package quick items, hides the item bound to the other slot and
 * highlights the current one. Clicking a QuickItem raises QuickItemSelect; the panel sends the
 * change to the server, stores it in settingData, raises BLL_UI_SetQuickItem and closes.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using SingleInstance;

public class QuickItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UILabel m_medicineName;
    [SerializeField]
    private UILabel m_medicineDes;
    [SerializeField]
    private UILabel m_medicineNum;
    [SerializeField]
    private UISprite m_bg;
    [SerializeField]
    private SpriteArray m_array;

    private Item m_item;

    public Item item { get { return m_item; } }
    
    private void Awake()
    {
        // The whole row GameObject takes clicks.
        UIEventListener.Get(gameObject).onClick = OnSelecte;
    }
    private void OnDestroy()
    {

    }
    /// <summary>
    /// The row is shown even for a null item, but its icon and texts then keep earlier values. It
    /// always starts unselected, and the panel highlights it afterwards.
    /// </summary>
    public void Init(Item item)
    {
        gameObject.SetActive(true);
        m_item = item;
        if (m_item != null)
        {
            m_icon.spriteName = m_item.Icon;
            m_medicineDes.text = m_item.Description;
            m_medicineName.text = m_item.Name;
            m_medicineNum.text = Helpers.GetPileNumber(m_item.ItemID).ToString();
        }
        UnSelect();
    }
    public void UnInit()
    {
        gameObject.SetActive(false);
    }
    public void Select()
    {
        // The background sprite name is looked up in m_array by UIQuickItemSprite.
        m_bg.spriteName = m_array[UIQuickItemSprite.Select];
    }
    public void UnSelect()
    {
        m_bg.spriteName = m_array[UIQuickItemSprite.UnSelect];
    }
    /// <summary>
    /// 选择
    /// </summary>
    /// <param name="go"></param>
    public void OnSelecte(GameObject go)
    {
        SingleInstance<UIEventManager>.instance.OnEvent<QuickItem>(UIEventEnum.QuickItemSelect,this);
    }
}
public class QuickItemPanel : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_tips;
    [SerializeField]
    private UIPanel m_panel;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private List<QuickItem> m_list;

    private QuickItem m_select;

    private QuickIndex_Type m_quickType = QuickIndex_Type.QuickIndex1;

    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<QuickIndex_Type>(UIEventEnum.QuickItemInit, Init );
        SingleInstance<UIEventManager>.instance.AddEvent<QuickItem>(UIEventEnum.QuickItemSelect, OnSelect );
    }
    void Start()
    {
        m_title.text = Helpers.Language(32401);//快捷栏设置
        m_tips.text = Helpers.Language(32402);//无药剂
    }
    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<QuickIndex_Type>(UIEventEnum.QuickItemInit, Init);
        SingleInstance<UIEventManager>.instance.RemoveEvent<QuickItem>(UIEventEnum.QuickItemSelect, OnSelect);
    }
    private void Init(QuickIndex_Type quickType)
    {
        

        // Keeps the first item of each ItemID. For [A1, B, A2] with A1 and A2 sharing an id, the
        // list becomes [A1], then [B, A1], then [A2, B, A1], and A2 is removed again because A1
        // follows it. The order left is reversed, but the Sort below sets the final order.
        m_select = null;
        m_quickType = quickType;
        List<Item> items = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageQuickItem();

        Item[] itemArray = items.ToArray();
        items.Clear();
        foreach (var i in itemArray)
        {
            items.Insert(0, i);
            for (int j = 1; j < items.Count; j++)
			{
                if (items[j].ItemID == i.ItemID )
                {
                    items.RemoveAt(0);
                    break;
			    }
            }
        }
        int keyID1 = SingleInstance<GameGlobalData>.instance.settingData.QuickKeyOne;
        int keyID2 = SingleInstance<GameGlobalData>.instance.settingData.QuickKeyTwo;
        
        items.Sort(Helpers.Compare);

        int int_select = 0;
        switch (m_quickType)
        {
            case QuickIndex_Type.QuickIndex1:
                Helpers.Constitute(ref m_list, items.Count,true);
                for (int i = 0; i < m_list.Count; i++)
			    {
			        // The item bound to the other key is hidden, so one item never fills both
			        // keys.
			        if (i < items.Count && items[i].ItemID != keyID2)
			        {
				        m_list[i].Init(items[i]);
                        if (items[i].ItemID == keyID1)
                        {
                            // Remembers the row of the current key for the highlight and for the
                            // scroll offset below.
                            m_select = m_list[i];
                            int_select = i;
                        }
			        }
                    else
                    {
                        m_list[i].UnInit();
			        }
			    }
                break;
            case QuickIndex_Type.QuickIndex2:
                Helpers.Constitute(ref m_list, items.Count, true);
                for (int i = 0; i < items.Count; i++)
                {
                    if (i < items.Count && items[i].ItemID != keyID1)
                    {
                        m_list[i].Init(items[i]);
                        if (items[i].ItemID == keyID2)
                        {
                            m_select = m_list[i];
                            int_select = i;
                        }
                    }
                    else
                    {
                        m_list[i].UnInit();
                    }
                }
                break;
        }

        if (m_select != null)
        {
            m_select.Select();
        }

        // The "no items" tip shows only when the list is empty.
        m_tips.gameObject.SetActive(items.Count == 0);

        // Scrolls just far enough for the selected row to fit the view. With cellHeight 100, index
        // 4 and view height 300, the offset is 500 - 300 = 200. An offset that would be negative
        // stays 0.
        float offset = m_grid.cellHeight * (int_select + 1) - m_panel.GetViewSize().y;
        offset = offset > 0 ? offset : 0;

        m_panel.transform.localPosition = Vector3.up * offset;
        m_panel.clipOffset = Vector3.down * offset;
        SpringPanel springPanel = m_panel.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            // The SpringPanel target is moved too, so it springs toward the new position instead
            // of the old one.
            springPanel.target = Vector3.up * offset;
        }

        m_grid.Reposition();

    }

    /// <summary>
    /// 关闭按钮回调
    /// </summary>
    public void Close()
    {
        SingleInstance<UIManager>.instance.CloseUI<UIQuickItem>();
    }
    /// <summary>
    /// 选择药品回调
    /// </summary>
    /// <param name="value"></param>
    private void OnSelect(QuickItem item)
    {
        // The previous highlight is cleared before the new one is set. The slot index sent is the
        // enum's int value.
        if (m_select != null)
        {
            m_select.UnSelect();
        }
        m_select = item;
        m_select.Select();
        c2gs_quick_item_change msg = new c2gs_quick_item_change();
        msg.index = (int)m_quickType; ;
        msg.value = item.item.ItemID;
        SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_quick_item_change);

        if (m_quickType == QuickIndex_Type.QuickIndex1)
	    {
            // The local setting is updated at once, without waiting for the server reply.
            SingleInstance<GameGlobalData>.instance.settingData.QuickKeyOne = item.item.ItemID;
	    }
        else
	    {
            SingleInstance<GameGlobalData>.instance.settingData.QuickKeyTwo = item.item.ItemID;
	    }
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_SetQuickItem, m_quickType, item.item);

        Close();

    }

}

public class UIQuickItem : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UIQuickItem";
    /// <summary>
    /// Slot 1 is the default until SetQuickType is called.
    /// </summary>
    private QuickIndex_Type m_quickType = QuickIndex_Type.QuickIndex1;
    private void Start()
    {
        name = Name;
        InitResource(Name, InstantiateComplete);
    }

    void InstantiateComplete(bool state)
    {
        if (state)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.QuickItemInit,m_quickType);
        }
    }
    public override void Show()
    {
        base.Show();
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.QuickItemInit,m_quickType);
    }
    public void SetQuickType(QuickIndex_Type quickType)
    {
        m_quickType = quickType;
        // Raising the event here refreshes the list at once if the panel is already listening.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.QuickItemInit,m_quickType);
    }


}
