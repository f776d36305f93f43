/*
 * Shows the VIP service button only while the guest state is 1, and opens the UIVIPService panel
 * when it is clicked.
 */
using UnityEngine;

public class VipGusetButton : MonoBehaviour
{

    [SerializeField]
    private GameObject m_vipServiceBtn;
    [SerializeField]
    private UITable m_grid;

    void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.VIPGuest_BtnState, VIPGuestBtnState);
        // Applies the current state at once, since only later changes arrive through the event.
        VIPGuestBtnState(SingleInstance.SingleInstance<VIPHelper>.instance.guestState);
    }
    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.VIPGuest_BtnState, VIPGuestBtnState);
    }
    /// <summary>
    /// 嵌入界面 打开VIPChat
    /// </summary>
    public void VIPChatBtnCallBack()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIVIPService>(PanelShowStyle.Nomal);
    }

    void VIPGuestBtnState(int state)
    {
        m_vipServiceBtn.SetActive(state == 1);
        m_grid.repositionNow = true;
    }
}
