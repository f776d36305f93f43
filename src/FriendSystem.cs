/*
 * Switches the social window among four tabs: recent contacts, my friends, nearby players and
 * enemies, each a button paired with a control. The chosen tab is kept in
 * FriendManager.mainOption, so reopening the window restores it, and a disabled button marks the
 * active tab. SeclectOption closes the tab stored there before it stores and opens the new one,
 * then raises a FriendOption UI event. ValidateReminder turns on the recent-contacts marker for
 * new validation requests or unread private chats.
 */
using UnityEngine;
using ProtoNetWorkMessage;

//*************************************************
//好友系统
//*************************************************
public class FriendSystem : UIControl
{
    [SerializeField]
    private UIButton    m_recentButton;     //最近联系人按钮
    [SerializeField]
    private UIButton    m_myFriendButton;   //我的好友按钮
    [SerializeField]
    private UIButton    m_nearbyButton;     //附近好友按钮
    [SerializeField]
    private UIButton    m_enemyButton;      //仇敌列表按钮

    [SerializeField]
    private UIControl   m_recentControl;    //最近联系人控件
    [SerializeField]
    private UIControl   m_myFriendControl;  //我的好友控件
    [SerializeField]
    private UIControl   m_nearbyControl;    //附近好友控件
    [SerializeField]
    private UIControl   m_enemyControl;     //仇敌列表控件
    [SerializeField]
    private GameObject  m_reminder;         //最近联系人提示
    
    //初始化
    private void Awake()
    {
        // Every button/control pair starts reset, so no control is visible until Show picks one.
        m_recentButton.isEnabled = true;
        m_recentControl.Hide();
        m_myFriendButton.isEnabled = true;
        m_myFriendControl.Hide();
        m_nearbyButton.isEnabled = true;
        m_nearbyControl.Hide();
        m_enemyButton.isEnabled = true;
        m_enemyControl.Hide();
    }

    //显示
    public override void Show()
    {
        base.Show();
        // Reopens whichever tab was last stored in the manager, rather than a fixed default.
        SeclectOption(SingleInstance.SingleInstance<FriendManager>.instance.mainOption);
    }

    //最近联系人
    public void RecentContactsOnClick()
    {
        // The recent-contacts tab is stored as the Validate option.
        SeclectOption(Friend_Option_Type.Validate);
    }

    //好友列表
    public void FriendListOnClick()
    {
        SeclectOption(Friend_Option_Type.Friend);
    }

    //附近玩家
    public void NearbyPlayerOnClick()
    {
        SeclectOption(Friend_Option_Type.Nearby);
    }

    //仇敌列表
    public void EnemyListOnClick()
    {
        SeclectOption(Friend_Option_Type.Enemy);
    }

    //选择选项
    private void SeclectOption(Friend_Option_Type option)
    {
        // Reads the stored option before it is overwritten below, so the previous tab's button is
        // re-enabled and its control hidden first. Picking the tab that is already open hides it
        // and then shows it again.
        switch (SingleInstance.SingleInstance<FriendManager>.instance.mainOption)
        {
            case Friend_Option_Type.Validate:
                m_recentButton.isEnabled = true;
                m_recentControl.Hide();
                break;
            case Friend_Option_Type.Friend:
                m_myFriendButton.isEnabled = true;
                m_myFriendControl.Hide();
                break;
            case Friend_Option_Type.Nearby:
                m_nearbyButton.isEnabled = true;
                m_nearbyControl.Hide();
                break;
            case Friend_Option_Type.Enemy:
                m_enemyButton.isEnabled = true;
                m_enemyControl.Hide();
                break;
        }

        // The option is stored even when it matches none of the cases below; in that case no tab
        // is open after the old one closes.
        SingleInstance.SingleInstance<FriendManager>.instance.mainOption = option;

        switch (option)
        {
            case Friend_Option_Type.Validate:
                m_recentButton.isEnabled = false;
                m_recentControl.Show();
                break;
            case Friend_Option_Type.Friend:
                m_myFriendButton.isEnabled = false;
                m_myFriendControl.Show();
                break;
            case Friend_Option_Type.Nearby:
                m_nearbyButton.isEnabled = false;
                m_nearbyControl.Show();
                break;
            case Friend_Option_Type.Enemy:
                m_enemyButton.isEnabled = false;
                m_enemyControl.Show();
                break;
        }
        // Raised after the switch, so listeners find the new option already stored in the manager.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FriendOption, option);
    }
    //提示
    private void ValidateReminder()
    {
        // A pending validation request alone turns the marker on, and the chat scan is skipped.
        bool isShow = SingleInstance.SingleInstance<FriendManager>.instance.isExistNewValidate;
        if (!isShow)
        {
            // Recent contacts are keyed by name, the same key SMSManager uses for private chat
            // buffers, so each name is looked up directly. The loop stops at the first channel
            // marked new.
            foreach (var item in SingleInstance.SingleInstance<FriendManager>.instance.recent)
            {
                if (SingleInstance.SingleInstance<SMSManager>.instance.privateData.ContainsKey(item.Key))
                {
                    ChannelData channel = SingleInstance.SingleInstance<SMSManager>.instance.privateData[item.Key];
                    isShow = channel.isNew;
                }
                if (isShow)
                {
                    break;
                }
            }
        }
        m_reminder.SetActive(isShow);
    }
}
