// Stand-in for UnityEngine.Component and UnityEngine.Behaviour: a component's link to its GameObject, the
// component lookups it forwards, and the enabled flag. The life-cycle hooks (HostActivate and the others) are
// the stand-in's own: Runtime calls them, MonoBehaviour and Animator fill them in.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public Component()
        {
            m_gameObject = Runtime.s_constructingFor;
            Runtime.s_constructingFor = null;
        }

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject == null ? null : m_gameObject.m_transform; }
        }

        internal override string GetName()
        {
            return m_gameObject == null ? base.GetName() : m_gameObject.name;
        }

        internal override void SetName(string value)
        {
            if (m_gameObject == null)
            {
                base.SetName(value);
            }
            else
            {
                m_gameObject.name = value;
            }
        }

        // Unity 4's shortcut properties.
        public Renderer renderer
        {
            get { return m_gameObject.GetComponent<Renderer>(); }
        }

        public bool active
        {
            get { return m_gameObject.active; }
            set { m_gameObject.active = value; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_gameObject.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            m_gameObject.GetComponentsInChildren<T>(results);
        }

        public T GetComponentInParent<T>()
        {
            return m_gameObject.GetComponentInParent<T>();
        }

        // The GameObject became active in the hierarchy (or the component was added to an active one).
        internal virtual void HostActivate()
        {
        }

        // The GameObject stops being active in the hierarchy (deactivated or being destroyed).
        internal virtual void HostDeactivate()
        {
        }

        // The component is being destroyed (after HostDeactivate when it was active).
        internal virtual void HostDestroy()
        {
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        // True between OnEnable and OnDisable: enabled and on an active GameObject.
        internal bool m_isEnabled;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value)
                {
                    return;
                }
                m_enabled = value;
                if (m_gameObject == null || !m_gameObject.m_inScene || m_destroyed)
                {
                    return;
                }
                if (value && m_gameObject.activeInHierarchy)
                {
                    HostActivate();
                }
                else if (!value && m_isEnabled)
                {
                    m_isEnabled = false;
                    HostDisable(false);
                }
            }
        }

        internal override void HostActivate()
        {
            if (m_enabled && !m_isEnabled)
            {
                m_isEnabled = true;
                HostEnable();
            }
        }

        internal override void HostDeactivate()
        {
            if (m_isEnabled)
            {
                m_isEnabled = false;
                HostDisable(true);
            }
        }

        internal virtual void HostEnable()
        {
        }

        // byDeactivation: the GameObject went inactive (coroutines stop), not just enabled = false.
        internal virtual void HostDisable(bool byDeactivation)
        {
        }
    }
}
