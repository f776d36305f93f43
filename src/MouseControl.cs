/*
 * Turns left mouse button input into down, drag and up callbacks that receive the cursor position
 * and run in FixedUpdate. Update records presses and releases as flags, and FixedUpdate consumes
 * them, so a click that falls between fixed steps is not lost.
 */
using UnityEngine;
using SingleInstance;

public class MouseControl : Control
{
    public System.Action<Vector3> m_mouseLeftDown = null;
    public System.Action<Vector3> m_mouseLeftUp = null;
    public System.Action<Vector3> m_mouseLeftDrag = null;

    public System.Action<Vector3> m_mouseRightDown = null;
    public System.Action<Vector3> m_mouseRightUp = null;
    public System.Action<Vector3> m_mouseRightDrag = null;

    private bool m_leftMouseButtonDown = false;
    private bool m_rightMouseButtonDown = false;

    private bool m_leftPressedThisStep = false;
    private bool m_leftReleasedThisStep = false;

    const int LEFT_BUTTON = 0;
    const int RIGHT_BUTTON = 1;

    void Update()
    {
        if (Input.GetMouseButtonDown(LEFT_BUTTON))
        {
            m_leftPressedThisStep = true;
        }
        if (Input.GetMouseButtonUp(LEFT_BUTTON))
        {
            m_leftReleasedThisStep = true;
        }
    }

    void FixedUpdate()
    {
        Vector3 vector3Pos = Input.mousePosition;
        // The release flag is read and cleared on every step, so a release seen while no press is
        // tracked is discarded.
        bool leftReleased = m_leftReleasedThisStep;
        m_leftReleasedThisStep = false;

        if (m_leftPressedThisStep)
        {
            m_leftPressedThisStep = false;
            if (m_mouseLeftDown != null)
            {
                m_mouseLeftDown(vector3Pos);
            }
            m_leftMouseButtonDown = true;
        }

        // This check comes after the press is handled, so a press and release caught in the same
        // step give Down then Up, with no Drag. While the button is held, Drag runs on every step
        // even if the cursor has not moved.
        if (m_leftMouseButtonDown)
        {
            if (leftReleased)
            {
                if (m_mouseLeftUp != null)
                {
                    m_mouseLeftUp(vector3Pos);
                }
                m_leftMouseButtonDown = false;
            }
            else
            {
                if (m_mouseLeftDrag != null)
                {
                    m_mouseLeftDrag(vector3Pos);
                }
            }
        }
    }
}
