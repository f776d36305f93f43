// The engine stand-in's entry for the host (the player program and tests); Unity has no such class, its native
// player does this part.
//
// Frame loop: EngineHost.Frame(deltaTime) plays one frame of simulated time, in Unity's order:
//   time advances by deltaTime; input pressed/released since the last frame becomes this frame's down/up;
//   Start for behaviours that are enabled and have not started; FixedUpdate once per fixed step
//   (Time.fixedDeltaTime, 0.02 s) that fits in the time passed; Update; due Invoke/InvokeRepeating calls;
//   coroutines (yield null, WaitForSeconds, AsyncOperation, WWW, nested); Animator clip events; LateUpdate;
//   WaitForEndOfFrame coroutines; the Destroy calls of the frame; level loads (Application.LoadLevelAsync).
//   Awake and OnEnable run at once when a component is added to, or an object becomes, active; OnDisable and
//   OnDestroy when it goes. Time.realtimeSinceStartup follows the simulated time.
// Quit: Application.Quit sets QuitRequested; the host then calls Quit(), which sends OnApplicationQuit and
//   saves PlayerPrefs.
// Prefabs: ParsePrefab(text, name) reads a prefab in the text form (as Resources.Load does for a .prefab file)
//   into an asset outside the scene; Object.Instantiate puts a clone of it in the scene.
// Input: SetKey, SetMouseButton, SetMousePosition, SetTouches (read by the Input class).
// Settings (read from environment variables on first use, or set by the host before):
//   ResourcesRoot       UNITY_RESOURCES_ROOT        default <AppContext.BaseDirectory>/Resources
//   PersistentDataPath  UNITY_PERSISTENT_DATA_PATH  default <current directory>/PersistentData
//   ScreenWidth         UNITY_SCREEN_WIDTH          default 1920
//   ScreenHeight        UNITY_SCREEN_HEIGHT         default 1080
using System;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static string s_resourcesRoot;
        private static string s_persistentDataPath;
        private static int s_screenWidth;
        private static int s_screenHeight;

        private static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        public static string ResourcesRoot
        {
            get
            {
                if (s_resourcesRoot == null)
                {
                    s_resourcesRoot = Setting("UNITY_RESOURCES_ROOT", Path.Combine(AppContext.BaseDirectory, "Resources"));
                }
                return s_resourcesRoot;
            }
            set { s_resourcesRoot = value; }
        }

        public static string PersistentDataPath
        {
            get
            {
                if (s_persistentDataPath == null)
                {
                    s_persistentDataPath = Path.GetFullPath(Setting("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Directory.GetCurrentDirectory(), "PersistentData")));
                }
                return s_persistentDataPath;
            }
            set { s_persistentDataPath = value; }
        }

        public static int ScreenWidth
        {
            get
            {
                if (s_screenWidth == 0)
                {
                    s_screenWidth = int.Parse(Setting("UNITY_SCREEN_WIDTH", "1920"));
                }
                return s_screenWidth;
            }
            set { s_screenWidth = value; }
        }

        public static int ScreenHeight
        {
            get
            {
                if (s_screenHeight == 0)
                {
                    s_screenHeight = int.Parse(Setting("UNITY_SCREEN_HEIGHT", "1080"));
                }
                return s_screenHeight;
            }
            set { s_screenHeight = value; }
        }

        public static void Frame(float deltaTime)
        {
            Runtime.Frame(deltaTime);
        }

        public static int FrameCount
        {
            get { return Runtime.s_frameCount; }
        }

        public static bool QuitRequested { get; internal set; }

        public static void Quit()
        {
            Runtime.SendToAll("OnApplicationQuit", null);
            PlayerPrefs.Save();
        }

        public static GameObject ParsePrefab(string text, string sourceName)
        {
            return PrefabLoader.Parse(text.Split('\n'), sourceName);
        }

        // The scene's root objects, active or not, in creation order.
        public static GameObject[] GetRootObjects()
        {
            return Runtime.s_roots.ToArray();
        }

        public static void SetKey(KeyCode key, bool down)
        {
            Input.SetKey(key, down);
        }

        public static void SetMouseButton(int button, bool down)
        {
            Input.SetMouseButton(button, down);
        }

        public static void SetMousePosition(Vector3 position)
        {
            Input.SetMousePosition(position);
        }

        public static void SetTouches(params Touch[] touches)
        {
            Input.SetTouches(touches);
        }
    }
}
