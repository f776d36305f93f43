using UnityEngine;
using UnityCommon.ResLoader;

namespace UnityCommon
{
    /// <summary>
    /// A finished web load of an asset bundle. ResourceSystem loads from the resources folder
    /// (ResourceSystem.s_InitSteam is false), so it never makes one; the type is kept for the
    /// callers' other branch.
    /// </summary>
    public class WWWCreater
    {
        private WWWLoader m_loader;

        public WWWCreater(WWWLoader loader)
        {
            m_loader = loader;
        }

        public WWWLoader GetLoader()
        {
            return m_loader;
        }

        /// <summary>
        /// A copy of the bundle's main asset.
        /// </summary>
        public GameObject GetGameObject(string name)
        {
            return Object.Instantiate(m_loader.GetData().assetBundle.mainAsset) as GameObject;
        }
    }
}
