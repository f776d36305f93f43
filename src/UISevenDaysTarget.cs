/*
 * Loads a panel asynchronously and forwards open and close commands to its SevenDaysTargetPanel. A
 * command that arrives before loading finishes is stored and replayed once InstantiateComplete
 * reports success.
 */
using UnityEngine;

/// <summary>
/// 7天目标
/// </summary>
public class UISevenDaysTarget : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "UISevenDaysTarget";
    bool m_init = false;
    string m_commond = string.Empty;
    SevenDaysTargetPanel m_panel;
    void Start()
    {
        this.name = Name;
        InitResource(Name, InstantiateComplete);
    }

    void InstantiateComplete(bool state)
    {
        // If loading fails, m_init stays false and stored commands never run.
        m_init = state;
        if (m_init)
        {
            gameObject.AddComponent<ChangeScale>();
            m_panel = gameObject.GetComponentInChildren<SevenDaysTargetPanel>();
            SetCommand(m_commond);
        }
    }

    public override bool IsShield()
    {
        return true;
    }
    public override void SetCommand(string command = null)
    {
        m_commond = command;
        if (m_init)
        {
            // A null or empty command means "open". Otherwise only the text before the first ':'
            // counts, so "close:x" closes the panel, and unknown words do nothing.
            string[] commands = string.IsNullOrEmpty(m_commond) == false ? m_commond.Split(':') : new string[2] { "open", string.Empty };
            switch (commands[0])
            {
                case "open":
                    if (m_panel != null)
                    {
                        m_panel.OnShow();
                    }
                    break;
                case "close":
                    if (m_panel != null)
                    {
                        m_panel.OnHide();
                    }
                    break;
            }
        }
    }
}
