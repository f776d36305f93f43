using ProtoNetWorkMessage;
using SingleInstance;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds two pooled friend lists, each reset to the top and refilled from a FriendData list, plus
/// the reminder dots for pending validation and unread private chats.
/// </summary>
public class FriendMinList : UIControl
{
    [SerializeField]
    private UIPanel m_panel;

    [SerializeField]
    private UIGrid m_grid;

    [SerializeField]
    public List<FriendItem> m_items;

    [SerializeField]
    private UIPanel m_panel2;

    [SerializeField]
    private UIGrid m_grid2;

    [SerializeField]
    private List<FriendItem> m_items2;

    [SerializeField]
    private GameObject m_show1;

    [SerializeField]
    private GameObject m_show2;

    [SerializeField]
    private GameObject m_reminder;

    [SerializeField]
    private GameObject m_reminder0;

    /// <summary>
    /// Static, so every FriendMinList shares one selected row, and the selection outlives a rebuild
    /// of the list that owns it.
    /// </summary>
    private static FriendItem m_select;

    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.FriendReminder, new Action(ValidateReminder));
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Social_Chat_Private_Reminder, new Action<string>(PrivateReminder));
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Social_Private_Reminder, new Action(Reminder));
        Reminder();
    }

    private void OnDestroy()
    {
        // Removal works with new delegate objects because .NET compares delegates by target and
        // method, not by reference.
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.FriendReminder, new Action(ValidateReminder));
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Social_Chat_Private_Reminder, new Action<string>(PrivateReminder));
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Social_Private_Reminder, new Action(Reminder));
    }

    private void ValidateReminder()
    {
        // A row whose data has an empty name is the validation entry, and only row 0 is checked
        // for it here.
        if (m_items.Count > 0 && m_items[0].data != null && string.IsNullOrEmpty(m_items[0].data.name))
        {
            m_items[0].Reminder(SingleInstance<FriendManager>.instance.isExistNewValidate);
        }
        Reminder();
    }

    private void PrivateReminder(string name)
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            // Stops at the first row with no data, so rows after it are not refreshed.
            if (m_items[i].data == null)
            {
                break;
            }
            if (string.IsNullOrEmpty(m_items[i].data.name))
            {
                m_items[i].Reminder(SingleInstance<FriendManager>.instance.isExistNewValidate);
            }
            else if (m_items[i].data.name == name && (m_select == null || m_select.data == null || name != m_select.data.name) && SingleInstance<SMSManager>.instance.privateData.ContainsKey(name))
            {
                ChannelData channelData = SingleInstance<SMSManager>.instance.privateData[name];
                m_items[i].Reminder(channelData.isNew);
            }
        }
        if (m_select != null)
        {
            if (m_select.data != null && string.IsNullOrEmpty(m_select.data.name))
            {
                m_select.Reminder(SingleInstance<FriendManager>.instance.isExistNewValidate);
            }
            else if (m_select.data != null && SingleInstance<SMSManager>.instance.privateData.ContainsKey(m_select.data.name))
            {
                ChannelData channelData2 = SingleInstance<SMSManager>.instance.privateData[m_select.data.name];
                // A message to the open chat counts as read at once. Social_Reminder lets other
                // views drop their dots too.
                channelData2.isNew = false;
                m_select.Reminder(channelData2.isNew);
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Reminder);
            }
        }
        Reminder();
    }

    private void Reminder()
    {
        // The header dots light when a validation is pending or any recent contact's channel is
        // new.
        bool flag = SingleInstance<FriendManager>.instance.isExistNewValidate;
        if (!flag)
        {
            foreach (KeyValuePair<string, FriendData> item in SingleInstance<FriendManager>.instance.recent)
            {
                if (SingleInstance<SMSManager>.instance.privateData.ContainsKey(item.Key))
                {
                    ChannelData channelData = SingleInstance<SMSManager>.instance.privateData[item.Key];
                    flag = channelData.isNew;
                }
                // Breaking on the first true keeps a later entry without news from overwriting the
                // flag.
                if (flag)
                {
                    break;
                }
            }
        }
        m_reminder0.SetActive(flag);
        m_reminder.SetActive(flag);
    }

    public void Init(List<FriendData> list)
    {
        // Scrolls back to the top before refilling; SpringPanel animates toward the zero target.
        m_panel.transform.localPosition = Vector3.zero;
        m_panel.clipOffset = Vector2.zero;
        SpringPanel component = m_panel.GetComponent<SpringPanel>();
        if (component != null)
        {
            component.target = Vector3.zero;
            component.enabled = true;
        }
        // Rows past list.Count are hidden by Reset, not removed, so the pool keeps its objects.
        Helpers.Constitute<FriendItem>(ref m_items, list.Count, true);
        for (int i = 0; i < m_items.Count; i++)
        {
            if (i < list.Count)
            {
                m_items[i].Init(Friend_Option_Type.Friend, list[i]);
                if (string.IsNullOrEmpty(list[i].name))
                {
                    m_items[i].Reminder(SingleInstance<FriendManager>.instance.isExistNewValidate);
                }
                else if (SingleInstance<SMSManager>.instance.privateData.ContainsKey(list[i].name))
                {
                    ChannelData channelData = SingleInstance<SMSManager>.instance.privateData[list[i].name];
                    m_items[i].Reminder(channelData.isNew);
                }
            }
            else
            {
                m_items[i].Reset();
            }
        }
        m_grid.repositionNow = true;
    }

    /// <summary>
    /// Searches only the first count rows, which must have data. If no id matches, it returns row 0
    /// when count &gt; 0, and null when count is 0 or there are no rows.
    /// </summary>
    public FriendItem Get(long id, int count)
    {
        FriendItem result = null;
        for (int i = 0; i < m_items.Count; i++)
        {
            if (i < count && m_items[i].data.friendId == id)
            {
                result = m_items[i];
                break;
            }
        }
        if (result == null && count > 0 && m_items.Count > 0)
        {
            result = m_items[0];
        }
        return result;
    }

    public void SelectItem(int index = 0)
    {
        if (index >= 0 && index < m_items.Count)
        {
            // Acts like a click on the row, then raises FriendOperation with that row as the
            // argument.
            m_items[index].ButtonOnClick();
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendOperation, m_items[index]);
        }
    }

    public void Select(int index = 0)
    {
        if (index >= 0 && index < m_items.Count)
        {
            // Only one row stays highlighted; the previous selection goes back to Normal first.
            if (m_select != null)
            {
                m_select.Normal();
            }
            m_select = m_items[index];
            m_select.Disabled();
            if (m_select.data != null && string.IsNullOrEmpty(m_select.data.name))
            {
                // Opening the validation entry clears the pending flag for every listener through
                // FriendReminder.
                SingleInstance<FriendManager>.instance.isExistNewValidate = false;
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendReminder);
            }
            else if (m_select.data != null && SingleInstance<SMSManager>.instance.privateData.ContainsKey(m_select.data.name))
            {
                ChannelData channelData = SingleInstance<SMSManager>.instance.privateData[m_select.data.name];
                channelData.isNew = false;
                m_select.Reminder(channelData.isNew);
                Reminder();
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Reminder);
            }
        }
    }

    public void Init2(List<FriendData> list)
    {
        m_panel2.transform.localPosition = Vector3.zero;
        m_panel2.clipOffset = Vector2.zero;
        SpringPanel component = m_panel2.GetComponent<SpringPanel>();
        if (component != null)
        {
            component.target = Vector3.zero;
            component.enabled = true;
        }
        // The second list sets no reminder dots.
        Helpers.Constitute<FriendItem>(ref m_items2, list.Count, true);
        for (int i = 0; i < m_items2.Count; i++)
        {
            if (i < list.Count)
            {
                m_items2[i].Init(Friend_Option_Type.Friend, list[i]);
            }
            else
            {
                m_items2[i].Reset();
            }
        }
        m_grid2.repositionNow = true;
    }

    public void BackToOnClick()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendOption, Friend_Option_Type.Validate);
    }

    public void Show1(bool b = true)
    {
        m_show1.SetActive(b);
    }

    public void Show2(bool b = true)
    {
        m_show2.SetActive(b);
    }
}
