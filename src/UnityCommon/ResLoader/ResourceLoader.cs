using UnityEngine;

namespace UnityCommon.ResLoader
{
    /// <summary>
    /// One resource of the resources folder, loaded once by its path and shared by the requests
    /// for that path. The count is the number of units that hold it (AddCount when one is built
    /// from it, RemoveCount when that unit goes); ResourceSystem.DelResource() drops the loaders
    /// nobody holds.
    /// </summary>
    public class ResourceLoader
    {
        private string m_path = string.Empty;

        private Object m_asset = null;

        private int m_count = 0;

        public ResourceLoader()
        {
        }

        /// <summary>
        /// The path goes to Resources.Load unchanged: "MapDef" is Resources/MapDef.tsv, "UILogin"
        /// Resources/UILogin.prefab, "UI/Loading" Resources/UI/Loading.prefab.
        /// </summary>
        public void Load(string path)
        {
            m_path = path;
            m_asset = Resources.Load(path);
        }

        public Object GetObject()
        {
            return m_asset;
        }

        public void AddCount()
        {
            ++m_count;
        }

        public void RemoveCount()
        {
            --m_count;
        }

        public int GetCount()
        {
            return m_count;
        }
    }

    /// <summary>
    /// A web load (WWWCreater.GetLoader); its data is the WWW.
    /// </summary>
    public class WWWLoader
    {
        private WWW m_www;

        public WWWLoader(WWW www)
        {
            m_www = www;
        }

        public WWW GetData()
        {
            return m_www;
        }
    }
}
