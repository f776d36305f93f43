using System;
using System.Collections.Generic;

namespace UnityCommon
{
    /// <summary>
    /// Events keyed by T. The handler table is static per T, so every object of the class (the one
    /// reached through instance, or a derived manager reached through SingleInstance) adds to and
    /// raises the same handlers.
    /// A handler is called by OnEvent only when its argument types are the ones OnEvent passes.
    /// The same handler added twice is called twice; RemoveEvent takes one of them away. Handlers
    /// added or removed while an event is raised take effect from the next raise.
    /// </summary>
    public class EventControler<T>
    {
        private static Dictionary<T, List<Delegate>> s_events = new Dictionary<T, List<Delegate>>();

        private static EventControler<T> s_instance = null;

        public static EventControler<T> instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new EventControler<T>();
                }
                return s_instance;
            }
        }

        #region AddEvent

        public void AddEvent(T e, Action action)
        {
            Add(e, action);
        }

        public void AddEvent<A>(T e, Action<A> action)
        {
            Add(e, action);
        }

        public void AddEvent<A, B>(T e, Action<A, B> action)
        {
            Add(e, action);
        }

        public void AddEvent<A, B, C>(T e, Action<A, B, C> action)
        {
            Add(e, action);
        }

        public void AddEvent<A, B, C, D>(T e, Action<A, B, C, D> action)
        {
            Add(e, action);
        }

        #endregion

        #region RemoveEvent

        public void RemoveEvent(T e, Action action)
        {
            Remove(e, action);
        }

        public void RemoveEvent<A>(T e, Action<A> action)
        {
            Remove(e, action);
        }

        public void RemoveEvent<A, B>(T e, Action<A, B> action)
        {
            Remove(e, action);
        }

        public void RemoveEvent<A, B, C>(T e, Action<A, B, C> action)
        {
            Remove(e, action);
        }

        public void RemoveEvent<A, B, C, D>(T e, Action<A, B, C, D> action)
        {
            Remove(e, action);
        }

        #endregion

        #region OnEvent

        public void OnEvent(T e)
        {
            foreach (Delegate d in GetHandlers(e))
            {
                Action action = d as Action;
                if (action != null)
                {
                    action();
                }
            }
        }

        public void OnEvent<A>(T e, A a)
        {
            foreach (Delegate d in GetHandlers(e))
            {
                Action<A> action = d as Action<A>;
                if (action != null)
                {
                    action(a);
                }
            }
        }

        public void OnEvent<A, B>(T e, A a, B b)
        {
            foreach (Delegate d in GetHandlers(e))
            {
                Action<A, B> action = d as Action<A, B>;
                if (action != null)
                {
                    action(a, b);
                }
            }
        }

        public void OnEvent<A, B, C>(T e, A a, B b, C c)
        {
            foreach (Delegate d in GetHandlers(e))
            {
                Action<A, B, C> action = d as Action<A, B, C>;
                if (action != null)
                {
                    action(a, b, c);
                }
            }
        }

        public void OnEvent<A, B, C, D>(T e, A a, B b, C c, D d)
        {
            foreach (Delegate h in GetHandlers(e))
            {
                Action<A, B, C, D> action = h as Action<A, B, C, D>;
                if (action != null)
                {
                    action(a, b, c, d);
                }
            }
        }

        #endregion

        private void Add(T e, Delegate action)
        {
            List<Delegate> list;
            if (!s_events.TryGetValue(e, out list))
            {
                list = new List<Delegate>();
                s_events.Add(e, list);
            }
            list.Add(action);
        }

        private void Remove(T e, Delegate action)
        {
            List<Delegate> list;
            if (s_events.TryGetValue(e, out list))
            {
                list.Remove(action);
            }
        }

        /// <summary>
        /// A copy, so handlers may add or remove handlers while the event is raised.
        /// </summary>
        private Delegate[] GetHandlers(T e)
        {
            List<Delegate> list;
            if (s_events.TryGetValue(e, out list))
            {
                return list.ToArray();
            }
            return new Delegate[0];
        }
    }
}
