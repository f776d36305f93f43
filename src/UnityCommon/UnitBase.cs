using System;
using UnityEngine;

namespace UnityCommon
{
    /// <summary>
    /// Base of the game units. m_resourceName is the resource the unit shows (pools set it to
    /// their name); InitResource starts loading a resource for the unit, and action gets true or
    /// false once it is built or has failed. Destroy removes the unit's object (at the end of the
    /// frame).
    /// </summary>
    public abstract class UnitBase : MonoBehaviour
    {
        public string m_resourceName = string.Empty;

        protected abstract void InitResource(string resourceName, Action<bool> action = null);

        public virtual void Destroy()
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
