/*
 * Hosts the social panel, loads its resource on Start and drives SocialSystem through
 * UIEventManager events. Until loading completes, an item to insert and a friend to chat with are
 * each held in a single slot, with the last call winning. InstantiateComplete raises them after
 * reopening the chosen tab. Once loading is done, both requests are raised at once. WillShow
 * records the tab and raises its show event, and Hide forwards Social_Hide so SocialSystem can
 * react.
 */
using UnityEngine;

public class UISocialSystem : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UISocialSystem";
    private SocialSystem_Type m_socialType = SocialSystem_Type.Chat;
    /// <summary>
    /// Set only when loading succeeds; until then SetInsertItem and SetPrivate buffer their
    /// arguments.
    /// </summary>
    private bool m_instantiateComplete = false;
    private Item m_item = null;
    private FriendData m_chat = null;

    private void Start()
    {
        name = Name;
        InitResource(name, InstantiateComplete);
        // Adds a -1000 z offset to the current position once, then attaches the panel to the UI
        // root's left anchor.
        transform.localPosition += new Vector3(0, 0, -1000);
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.Left);
    }

    /// <summary>
    /// A false state leaves the panel unmarked, so later requests keep being buffered.
    /// </summary>
    private void InstantiateComplete(bool state)
    {
        if (state)
        {
            transform.GetChild(0).localScale = Vector3.one;
            // The tab is shown before the buffered item and chat events are raised, so their
            // listeners see it already selected.
            OpenSocialSystem();
            if (m_item != null)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.Social_Chat_Insert, m_item);
                // Each slot is cleared after raising so it is not replayed.
                m_item = null;
            }
            if (m_chat != null)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<FriendData>(UIEventEnum.FriendChat, m_chat);
                m_chat = null;
            }
            m_instantiateComplete = true;
        }
    }

    private void OpenSocialSystem()
    {
        switch (m_socialType)
        {
            case SocialSystem_Type.Chat:
                 SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Chat_Show);
                break;
            case SocialSystem_Type.Friend:
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Friend_Show);
                break;
        }
    }

    /// <summary>
    /// Also raises the show event at once; the recorded tab is raised again on load. Returns this
    /// so calls can be chained.
    /// </summary>
    public UISocialSystem WillShow(SocialSystem_Type type)
    {
        m_socialType = type;
        OpenSocialSystem();
        return this;
    }

    public void SetInsertItem(Item item)
    {
        if (m_instantiateComplete)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.Social_Chat_Insert, item);
        }
        else
        {
            m_item = item;
        }
    }

    public void SetPrivate(FriendData chat)
    {
        if (m_instantiateComplete)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<FriendData>(UIEventEnum.FriendChat, chat);
        }
        else
        {
            m_chat = chat;
        }
    }

    /// <summary>
    /// Activates the object before the base Show runs.
    /// </summary>
    public override void Show()
    {
        gameObject.SetActive(true);
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Hide);
    }
}
