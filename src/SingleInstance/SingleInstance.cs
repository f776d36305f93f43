/*
 * Singleton helpers. Three MonoBehaviour variants store their instance in a static field set in
 * Awake: one creates a GameObject on first access, one also keeps the object across scene loads,
 * and one never creates anything and returns null until an instance has woken. SingleInstance<T>
 * lazily constructs a plain object.
 */
using UnityEngine;

namespace SingleInstance
{
    public class MonoSingleInstance<T> : MonoBehaviour where T : MonoBehaviour
    {
        /// <summary>
        /// The static is separate for each closed generic type, so each T has its own instance.
        /// </summary>
        private static T s_instance = null;

        private void Awake()
        {
            // The last Awake wins, so a second component of T replaces the stored one.
            s_instance = this.GetComponent<T>();

        }

        public static T GetInstance( )
        {
            if (s_instance == null)
            {
                GameObject setObject = new GameObject();

                s_instance = setObject.AddComponent<T>();
                setObject.name = typeof(T).Name.ToString();
            }

            return s_instance;
        }

        public static T instance
        {
            get
            {
                return GetInstance();
            }

        }
    }



    public class MonoSingleInstanceDontDestroy<T> : MonoBehaviour where T : MonoBehaviour
    {

        private static bool m_bDestroy = false;

        private static T s_instance = null;

        protected virtual void Awake()
        {
            s_instance = this.GetComponent<T>();

            if (s_instance != null)
            {
                DontDestroyOnLoad(s_instance);
            }
        }

        public static T GetInstance()
        {
            if (s_instance == null)
            {
                // When m_bDestroy is true, the null instance is returned instead of building a new
                // object.
                if (m_bDestroy)
                {
                    return s_instance;
                }


                GameObject setObject = new GameObject();
                setObject.name = typeof(T).Name.ToString();

                s_instance = setObject.AddComponent<T>();
                DontDestroyOnLoad(setObject);
            }

            return s_instance;
        }

        public static T instance
        {
            get
            {
                return GetInstance();
            }
        }


      
        /// <summary>
        /// Destroys only the T component, not its GameObject, and clears the static so the next
        /// access builds a new object.
        /// </summary>
        public void DestroyThis()
        {
            if (s_instance != null)
            {
                DestroyImmediate(s_instance);
            }
            s_instance = null;
        }

    }

    public class MonoSingleInstanceNoCreate<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T s_instance = null;

        protected virtual void Awake()
        {
            s_instance = this.GetComponent<T>();

            // Handles a component whose type is not T itself by adding a T beside it.
            if (s_instance == null)
            {
                s_instance = this.gameObject.AddComponent<T>();
            }
        }

        public static T GetInstance()
        {
            return s_instance;
        }

        public static T instance
        {
            get
            {
                return GetInstance();
            }

        }
    }

	

	public class SingleInstance<T> where T : new()
	{
		static T s_instance = default(T);
	
	

		public static T GetInstance()
		{
			if (s_instance == null)
			{
				// For a reference type T, default(T) is null, so new T() builds the instance on
				// first access.
				s_instance = default(T) != null ? default(T) : new T();
			}

			return s_instance;
		}

		public static T Instance
		{
			get
			{
				return GetInstance();
			}
		}
        public static T instance
        {
            get
            {
                return GetInstance();
            }
        }

        /// <summary>
        /// An instance method that resets the shared static, so the next access constructs a new
        /// object.
        /// </summary>
        public void Destroy()
        {
            s_instance = default(T);
        }
	}
}
