// Stands in for NGUI 3's UICamera: the UI camera's event state. Nothing raycasts here; the host
// sends the event messages (OnClick, ...) itself and may set currentTouch and lastHit first.
// Setting selectedObject sends OnSelect(false) to the object left and OnSelect(true) to the new one.
// hoveredObject is the object under the touch (where a dragged item is dropped), as the host sets it.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        /// <summary>
        /// The object the touch drags (a UIDragDropItem or its clone).
        /// </summary>
        public GameObject dragged;
    }

    private static List<UICamera> s_list = new List<UICamera>();
    private static GameObject s_selected;

    /// <summary>
    /// The touch (or mouse) being handled; null outside an event.
    /// </summary>
    public static MouseOrTouch currentTouch;
    /// <summary>
    /// Where the last event hit.
    /// </summary>
    public static RaycastHit lastHit;
    /// <summary>
    /// The object under the touch.
    /// </summary>
    public static GameObject hoveredObject;

    public static GameObject selectedObject
    {
        get { return s_selected; }
        set
        {
            if (s_selected == value)
            {
                return;
            }
            GameObject old = s_selected;
            s_selected = value;
            if (old != null)
            {
                old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            }
            if (value != null && s_selected == value)
            {
                value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// The camera of the first UICamera (in the order they woke).
    /// </summary>
    public static Camera mainCamera
    {
        get
        {
            for (int i = 0; i < s_list.Count; i++)
            {
                if (s_list[i] != null)
                {
                    return s_list[i].GetComponent<Camera>();
                }
            }
            return null;
        }
    }

    private void Awake()
    {
        s_list.Add(this);
    }

    private void OnDestroy()
    {
        s_list.Remove(this);
    }
}
