// Stand-in for UnityEngine.MonoBehaviour: the script base class. Its messages (Awake, OnEnable, Start, Update,
// LateUpdate, FixedUpdate, OnDisable, OnDestroy) are found by name, private ones too, and called by Runtime
// in Unity's order; coroutines and Invoke run in the frame loop (see EngineHost).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awake;
        internal bool m_started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Runtime.StartCoroutine(this, routine, null, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Runtime.StartCoroutine(this, methodName, null, false);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            return Runtime.StartCoroutine(this, methodName, value, true);
        }

        public void StopCoroutine(string methodName)
        {
            Runtime.StopCoroutines(this, c => c.m_methodName == methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Runtime.StopCoroutines(this, c => c.m_routine == routine);
        }

        public void StopAllCoroutines()
        {
            Runtime.StopCoroutines(this, c => true);
        }

        public void Invoke(string methodName, float time)
        {
            Runtime.Invoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Runtime.Invoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Runtime.CancelInvoke(this, methodName);
        }

        internal override void HostActivate()
        {
            if (!m_awake)
            {
                m_awake = true;
                Runtime.CallMessage(this, "Awake");
                if (m_destroyed || !m_gameObject.activeInHierarchy)
                {
                    return;
                }
            }
            base.HostActivate();
        }

        internal override void HostEnable()
        {
            Runtime.CallMessage(this, "OnEnable");
        }

        internal override void HostDisable(bool byDeactivation)
        {
            Runtime.CallMessage(this, "OnDisable");
        }

        internal override void HostDeactivate()
        {
            base.HostDeactivate();
            Runtime.StopCoroutines(this, c => true);
        }

        internal override void HostDestroy()
        {
            if (m_awake)
            {
                Runtime.CallMessage(this, "OnDestroy");
            }
            Runtime.StopCoroutines(this, c => true);
            Runtime.CancelInvoke(this, null);
        }
    }
}
