// Stand-in for the Unity engine's native player loop (no Unity API of its own): the scene's root objects,
// the life cycle in Unity's order, destroys, coroutines, Invoke, SendMessage, level loads and the simulated
// clock. The host drives it through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Simulates one Unity frame at a time. Frame advances the clock and calls Start on behaviours
    /// that have not started yet. It then runs as many FixedUpdate steps as the fixed clock allows,
    /// followed by Update, due Invokes, waiting coroutines, animator events, LateUpdate and
    /// end-of-frame coroutines. Last, it carries out the destroys and level loads queued during the
    /// frame. Scene state lives in internal static fields that the stub classes share, and
    /// Transform reads and writes them directly when it re-parents.
    /// </summary>
    internal static class Runtime
    {
        // Root objects of the scene, in creation order (GameObject.Find searches them in this order).
        internal static readonly List<GameObject> s_roots = new List<GameObject>();
        // Every MonoBehaviour of the scene, in creation order (the order of Start, Update and the others).
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        internal static readonly List<Animator> s_animators = new List<Animator>();
        private static readonly List<Object> s_pendingDestroy = new List<Object>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        private static readonly List<LevelLoad> s_loads = new List<LevelLoad>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        [ThreadStatic]
        internal static GameObject s_constructingFor;

        internal static float s_time;
        internal static float s_deltaTime;
        internal static float s_fixedTime;
        internal static float s_fixedDeltaTime = 0.02f;
        internal static bool s_inFixedUpdate;
        internal static int s_frameCount;

        private sealed class InvokeEntry
        {
            public MonoBehaviour m_owner;
            public string m_method;
            public float m_due;
            public float m_rate;
            public bool m_cancelled;
        }

        private sealed class LevelLoad
        {
            public string m_name;
            public bool m_additive;
            public AsyncOperation m_operation;
        }

        // ---- components ----

        internal static Component Construct(Type type, GameObject go)
        {
            s_constructingFor = go;
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(type, true);
            }
            finally
            {
                s_constructingFor = null;
            }
            c.m_gameObject = go;
            return c;
        }

        // ---- activation ----

        // go has just become active in the hierarchy: Awake and OnEnable for it and the active objects below.
        internal static void Activate(GameObject go)
        {
            if (!go.m_inScene || !go.activeInHierarchy)
            {
                return;
            }
            List<Transform> all = new List<Transform>();
            go.m_transform.CollectSubtree(all, false);
            foreach (Transform t in all)
            {
                GameObject g = t.m_gameObject;
                foreach (Component c in g.m_components.ToArray())
                {
                    if (!c.m_destroyed && !g.m_destroyed && g.activeInHierarchy)
                    {
                        c.HostActivate();
                    }
                }
            }
        }

        // go has just stopped being active in the hierarchy (or is being destroyed): OnDisable for it and the
        // objects below it that were active, and their coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            if (!go.m_inScene)
            {
                return;
            }
            List<Transform> all = new List<Transform>();
            go.m_transform.CollectSubtree(all, false);
            foreach (Transform t in all)
            {
                foreach (Component c in t.m_gameObject.m_components.ToArray())
                {
                    if (!c.m_destroyed)
                    {
                        c.HostDeactivate();
                    }
                }
            }
        }

        // ---- destroy ----

        internal static void Destroy(Object obj)
        {
            if (obj == null || s_pendingDestroy.Contains(obj))
            {
                return;
            }
            s_pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                DestroyGameObject(go);
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                GameObject owner = c.m_gameObject;
                if (owner.m_inScene && owner.activeInHierarchy)
                {
                    c.HostDeactivate();
                }
                c.HostDestroy();
                owner.m_components.Remove(c);
                c.m_destroyed = true;
                return;
            }
            obj.m_destroyed = true;
        }

        private static void DestroyGameObject(GameObject go)
        {
            List<Transform> all = new List<Transform>();
            go.m_transform.CollectSubtree(all, true);
            if (go.m_inScene && go.activeInHierarchy)
            {
                Deactivate(go);
            }
            foreach (Transform t in all)
            {
                foreach (Component c in t.m_gameObject.m_components.ToArray())
                {
                    if (!c.m_destroyed)
                    {
                        c.HostDestroy();
                    }
                }
            }
            Transform parent = go.m_transform.m_parent;
            if (parent != null)
            {
                parent.m_children.Remove(go.m_transform);
            }
            else
            {
                s_roots.Remove(go);
            }
            foreach (Transform t in all)
            {
                t.m_gameObject.m_destroyed = true;
                foreach (Component c in t.m_gameObject.m_components)
                {
                    c.m_destroyed = true;
                }
            }
        }

        // ---- messages ----

        // A method of the script's class (or a base class below MonoBehaviour), any visibility, by name, with
        // no parameters; null when the class has none.
        private static MethodInfo FindMessage(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            lock (s_messages)
            {
                if (!s_messages.TryGetValue(type, out byName))
                {
                    byName = new Dictionary<string, MethodInfo>();
                    s_messages[type] = byName;
                }
                MethodInfo found;
                if (byName.TryGetValue(name, out found))
                {
                    return found;
                }
                foreach (MethodInfo m in FindMethods(type, name))
                {
                    if (m.GetParameters().Length == 0)
                    {
                        found = m;
                        break;
                    }
                }
                byName[name] = found;
                return found;
            }
        }

        // Methods of that name, most derived class first, down to (not including) MonoBehaviour.
        internal static List<MethodInfo> FindMethods(Type type, string name)
        {
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition)
                    {
                        list.Add(m);
                    }
                }
            }
            return list;
        }

        internal static object CallMessage(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMessage(mb.GetType(), name);
            if (m == null)
            {
                return null;
            }
            return Call(mb, m, null);
        }

        // Calls the method; an exception it throws is logged, as Unity logs an exception from a script.
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            return null;
        }

        internal static void SendMessage(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_destroyed)
                {
                    continue;
                }
                MethodInfo withValue = null;
                MethodInfo withoutValue = null;
                foreach (MethodInfo m in FindMethods(mb.GetType(), methodName))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 && withoutValue == null)
                    {
                        withoutValue = m;
                    }
                    else if (ps.Length == 1 && hasValue && withValue == null
                        && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                    {
                        withValue = m;
                    }
                }
                if (withValue != null)
                {
                    received = true;
                    Call(mb, withValue, new object[] { value });
                }
                else if (withoutValue != null)
                {
                    received = true;
                    Call(mb, withoutValue, null);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName, Coroutine parent)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_owner = owner;
            c.m_routine = routine;
            c.m_methodName = methodName;
            c.m_parent = parent;
            s_coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasValue)
        {
            foreach (MethodInfo m in FindMethods(owner.GetType(), methodName))
            {
                int count = m.GetParameters().Length;
                if (typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && (count == 0 || (count == 1 && hasValue)))
                {
                    IEnumerator routine = (IEnumerator)Call(owner, m, count == 0 ? null : new object[] { value });
                    return StartCoroutine(owner, routine, methodName, null);
                }
            }
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            bool stopped = false;
            foreach (Coroutine c in s_coroutines)
            {
                if (!c.m_done && c.m_owner == (object)owner && match(c))
                {
                    c.m_done = true;
                    stopped = true;
                }
            }
            // Nested coroutines stop with the one that waits for them.
            while (stopped)
            {
                stopped = false;
                foreach (Coroutine c in s_coroutines)
                {
                    if (!c.m_done && c.m_parent != null && c.m_parent.m_done && c.m_parent.m_waitFor == c)
                    {
                        c.m_done = true;
                        stopped = true;
                    }
                }
            }
        }

        private static void Step(Coroutine c)
        {
            c.m_waitFor = null;
            c.m_endOfFrame = false;
            c.m_readyFrame = s_frameCount + 1;
            c.m_readyTime = 0f;
            bool more;
            try
            {
                more = c.m_routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (c.m_done)
            {
                return;
            }
            if (!more)
            {
                c.m_done = true;
                return;
            }
            // Any other yielded value, null and WaitForFixedUpdate included, only waits for the
            // next frame set above, so it resumes after that frame's Update. Unity resumes a
            // coroutine that yields WaitForFixedUpdate after the next physics step instead.
            object y = c.m_routine.Current;
            if (y is IEnumerator)
            {
                c.m_waitFor = StartCoroutine(c.m_owner, (IEnumerator)y, null, c);
            }
            else if (y is Coroutine || y is AsyncOperation || y is WWW)
            {
                c.m_waitFor = y;
            }
            else if (y is WaitForSeconds)
            {
                c.m_readyTime = s_time + ((WaitForSeconds)y).m_seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                c.m_endOfFrame = true;
            }
        }

        private static bool IsReady(Coroutine c)
        {
            object w = c.m_waitFor;
            if (w is Coroutine)
            {
                return ((Coroutine)w).m_done;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            if (w is WWW)
            {
                return ((WWW)w).isDone;
            }
            return s_frameCount >= c.m_readyFrame && s_time >= c.m_readyTime;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.m_done || c.m_endOfFrame != endOfFrame || c.m_owner.m_destroyed)
                {
                    continue;
                }
                if (endOfFrame || IsReady(c))
                {
                    Step(c);
                }
            }
            s_coroutines.RemoveAll(c => c.m_done || c.m_owner.m_destroyed);
        }

        // ---- Invoke ----

        internal static void Invoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            InvokeEntry e = new InvokeEntry();
            e.m_owner = owner;
            e.m_method = methodName;
            e.m_due = s_time + time;
            e.m_rate = repeatRate;
            s_invokes.Add(e);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            foreach (InvokeEntry e in s_invokes)
            {
                if (e.m_owner == (object)owner && (methodName == null || e.m_method == methodName))
                {
                    e.m_cancelled = true;
                }
            }
        }

        // Due calls run after Update; a repeating one runs as often as its rate fits in the time passed.
        private static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                int count = 0;
                while (!e.m_cancelled && !e.m_owner.m_destroyed && e.m_due <= s_time && count < 1000)
                {
                    count++;
                    MethodInfo m = FindMessage(e.m_owner.GetType(), e.m_method);
                    if (e.m_rate < 0f || m == null)
                    {
                        e.m_cancelled = true;
                    }
                    else
                    {
                        e.m_due += e.m_rate > 0f ? e.m_rate : s_time - e.m_due + 1E-06f;
                    }
                    if (m == null)
                    {
                        Debug.LogError("Trying to Invoke method: " + e.m_owner.GetType().Name + "." + e.m_method + " couldn't be called.");
                    }
                    else
                    {
                        Call(e.m_owner, m, null);
                    }
                }
            }
            s_invokes.RemoveAll(e => e.m_cancelled || e.m_owner.m_destroyed);
        }

        // ---- level loads ----

        internal static AsyncOperation LoadLevel(string name, bool additive)
        {
            LevelLoad load = new LevelLoad();
            load.m_name = name;
            load.m_additive = additive;
            load.m_operation = new AsyncOperation();
            s_loads.Add(load);
            return load.m_operation;
        }

        // A load replaces the scene (except DontDestroyOnLoad roots) unless additive, then builds the level's
        // objects from the prefab "Scenes/<name>" in the resources folder when there is one.
        private static void RunLoads()
        {
            foreach (LevelLoad load in s_loads.ToArray())
            {
                s_loads.Remove(load);
                if (!load.m_additive)
                {
                    foreach (GameObject root in s_roots.ToArray())
                    {
                        if (!root.m_dontDestroyOnLoad)
                        {
                            DestroyNow(root);
                        }
                    }
                }
                GameObject level = PrefabLoader.LoadPrefab("Scenes/" + load.m_name);
                if (level != null)
                {
                    Cloner.Instantiate(level, level.name);
                }
                load.m_operation.m_isDone = true;
            }
        }

        // ---- the frame ----

        private static void RunStarts()
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (!mb.m_started && mb.m_isEnabled && !mb.m_destroyed)
                {
                    mb.m_started = true;
                    IEnumerator routine = CallMessage(mb, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine(mb, routine, "Start", null);
                    }
                }
            }
        }

        private static void RunMessage(string name)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (mb.m_started && mb.m_isEnabled && !mb.m_destroyed)
                {
                    CallMessage(mb, name);
                }
            }
        }

        internal static void SendToAll(string name, object[] args)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy)
                {
                    continue;
                }
                foreach (MethodInfo m in FindMethods(mb.GetType(), name))
                {
                    if (m.GetParameters().Length == (args == null ? 0 : args.Length))
                    {
                        Call(mb, m, args);
                        break;
                    }
                }
            }
        }

        internal static void Frame(float deltaTime)
        {
            s_frameCount++;
            s_deltaTime = deltaTime;
            s_time += deltaTime;
            Input.BeginFrame();
            RunStarts();
            // Every fixed step that fits in the elapsed time runs, with no upper bound. A delta of
            // 1 s at the 0.02 s step gives 50 FixedUpdate calls in one frame. Unity limits the
            // time a frame may count by Time.maximumDeltaTime, so a long frame runs fewer fixed
            // steps there.
            while (s_fixedTime + s_fixedDeltaTime <= s_time)
            {
                s_fixedTime += s_fixedDeltaTime;
                s_inFixedUpdate = true;
                try
                {
                    RunMessage("FixedUpdate");
                }
                finally
                {
                    s_inFixedUpdate = false;
                }
            }
            RunMessage("Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (Animator a in s_animators.ToArray())
            {
                a.RunEvents();
            }
            RunMessage("LateUpdate");
            RunCoroutines(true);
            foreach (Object obj in s_pendingDestroy.ToArray())
            {
                s_pendingDestroy.Remove(obj);
                DestroyNow(obj);
            }
            RunLoads();
            s_behaviours.RemoveAll(mb => mb.m_destroyed);
            s_animators.RemoveAll(a => a.m_destroyed);
        }
    }
}
