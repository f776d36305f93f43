// Stands in for NGUI 3's UIToggle: a check box or, with a group, a radio button. A click flips it
// (a grouped one only turns on), switching the others of its group off and running onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    private static List<UIToggle> s_list = new List<UIToggle>();

    public int group = 0;
    public UIWidget activeSprite;
    public bool startsActive = false;
    public bool optionCanBeNone = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [System.NonSerialized]
    private bool m_isActive = true;
    [System.NonSerialized]
    private bool m_started = false;

    public bool value
    {
        get { return m_started ? m_isActive : startsActive; }
        set
        {
            if (!m_started)
            {
                startsActive = value;
            }
            else if (group == 0 || value || optionCanBeNone)
            {
                Set(value);
            }
        }
    }

    /// <summary>
    /// Before Start it only sets the starting state; after, a change switches the rest of the group
    /// off (when turning on) and runs onChange.
    /// </summary>
    public void Set(bool state)
    {
        if (!m_started)
        {
            m_isActive = state;
            startsActive = state;
            if (activeSprite != null)
            {
                activeSprite.alpha = state ? 1f : 0f;
            }
            return;
        }
        if (m_isActive == state)
        {
            return;
        }
        if (group != 0 && state)
        {
            foreach (UIToggle other in s_list.ToArray())
            {
                if (other != this && other.group == group)
                {
                    other.Set(false);
                }
            }
        }
        m_isActive = state;
        if (activeSprite != null)
        {
            activeSprite.alpha = state ? 1f : 0f;
        }
        EventDelegate.Execute(onChange);
    }

    private void OnEnable()
    {
        s_list.Add(this);
    }

    private void OnDisable()
    {
        s_list.Remove(this);
    }

    private void Start()
    {
        if (m_started)
        {
            return;
        }
        m_isActive = !startsActive;
        m_started = true;
        Set(startsActive);
    }

    private void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }
}
