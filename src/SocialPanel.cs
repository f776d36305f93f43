/*
 * Hosts the social tabs. It resets them on creation, selects the first tab whenever the SocialShow
 * event fires, and on exit closes the UISocial window and tells the bottom buttons to update.
 */
using UnityEngine;

public class SocialPanel : MonoBehaviour {
    [SerializeField] private SocialItem[] m_items;

    void Awake(){
        // Every tab starts in the normal look with its content panel hidden.
        for (int i = 0; i < m_items.Length; i++)
            m_items [i].Normal ();
        // Awake subscribes and OnDestroy unsubscribes the same two handlers.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SocialShow, Show);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SocialHide, Hide);
    }
    void OnDestroy() {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SocialShow, Show);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SocialHide, Hide);
    }
	void Show(){
        // Showing the panel always reselects the first tab, so the previous tab choice is not kept
        // between openings.
        if (m_items.Length > 0)  m_items [0].Selected ();
	}
	void Hide(){
	}
	public void ExitOnClick ()
	{
        SingleInstance.SingleInstance<UIManager>.instance.Close<UISocial>(PanelShowStyle.CenterScaleBigNomal);
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
        // BottomBtns is raised with false and no callback, after bIsBottomFlag has been cleared.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, null);
    }
}
