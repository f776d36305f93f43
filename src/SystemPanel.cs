/*
 * Settings window controller that routes UISystemSettingBroadcastEvent messages. Show loads the
 * saved pick and sell strings and then raises Init, and Init selects the base tab. Each tab button
 * raises TopBtn_Ref, which TopBtn.ChangeBtnStatus turns into the visible panel. Closing writes the
 * current flags back and saves to disk.
 */
using UnityEngine;

public class SystemPanel : MonoBehaviour {
    [SerializeField]
    private BaseSettingPanel m_basePanel;
    [SerializeField]
    private AutoDrinkPanel m_autoPanel;
    [SerializeField]
    private PushSettingPanel m_pushPanel;
    [SerializeField]
    private GameObject m_bottomPanel;
    [SerializeField]
    private TopBtn m_topPanel;
    [SerializeField]
    private UIButton m_baseBtn;
    [SerializeField]
    private UIButton m_autoBtn;
    [SerializeField]
    private UIButton m_pushBtn;

    void Awake()
    {
        // Each handler registered here must match a RemoveEvent call in OnDestroy. The TopBtn_Ref
        // handler is bound to m_topPanel, so that serialized reference must be set before Awake
        // runs.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent(SettingBroadcast.Show,Show);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent(SettingBroadcast.Hide, Hide);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent(SettingBroadcast.Init, BaseBtnClick);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent<SettingBtnType>(SettingBroadcast.TopBtn_Ref, m_topPanel.ChangeBtnStatus);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent(SettingBroadcast.Show, Show);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent(SettingBroadcast.Hide, Hide);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent(SettingBroadcast.Init, BaseBtnClick);
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent<SettingBtnType>(SettingBroadcast.TopBtn_Ref, m_topPanel.ChangeBtnStatus);
    }

    private void Show()
    {
        // Loading into the dictionaries first matters. SetSells and SetPicks later rebuild the
        // whole saved string from them, so without this load the other roles' entries would be
        // dropped on close.
        SingleInstance.SingleInstance<SystemSettingManager>.instance.GetPicks();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.GetSells();
        // Init runs BaseBtnClick, so the base tab shows first. UISystem.Init raises TopBtn_Ref
        // right after Show to switch to its requested tab.
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent(SettingBroadcast.Init);
    }

    private void Hide()
    {
    }

    public void BaseBtnClick()
    {
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent<SettingBtnType>(SettingBroadcast.TopBtn_Ref,SettingBtnType.BaseSetting);
    }

    public void AutoBtnClick()
    {
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent<SettingBtnType>(SettingBroadcast.TopBtn_Ref, SettingBtnType.AutoDrink);
    }

    public void PushBtnClick()
    {
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent<SettingBtnType>(SettingBroadcast.TopBtn_Ref, SettingBtnType.PushSetting);
    }

    public void HangUpBtnClick()
    {
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent<SettingBtnType>(SettingBroadcast.TopBtn_Ref, SettingBtnType.HangUp);
    }

    public void CloseBtnCallBack()
    {
        // The order matters here. Each Set*State builds its string from the LocallySaveFile flags,
        // and only then does the matching Set* store that string under the current role and
        // rebuild the saved text. Save runs only after both strings are rebuilt.
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetSellState();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetSells();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetPickState();
        SingleInstance.SingleInstance<SystemSettingManager>.instance.SetPicks();
        SingleInstance.SingleInstance<LocallySaveFile>.instance.Save();
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent(SettingBroadcast.SellDecom);
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISystem>(PanelShowStyle.Nomal);
    }
}
