/*
 * Loads the lottery panel resource and, once loading succeeds, passes commands on to the
 * LotteryPanel found inside it.
 */
using UnityEngine;

public class UILottery : UIPanelBase<UIPanelControl, UIDataInfoBase> 
{
    const string Name = "UILottery";
    bool       m_init = false;
    string     m_commond = string.Empty;
    LotteryPanel m_lottery = null;

    void Start()
    {
        name = Name;
        InitResource(Name, InstantiateComplete);
    }

    void InstantiateComplete(bool state)
    {
        // If loading fails, m_init stays false, so later SetCommand calls only store the command.
        m_init = state;
        if (m_init)
        {
            gameObject.AddComponent<ChangeScale>();
            m_lottery = gameObject.GetComponentInChildren<LotteryPanel>();
            SetCommand(m_commond);
        }
    }

	public override bool IsShield ()
	{
		return true;
	}

    /// <summary>
    /// The command is stored even before loading finishes, and InstantiateComplete replays it. Null
    /// or empty means open; only the text before the first ':' is checked, and close or unknown
    /// commands do nothing.
    /// </summary>
    public override void SetCommand(string command = null)
    {
        m_commond = command;
        if (m_init)
        {
            string [] commands = !string.IsNullOrEmpty(m_commond) ? m_commond.Split(':') : new string[] { "open", string.Empty };
            switch (commands[0])
            {
                case "open":
                    if (m_lottery != null)
                    {
                        m_lottery.OnShow();
                    }
                    break;
                case "close":
                    break;
            }
        }
    }
}
