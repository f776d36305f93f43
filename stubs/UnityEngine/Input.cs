// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode: keys, mouse buttons, the mouse position and
// touches as the host feeds them (EngineHost.SetKey, SetMouseButton, SetMousePosition, SetTouches). A key or
// button pressed between two frames reads as "down" during the next frame, a released one as "up".
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only None and Escape are defined here, unlike Unity's KeyCode, which has a member for each
    /// keyboard key, mouse button and joystick button.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    /// <summary>
    /// Stationary (2) is left out here, unlike Unity's TouchPhase, which has it between Moved and
    /// Ended.
    /// </summary>
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Ended = 3,
        Canceled = 4,
    }

    /// <summary>
    /// Only position and phase are kept here, unlike Unity's Touch, which also carries fingerId,
    /// deltaPosition, deltaTime, tapCount and more.
    /// </summary>
    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_keysHeld = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_keysPressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_keysReleased = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_keysUp = new HashSet<KeyCode>();
        private static readonly bool[] s_buttonsHeld = new bool[3];
        private static readonly bool[] s_buttonsPressed = new bool[3];
        private static readonly bool[] s_buttonsReleased = new bool[3];
        private static readonly bool[] s_buttonsDown = new bool[3];
        private static readonly bool[] s_buttonsUp = new bool[3];
        private static Vector3 s_mousePosition;
        private static Touch[] s_touches = new Touch[0];

        internal static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                s_keysHeld.Add(key);
                s_keysPressed.Add(key);
            }
            else
            {
                s_keysHeld.Remove(key);
                s_keysReleased.Add(key);
            }
        }

        internal static void SetMouseButton(int button, bool down)
        {
            s_buttonsHeld[button] = down;
            if (down)
            {
                s_buttonsPressed[button] = true;
            }
            else
            {
                s_buttonsReleased[button] = true;
            }
        }

        internal static void SetMousePosition(Vector3 position)
        {
            s_mousePosition = position;
        }

        internal static void SetTouches(Touch[] touches)
        {
            s_touches = touches ?? new Touch[0];
        }

        // At the start of a frame: what was pressed or released since the last frame becomes this frame's
        // down and up.
        internal static void BeginFrame()
        {
            s_keysDown = new HashSet<KeyCode>(s_keysPressed);
            s_keysUp = new HashSet<KeyCode>(s_keysReleased);
            s_keysPressed.Clear();
            s_keysReleased.Clear();
            for (int i = 0; i < 3; i++)
            {
                s_buttonsDown[i] = s_buttonsPressed[i];
                s_buttonsUp[i] = s_buttonsReleased[i];
                s_buttonsPressed[i] = false;
                s_buttonsReleased[i] = false;
            }
        }

        public static bool GetKey(KeyCode key)
        {
            return s_keysHeld.Contains(key) || s_keysDown.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_keysDown.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return s_buttonsHeld[button] || s_buttonsDown[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return s_buttonsDown[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return s_buttonsUp[button];
        }

        public static Vector3 mousePosition
        {
            get { return s_mousePosition; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])s_touches.Clone(); }
        }

        public static int touchCount
        {
            get { return s_touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return s_touches[index];
        }
    }
}
