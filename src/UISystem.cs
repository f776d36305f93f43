/*
 * Panel wrapper that loads the UISystem resource and, once it is loaded, raises Show and then the
 * requested tab. ShowType stores a tab if called before the load, and applies it at once if called
 * afterwards.
 */
using UnityEngine;

public class UISystem : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private bool m_init;
    private const string Name = "UISystem";
    private SettingBtnType m_showType;

    void Start()
    {
        name = Name;
        InitResource(Name, Init);
    }

    private void Init(bool b)
    {
        if (b)
        {
            // Set before the broadcasts, so a ShowType call made from one of their handlers
            // applies immediately.
            m_init = true;
            SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent(SettingBroadcast.Show);
            // Sent after Show, whose Init step selects the base tab, so this stored type wins.
            SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent<SettingBtnType>(SettingBroadcast.TopBtn_Ref,m_showType);
        }
    }

    public void ShowType(SettingBtnType type)
    {
        m_showType = type;
        if (m_init)
        {
            SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent<SettingBtnType>(SettingBroadcast.TopBtn_Ref, type);
        }
    }

    public override void Show()
    {
        base.Show();
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent(SettingBroadcast.Show);
    }

    public override void Hide()
    {
        base.Hide();
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.OnEvent(SettingBroadcast.Hide);
    }

    public override bool IsShield()
    {
        return true;
    }
}
