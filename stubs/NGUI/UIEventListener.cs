// Stands in for NGUI 3's UIEventListener: turns the event messages an object gets (OnClick,
// OnPress, OnDrag, ...) into delegate calls.
using UnityEngine;

/// <summary>
/// Only click, press and drag messages reach delegates in this stub; NGUI's listener also forwards
/// hover, select, drop, key, scroll and submit messages to delegates of its own.
/// </summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    [System.NonSerialized]
    public VoidDelegate onClick;
    [System.NonSerialized]
    public BoolDelegate onPress;
    [System.NonSerialized]
    public VoidDelegate onDragStart;
    [System.NonSerialized]
    public VectorDelegate onDrag;
    [System.NonSerialized]
    public VoidDelegate onDragOut;
    [System.NonSerialized]
    public VoidDelegate onDragEnd;

    /// <summary>
    /// The listener of the object, added when it has none.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    private void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    private void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    private void OnDragStart()
    {
        if (onDragStart != null)
        {
            onDragStart(gameObject);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, delta);
        }
    }

    private void OnDragOut(GameObject go)
    {
        if (onDragOut != null)
        {
            onDragOut(gameObject);
        }
    }

    private void OnDragEnd()
    {
        if (onDragEnd != null)
        {
            onDragEnd(gameObject);
        }
    }
}
