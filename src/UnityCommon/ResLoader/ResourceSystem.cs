using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityCommon.ResLoader
{
    /// <summary>
    /// Loads the game's resources from the resources folder by their path (Resources.Load, the
    /// path unchanged). A request (a CreaterBase) is served in the next frame, by the
    /// ResourceSystemUpdater object: it gets one success or one error call, always after its
    /// constructor has returned. Loaders are kept by path until DelResource.
    /// </summary>
    public class ResourceSystem
    {
        /// <summary>
        /// True when resources come from downloaded bundles (then the game checks versions and
        /// downloads first). Here they come from the resources folder, so it stays false.
        /// </summary>
        public static bool s_InitSteam = false;

        private static Dictionary<string, ResourceLoader> s_loaders = new Dictionary<string, ResourceLoader>();

        private static List<CreaterBase> s_requests = new List<CreaterBase>();

        private static List<Action<bool>> s_initCallbacks = new List<Action<bool>>();

        private static ResourceSystemUpdater s_updater = null;

        /// <summary>
        /// Starts the resource system; callback gets true in the next frame.
        /// </summary>
        public static bool Init(Action<bool> callback)
        {
            s_initCallbacks.Add(callback);
            GetUpdater();
            return true;
        }

        /// <summary>
        /// Loads path into the loader of type L now, unless it is loaded already.
        /// </summary>
        public static void CreateResource<C, L>(string path) where C : ResourceCreater where L : ResourceLoader, new()
        {
            if (!s_loaders.ContainsKey(path))
            {
                L loader = new L();
                loader.Load(path);
                s_loaders.Add(path, loader);
            }
        }

        /// <summary>
        /// Forgets the loader of path; the next request loads it again.
        /// </summary>
        public static void DelResource(string path)
        {
            s_loaders.Remove(path);
        }

        /// <summary>
        /// Forgets every loader that no unit holds.
        /// </summary>
        public static void DelResource()
        {
            List<string> unused = new List<string>();
            foreach (KeyValuePair<string, ResourceLoader> pair in s_loaders)
            {
                if (pair.Value.GetCount() <= 0)
                {
                    unused.Add(pair.Key);
                }
            }
            for (int i = 0; i < unused.Count; ++i)
            {
                s_loaders.Remove(unused[i]);
            }
        }

        internal static void Request(CreaterBase creater)
        {
            s_requests.Add(creater);
            GetUpdater();
        }

        internal static Coroutine StartWork(IEnumerator work)
        {
            return GetUpdater().StartCoroutine(work);
        }

        /// <summary>
        /// One frame of work: the init callbacks and the requests pending when it starts, one
        /// after the other and each taken off the list before its call, so one that throws leaves
        /// the rest for the next frame. Requests made by these calls wait for the next frame.
        /// </summary>
        internal static void Update()
        {
            int count = s_initCallbacks.Count;
            for (int i = 0; i < count; ++i)
            {
                Action<bool> callback = s_initCallbacks[0];
                s_initCallbacks.RemoveAt(0);
                callback(true);
            }

            count = s_requests.Count;
            for (int i = 0; i < count; ++i)
            {
                CreaterBase creater = s_requests[0];
                s_requests.RemoveAt(0);
                ResourceLoader loader = GetLoader(creater.m_resourceName);
                creater.OnResourceLoad(loader != null ? new ResourceCreater(loader) : null);
            }
        }

        private static ResourceLoader GetLoader(string path)
        {
            ResourceLoader loader;
            if (!s_loaders.TryGetValue(path, out loader))
            {
                loader = new ResourceLoader();
                loader.Load(path);
                if (loader.GetObject() == null)
                {
                    return null;
                }
                s_loaders.Add(path, loader);
            }
            return loader;
        }

        private static ResourceSystemUpdater GetUpdater()
        {
            if (s_updater == null)
            {
                GameObject go = new GameObject("ResourceSystem");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_updater = go.AddComponent<ResourceSystemUpdater>();
            }
            return s_updater;
        }
    }

    /// <summary>
    /// The scene object that gives ResourceSystem its frames and runs its downloads.
    /// </summary>
    public class ResourceSystemUpdater : MonoBehaviour
    {
        void Update()
        {
            ResourceSystem.Update();
        }
    }
}
