/*
 * Switches the social panel between its chat and friend tabs and plays its slide tween. Awake
 * subscribes to the show and hide events, and OnDestroy removes the same handlers. A show event
 * selects a tab, disabling that tab's button and enabling the other, then plays the tween forward.
 * ExitOnClick plays it backwards with m_exitState set, and TweenFinish closes the UISocialSystem
 * panel only when that flag is on.
 */
using UnityEngine;

public class SocialSystem : MonoBehaviour
{
    [SerializeField]
    private UIButton m_chatButton = null;
    [SerializeField]
    private UIButton m_friendButton = null;
    [SerializeField]
    private UIControl m_chat = null;
    [SerializeField]
    private UIControl m_friend = null;
    [SerializeField]
    private TweenPosition m_tween = null;
    /// <summary>
    /// Tells a finished reverse play (closing) apart from a forward one; Show clears it, so
    /// reopening during an exit cancels the close.
    /// </summary>
    private bool m_exitState = false;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Social_Chat_Show, ChatShow);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Social_Friend_Show, FriendShow);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Social_Hide, Hide);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Social_Chat_Show, ChatShow);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Social_Friend_Show, FriendShow);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Social_Hide, Hide);
    }

    private void Show()
    {
        m_exitState = false;
        m_tween.Play();
        m_tween.enabled = true;
    }

    private void ChatShow()
    {
        ChatOnClick();
        Show();
    }

    private void FriendShow()
    {
        FriendOnClick();
        Show();
    }

    private void Hide()
    {
    }

    /// <summary>
    /// Both tab handlers are public and also called from the show events, so they set the button
    /// states and both controls each time.
    /// </summary>
    public void ChatOnClick()
    {
        m_chatButton.isEnabled = false;
        m_friendButton.isEnabled = true;
        m_chat.Show();
        m_friend.Hide();
    }

    public void FriendOnClick()
    {
        m_chatButton.isEnabled = true;
        m_friendButton.isEnabled = false;
        m_chat.Hide();
        m_friend.Show();
    }

    public void ExitOnClick()
    {
        m_exitState = true;
        m_tween.PlayReverse();
        m_tween.enabled = true;
    }

    /// <summary>
    /// The flag is cleared before closing, so a second call does nothing.
    /// </summary>
    public void TweenFinish()
    {
        if (m_exitState)
        {
            m_exitState = false;
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISocialSystem>(PanelShowStyle.Nomal);
        }
    }

    /// <summary>
    /// Editor-only helper that sets sortingOrder to 1 on every child UIPanel, inactive ones
    /// included.
    /// </summary>
    [ContextMenu("Exe")]
    public void Exe()
    {
        UIPanel[] uipanels = GetComponentsInChildren<UIPanel>(true);
        foreach (UIPanel item in uipanels)
        {
            item.sortingOrder = 1;
        }
    }
}
