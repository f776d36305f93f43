/*
 * Shows a button state by changing which child objects are visible. Each public method picks a
 * state, and Button hides every assigned state object, then shows only those of that state.
 */
using UnityEngine;

public class UIButtonExtend : MonoBehaviour
{
    private enum State//按钮状态
    {
        Normal,
        Hover,
        Pressed,
        Disabled
    }

    /// <summary>
    /// Normal uses two objects, each shown or hidden alone if assigned. Disabled also uses two, but
    /// they are toggled only when both are assigned.
    /// </summary>
    [SerializeField, Tooltip("Normal")]
    private UnityEngine.GameObject m_normal;

    [SerializeField, Tooltip("Normal")]
    private UnityEngine.GameObject m_normal1;

    [SerializeField, Tooltip("Hover")]
    private UnityEngine.GameObject m_hover;

    [SerializeField, Tooltip("Pressed")]
    private UnityEngine.GameObject m_pressed;

    [SerializeField, Tooltip("Disabled")]
    private UnityEngine.GameObject m_disabled;

    [SerializeField, Tooltip("Disabled")]
    private UnityEngine.GameObject m_disabled1;

    public void Normal()
    {
        Button(State.Normal);
    }
    public void Hover()
    {
        Button(State.Hover);
    }
    public void Pressed()
    {
        Button(State.Pressed);
    }
    public void Disabled()
    {
        Button(State.Disabled);
    }

    private void Button(State state)
    {
        // Unassigned fields are skipped, so a state may have no objects, and then nothing is
        // visible.
        if (m_normal != null)
            m_normal.SetActive(false);

        if (m_normal1 != null)
            m_normal1.SetActive(false);

        if (m_hover != null)
            m_hover.SetActive(false);

        if (m_pressed != null)
            m_pressed.SetActive(false);

        // If only one of the disabled pair is assigned, it is never touched and keeps whatever
        // visibility it had.
        if (m_disabled != null && m_disabled1 != null)
        {
            m_disabled.SetActive(false);
            m_disabled1.SetActive(false);
        }

        if (state == State.Normal)
        {
            if (m_normal != null)
                m_normal.SetActive(true);
            if (m_normal1 != null)
                m_normal1.SetActive(true);
        }
        else if (state == State.Hover)
        {
            if (m_hover != null)
                m_hover.SetActive(true);
        }
        else if (state == State.Pressed)
        {
            if (m_pressed != null)
                m_pressed.SetActive(true);
        }
        else if (state == State.Disabled)
        {
            if (m_disabled != null && m_disabled1 != null)
            {
                m_disabled.SetActive(true);
                m_disabled1.SetActive(true);
            }
        }
    }


}
