// Stand-in for UnityEngine.GameObject: name, tag, layer, active state, the component list (Add/Get/
// GetInChildren/GetInParent), path lookup (Find) and SendMessage. The life cycle it triggers runs in Runtime.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal readonly Transform m_transform;
        internal bool m_activeSelf = true;
        // False for prefab assets loaded by Resources.Load: they are outside the scene and get no life cycle.
        internal readonly bool m_inScene;
        internal bool m_dontDestroyOnLoad;
        private int m_layer;
        private string m_tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_inScene = inScene;
            m_transform = (Transform)Runtime.Construct(typeof(Transform), this);
            m_components.Add(m_transform);
            if (inScene)
            {
                Runtime.s_roots.Add(this);
            }
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer
        {
            get { return m_layer; }
            // Any int is stored here, unlike Unity, which accepts only layers 0 to 31 and logs an
            // error for any other value.
            set { m_layer = value; }
        }

        // Camera.main looks for the tag "MainCamera"; the host and prefab lines ([tag=...]) set it.
        public string tag
        {
            get { return m_tag; }
            // Any string is accepted here, defined or not, unlike Unity, which throws a
            // UnityException when the tag is not defined in the tag manager.
            set { m_tag = value; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.m_parent)
                {
                    if (!t.m_gameObject.m_activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        // Unity 4's property: reads activeInHierarchy, sets like SetActive.
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                Runtime.Activate(this);
            }
            else if (wasActive && !value)
            {
                Runtime.Deactivate(this);
            }
        }

        // Unity 4's call: sets the active flag of this object and of every object below it.
        public void SetActiveRecursively(bool state)
        {
            List<Transform> all = new List<Transform>();
            m_transform.CollectSubtree(all, true);
            if (!state && activeInHierarchy)
            {
                m_activeSelf = false;
                Runtime.Deactivate(this);
            }
            foreach (Transform t in all)
            {
                t.m_gameObject.m_activeSelf = state;
            }
            if (state && activeInHierarchy)
            {
                Runtime.Activate(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = Runtime.Construct(componentType, this);
            m_components.Add(c);
            if (m_inScene)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    Runtime.s_behaviours.Add(mb);
                }
                if (activeInHierarchy)
                {
                    c.HostActivate();
                }
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
            {
                if (c is T && !c.m_destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c) && !c.m_destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components)
            {
                if (c is T && !c.m_destroyed)
                {
                    list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            List<T> list = new List<T>();
            CollectInChildren(list, false, true);
            return list.Count > 0 ? list[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive, false);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            results.Clear();
            CollectInChildren(results, false, false);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                if (!t.m_gameObject.activeInHierarchy)
                {
                    continue;
                }
                T c = t.m_gameObject.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default(T);
        }

        internal void CollectInChildren<T>(List<T> results, bool includeInactive, bool firstOnly)
        {
            List<Transform> all = new List<Transform>();
            m_transform.CollectSubtree(all, includeInactive);
            foreach (Transform t in all)
            {
                if (!includeInactive && !t.m_gameObject.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in t.m_gameObject.m_components)
                {
                    if (c is T && !c.m_destroyed)
                    {
                        results.Add((T)(object)c);
                        if (firstOnly)
                        {
                            return;
                        }
                    }
                }
            }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        // A name, or a path "A/B/C" (from a root when it starts with '/'); active objects only.
        public static GameObject Find(string name)
        {
            bool fromRoot = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject root in Runtime.s_roots.ToArray())
            {
                if (!root.m_activeSelf || root.m_destroyed)
                {
                    continue;
                }
                List<Transform> all = new List<Transform>();
                if (fromRoot)
                {
                    all.Add(root.m_transform);
                }
                else
                {
                    root.m_transform.CollectSubtree(all, false);
                }
                foreach (Transform t in all)
                {
                    if (t.name != parts[0])
                    {
                        continue;
                    }
                    Transform found = parts.Length == 1 ? t : t.FindPath(parts, 1, false);
                    if (found != null)
                    {
                        return found.m_gameObject;
                    }
                }
            }
            return null;
        }

        public void SendMessage(string methodName)
        {
            Runtime.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            Runtime.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Runtime.SendMessage(this, methodName, null, false, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Runtime.SendMessage(this, methodName, value, true, options);
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }
}
