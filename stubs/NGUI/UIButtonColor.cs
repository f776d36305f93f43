// Stands in for NGUI 3's UIButtonColor: the button state (normal, hover, pressed, disabled) of a
// tween target; the colour change itself is not drawn.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public GameObject tweenTarget;

    [System.NonSerialized]
    protected State m_state = State.Normal;

    protected virtual void Awake()
    {
        if (tweenTarget == null)
        {
            tweenTarget = gameObject;
        }
    }

    public virtual void SetState(State state, bool instant)
    {
        m_state = state;
    }
}
