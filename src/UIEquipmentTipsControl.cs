/*
 * Shows a series of item tips one at a time. SetData pushes a pair of items onto a stack and, if
 * the tip is hidden, shows it at once. Show pops one node and picks the equip, drug or skill-book
 * layout by item type. The buttons call Change, ChangeDrug or SetSkill, which act on the shown
 * node, remember its new item in m_preItem and call Next; Next shows the following node or hides
 * the tip once the stack is empty. m_preItem lets a later tip for the same Equipment value compare
 * against the item just picked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEquipmentTipsControl : UIPanelControl
{
    /// <summary>
    /// One pending tip: the new item and the item it is compared with. Show overwrites m_old for
    /// equip and drug items before using it.
    /// </summary>
    protected class ShowNode
    {
        public Item m_old;
        public Item m_newItem;
    }
    /// <summary>
    /// A stack, so the most recently pushed pair is shown first.
    /// </summary>
    private Stack<ShowNode> m_stack;
    private ShowNode m_showing;

    [SerializeField]
    private UILabel m_text;
    [SerializeField]
    private UILabel m_DesText;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UISprite m_sp;
    [SerializeField]
    private GameObject m_go;
    [SerializeField]
    private UISprite m_qua;
    [SerializeField]
    private GameObject m_equBtn;
    [SerializeField]
    private GameObject m_drugBtn;
    [SerializeField]
    private GameObject m_bookBtn;

    /// <summary>
    /// The item picked by the last button press. Show uses it as the comparison item when the next
    /// tip has the same Equipment value. Close and the empty-stack case of Next reset it.
    /// </summary>
    Item m_preItem;
    void Awake()
    {
        m_stack = new Stack<ShowNode>();

        // The tip stays hidden until the first SetData.
        m_go.SetActive(false);
    }
    /// <summary>
    /// 清空状态
    /// </summary>
    public void Clear()
    {
        
        m_go.SetActive(false);
        // m_preItem and m_showing are kept.
        m_stack.Clear();
    }
    /// <summary>
    /// 添加显示数据
    /// </summary>
    /// <param name="old"></param>
    /// <param name="newItem"></param>
    public void SetData(Item old, Item newItem)
    {
        ShowNode node = new ShowNode();
        node.m_old = old;
        node.m_newItem = newItem;

        m_stack.Push(node);

        // While the tip is already visible, the new node waits on the stack. Because it sits on
        // top, the next Next shows it before any older nodes.
        if (!m_go.activeSelf)
        {
            m_go.SetActive(true);
            Show();
        }
    }
    public void Close()
    {
        // Dropping the remembered pick makes the next tip compare against the player's stored
        // equipment, then moves on as the other buttons do.
        m_preItem = null;
        Next();
    }
    public void Next()
    {
        if (m_stack.Count > 0)
        {
            Show();
        }
        else
        {
            m_go.SetActive(false);
            m_preItem = null;
        }
    }
    public void Change()
    {
        ProtoNetWorkMessage.c2gs_equip_item message = new ProtoNetWorkMessage.c2gs_equip_item();
        // Sends the bag position and the slot for the item's Equipment value. The local equipment
        // data is not changed here; Show relies on m_preItem for the next tip in the same slot.
        message.index = m_showing.m_newItem.PackagePos;
        message.part = (int)SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMent(m_showing.m_newItem.Equipment);
        SingleInstance.SingleInstance<MapServer>.instance.Send(message, ProtoNetWorkMessage.GameCode.cmd_c2gs_equip_item);

        m_preItem = m_showing.m_newItem;

        Next();
    }
    public void ChangeDrug()
    {
        //指定药品
        ProtoNetWorkMessage.c2gs_quick_item_change message1 = new ProtoNetWorkMessage.c2gs_quick_item_change();
        // Autodrink is sent as the quick-slot index. A value of 1 also updates DrinkHpId locally,
        // and 3 updates DrinkMpId.
        message1.index = m_showing.m_newItem.Autodrink;
        message1.value = m_showing.m_newItem.ItemID;
        SingleInstance.SingleInstance<MapServer>.instance.Send(message1, ProtoNetWorkMessage.GameCode.cmd_c2gs_quick_item_change);
        if (m_showing.m_newItem.Autodrink == 1)
        {
            SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.DrinkHpId = m_showing.m_newItem.ItemID;
        }
        else if(m_showing.m_newItem.Autodrink == 3)
        {
            SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.DrinkMpId = m_showing.m_newItem.ItemID;
        }

        // If the replaced drug is on quick key one or two, server slot 5 or 6 is switched to the
        // new drug, a UI event is raised and the local setting is updated. Here m_old is the Item
        // built in Show from the stored drug id, or m_preItem.
        if (SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyOne == m_showing.m_old.ItemID)
        {
            ProtoNetWorkMessage.c2gs_quick_item_change message2 = new ProtoNetWorkMessage.c2gs_quick_item_change();
            message2.index = 5;
            message2.value = m_showing.m_newItem.ItemID;
            SingleInstance.SingleInstance<MapServer>.instance.Send(message2, ProtoNetWorkMessage.GameCode.cmd_c2gs_quick_item_change);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<QuickIndex_Type,Item>(UIEventEnum.BLL_UI_SetQuickItem, QuickIndex_Type.QuickIndex1,m_showing.m_newItem);
            SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyOne = m_showing.m_newItem.ItemID;
        }
        if (SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyTwo == m_showing.m_old.ItemID)
        {
            ProtoNetWorkMessage.c2gs_quick_item_change message3 = new ProtoNetWorkMessage.c2gs_quick_item_change();
            message3.index = 6;
            message3.value = m_showing.m_newItem.ItemID;
            SingleInstance.SingleInstance<MapServer>.instance.Send(message3, ProtoNetWorkMessage.GameCode.cmd_c2gs_quick_item_change);

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<QuickIndex_Type, Item>(UIEventEnum.BLL_UI_SetQuickItem, QuickIndex_Type.QuickIndex2, m_showing.m_newItem);
            SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.QuickKeyTwo = m_showing.m_newItem.ItemID;
        }
        m_preItem = m_showing.m_newItem;
        Next();
    }
    public void SetSkill()
    {
        // Closes all UI first, then opens the skill panel at the row listed for the item name. The
        // active table is checked before the passive one. A name in neither table only closes
        // everything. The static row index is set before OpenUI.
        SingleInstance.SingleInstance<UIManager>.instance.CloseAllUI();
        if (SingleInstance.SingleInstance<TipsManager>.instance.m_skillIndexDicA.ContainsKey(m_showing.m_newItem.Name))
        {
            UISkill.m_rowIndex = SingleInstance.SingleInstance<TipsManager>.instance.m_skillIndexDicA[m_showing.m_newItem.Name];
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISkill>(PanelShowStyle.CenterScaleBigNomal).SetType(SkillType.Actively);
        }
        else if (SingleInstance.SingleInstance<TipsManager>.instance.m_skillIndexDicP.ContainsKey(m_showing.m_newItem.Name))
        {
            UISkill.m_rowIndex = SingleInstance.SingleInstance<TipsManager>.instance.m_skillIndexDicP[m_showing.m_newItem.Name];
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISkill>(PanelShowStyle.CenterScaleBigNomal).SetType(SkillType.Passivity);
        }
        m_preItem = m_showing.m_newItem;
        Next();
    }
    void Show()
    {
        this.m_equBtn.SetActive(false);
        this.m_drugBtn.SetActive(false);
        this.m_bookBtn.SetActive(false);
        this.m_text.gameObject.SetActive(false);
        this.m_DesText.gameObject.SetActive(false);
        // Pop throws on an empty stack. SetData calls Show right after a push, and Next calls it
        // only when Count is above 0.
        m_showing = m_stack.Pop();
        this.m_sp.spriteName = m_showing.m_newItem.info.m_bagicon;
        // Equip and honor items compare Fighting against the item worn in the slot for their
        // Equipment value.
        if ((m_showing.m_newItem.GetItemType == ITEM_TYPE.EQUIP_ITEM || m_showing.m_newItem.GetItemType == ITEM_TYPE.HONOR_ITEM))
        {
            m_equBtn.SetActive(true);
            this.m_text.gameObject.SetActive(true);
            EquipMents a = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips;
            m_showing.m_old = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMentItem( a.GetEquipMent(m_showing.m_newItem.Equipment));
            // When the last pick has the same Equipment value, it replaces the worn item as the
            // comparison. The exception is Equipment 8 or 9 with that slot empty: m_old stays null
            // and the new item's full Fighting is shown.
            if(m_preItem != null)
            {
                if(m_preItem.Equipment == m_showing.m_newItem.Equipment)
                {
                    if((m_preItem.Equipment == 8 || m_preItem.Equipment == 9) && m_showing.m_old == null)
                    {

                    }
                    else
                    {
                        m_showing.m_old = m_preItem;
                    }
                    
                }
            }

            // Orange marks a gain, and only an equal value switches the text to white.
            m_text.color = new Color(0.8784314f, 0.3529412f, 0.03529412f);
            if (null == m_showing.m_old)
            {
                this.m_text.text = m_showing.m_newItem.Fighting.ToString();
            }
            else
            {
                // Example: new 520 against old 480 shows "40", and 480 against 480 shows a white
                // "0".
                int tmp = m_showing.m_newItem.Fighting - m_showing.m_old.Fighting;
                if (tmp > 0)
                {
                    m_text.text = tmp.ToString();
                }
                else if (tmp < 0)
                {
                   
                    // A worse item is skipped by showing the next tip at once.
                    Next();
                }
                else
                {
                    m_text.text = "0";
                    m_text.color = Color.white;
                }
            }
        }
        else if (m_showing.m_newItem.Autodrink == 1 || m_showing.m_newItem.Autodrink == 3)
        {
            m_drugBtn.SetActive(true);
            this.m_DesText.gameObject.SetActive(true);
            if (m_showing.m_newItem.Autodrink == 1)
            {//加血药品数据
                // The current drug is rebuilt as an Item from the stored HP or MP drug id.
                int id = SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.DrinkHpId;
                m_showing.m_old = new Item(id);
            }
            else
            {//加蓝药品数据
                int id = SingleInstance.SingleInstance<GameGlobalData>.instance.settingData.DrinkMpId;
                m_showing.m_old = new Item(id);
            }

            if(m_preItem != null)
            {
                // The same-slot rule as for equipment, without the exception for 8 and 9.
                if(m_preItem.Equipment == m_showing.m_newItem.Equipment)
                {
                    m_showing.m_old = m_preItem;
                }
            }

            if (null == m_showing.m_old)
            {
                m_DesText.text = m_showing.m_newItem.Description;
            }
            else
            {
                // Drugs compare by EquipLevel. A new drug at level 3 against level 2 shows its
                // description, while 2 against 2 is skipped through Next.
                int tmp = m_showing.m_newItem.EquipLevel - m_showing.m_old.EquipLevel;
                if (tmp <= 0)
                {
                    Next();
                }
                else
                {
                    m_DesText.text = m_showing.m_newItem.Description;
                }
            }
        }
        else if(m_showing.m_newItem.detailtype == 1)
        {
            m_DesText.gameObject.SetActive(true);
            m_bookBtn.SetActive(true);
            m_DesText.text = m_showing.m_newItem.Description;
        }

        // After a nested Next, m_showing is the node that call popped, so these lines write its
        // name again. If the tip was hidden instead, they write the skipped item's values.
        this.m_name.text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(m_showing.m_newItem.Name, m_showing.m_newItem.Quality);
        m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_showing.m_newItem.Quality);


    }
}
