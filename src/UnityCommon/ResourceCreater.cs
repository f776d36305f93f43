using UnityEngine;
using UnityCommon.ResLoader;

namespace UnityCommon
{
    /// <summary>
    /// A finished load from the resources folder, handed to a CreaterBase.
    /// </summary>
    public class ResourceCreater
    {
        private ResourceLoader m_loader;

        public ResourceCreater(ResourceLoader loader)
        {
            m_loader = loader;
        }

        public ResourceLoader GetLoader()
        {
            return m_loader;
        }

        /// <summary>
        /// A new copy of the loaded prefab in the scene; null when the resource is no prefab.
        /// </summary>
        public GameObject GetGameObject()
        {
            GameObject prefab = m_loader.GetObject() as GameObject;
            if (prefab == null)
            {
                return null;
            }
            return Object.Instantiate(prefab) as GameObject;
        }

        /// <summary>
        /// The loaded asset itself (a config table is a TextAsset); null when it is not a T.
        /// </summary>
        public T GetObject<T>() where T : Object
        {
            return m_loader.GetObject() as T;
        }
    }
}
