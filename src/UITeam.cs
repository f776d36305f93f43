/*
 * Panel wrapper for the team window. Because the panel's resources load asynchronously, the
 * requested tab is kept in the static leftTab. Init raises Team_Show with that tab once loading
 * succeeds. Before loading, OpenPanel and SetCommand only record the tab; afterwards they raise
 * Team_Show immediately.
 */
using System;
using UnityEngine;
using SingleInstance;

public class UITeam : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = @"UITeam";
    private bool m_init;
    private Team m_teamPanel;
    public static int leftTab;

    void Start()
    {
        name = Name;
        InitResource(Name, Init);
    }

    /// <summary>
    /// On a failed load (b is false), m_init stays false and no tab is shown.
    /// </summary>
    private void Init(bool b)
    {
        if (b)
        {
            m_init = true;

            SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.Team_Show,leftTab);
        }
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public void OpenPanel(TabType type)
    {
        leftTab = (int)type;
        if (m_init)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.Team_Show, (int)type);
        }
    }

    public override void SetCommand(string command)
    {
        base.SetCommand(command);
        // A command that is not a number opens tab 0; once loaded, leftTab is set back to 0 after both cases.
        if (Int32.TryParse(command, out leftTab))
        {
            if (m_init)
                SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.Team_Show, leftTab);
        }
        else
        {
            leftTab = 0;
            if (m_init)
                SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.Team_Show, leftTab);
        }
        if (m_init)
            leftTab = 0;
    }

    public override bool IsShield()
    {
        return true;
    }
}
