/*
 * Keeps named pools of scene units so they can be reused instead of rebuilt. PoolManager is a
 * singleton that maps each resource name to a pool in a Hashtable and owns a root GameObject kept
 * across scene loads. Spawn creates the UnitPool for a name on first use, and each UnitPool
 * parents its own container object under that root. Freed units are deactivated and moved into
 * their pool's container, and spawned units are reactivated. Clear destroys idle units and
 * containers and forgets every name.
 */
using UnityEngine;
using System.Collections;
using Common.Pool;
using SingleInstance;
using UnityCommon;
using UnityCommon.DebugTools;



namespace Common.Pool.Unity
{
    #region PoolManager

    public class PoolManager : SingleInstance.SingleInstance<PoolManager>
    {


        /// <summary>
        /// Keys are resource names and values are UnitPool instances. One name is tied to the T it
        /// was first spawned with.
        /// </summary>
        private System.Collections.Hashtable m_poolSet;

        private GameObject m_root;
        public PoolManager()
        {
            m_poolSet = new System.Collections.Hashtable();
            m_root = new GameObject("PoolManager");
            // The root carries a UIPanel on the UI layer, so pooled units parented under it sit
            // inside that panel.
            m_root.AddComponent<UIPanel>();
            m_root.layer = LayerDefault.UILayer;
            GameObject.DontDestroyOnLoad(m_root);
        }

        public Transform root
        {
            get
            {
                return m_root != null ? m_root.transform : null;
            }
        }

        public T Spawn<T>(string name) where T : UnitBase
        {
            // The pool for a name is created lazily, so the first Spawn of a name fixes its unit
            // type.
            if (m_poolSet.ContainsKey(name) == false)
            {
                IPool pool = new UnitPool<T>(name);
                m_poolSet.Add(name, pool);
            }

            UnitPool<T> unityPool = m_poolSet[name] as UnitPool<T>;
            // A name registered with a different T fails the cast, is logged, and returns null.
            if (unityPool == null)
            {
                DebugHelper.LogError(DebugTypeEnum.M_UnityCommmon, "PoolManager Spawn:" + name + " " + m_poolSet[name].ToString() + " != " + typeof(T).Name);
                return default(T);
            }



            UnitBase unit = (UnitBase)unityPool.Spawn();

            if (unit == null)
            {
                DebugHelper.LogError(DebugTypeEnum.M_UnityCommmon, name + " spawn is null.");
            }

            return unit as T;
        }

        public void Free<T>(string name, T t) where T : UnitBase
        {
            if (t == null)
            {

                return;
            }

            // Freeing under an unknown name does nothing, and the unit is left as it is.
            if (m_poolSet.ContainsKey(name) == true)
            {
                UnitPool<T> unityPool = m_poolSet[name] as UnitPool<T>;

                if (unityPool != null)
                {
                    unityPool.Free(t);
                }
                else
                {
                    DebugHelper.LogError(DebugTypeEnum.M_UnityCommmon, "PoolManager Free:" + name + " " + m_poolSet[name].ToString() + " != " + typeof(T).Name);
                }
            }
        }


        /// <summary>
        /// Only units idle in a pool are destroyed. Units currently spawned are left in the scene,
        /// and later Spawn calls rebuild the pools from scratch.
        /// </summary>
        public void Clear()
        {
            foreach (DictionaryEntry data in m_poolSet)
            {
                IPool pool = data.Value as IPool;
                pool.Clear();
            }

            m_poolSet.Clear();

        }


    }
    #endregion

    #region UnitPool

    /// <summary>
    /// Pool of UnitBase units for one resource name, with a container GameObject that holds the
    /// hidden units.
    /// </summary>
    public class UnitPool<T> : Pool<T> where T : UnitBase
    {
        private GameObject m_pool;
        private string m_resourceName = string.Empty;

        public UnitPool(string name)
        {
            m_resourceName = name;
            m_pool = new GameObject(string.Format("Set [{0}]", m_resourceName));
            // Reading PoolManager.instance here creates the manager if it does not exist yet.
            m_pool.transform.parent = PoolManager.instance.root;
        }

        protected override T Create()
        {

            T t = GameUnitCreater.CreateGameUnit<T>();
            // The resource name is stored on the unit and used as the GameObject name.
            t.m_resourceName = m_resourceName;
            t.name = m_resourceName;
            return t;
        }

        protected override void Hide(T t)
        {

            t.gameObject.SetActive(false);
            // Hidden units are reparented under this pool's container. Show only reactivates a
            // unit and leaves it there until the caller moves it.
            t.gameObject.transform.parent = m_pool.transform;

        }

        protected override void Show(T t)
        {
            t.gameObject.SetActive(true);

        }
        public override void Clear()
        {

            while (m_data.Count > 0)
            {
                T t = m_data.Pop();

                if (t != null)
                {
                    // DestroyImmediate removes each idle unit at once rather than at the end of
                    // the frame.
                    GameObject.DestroyImmediate(t.gameObject);
                }
                else
                {
                    DebugHelper.LogError(DebugTypeEnum.M_UnityCommmon, string.Format("Clear {0} pool find null.", m_pool.name));
                }
            }

            m_data.Clear();

            // The container goes too, so this pool cannot be reused after Clear.
            GameObject.DestroyImmediate(m_pool);
        }



    }
    #endregion

}
