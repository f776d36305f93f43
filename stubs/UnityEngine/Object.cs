// Stand-in for UnityEngine.Object: the base of every engine object. It keeps the name and the instance
// id, compares a destroyed object equal to null (Unity's overloaded == and implicit bool), and holds the
// static Instantiate, Destroy, DestroyImmediate and DontDestroyOnLoad.
using System;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        private static int s_nextId;

        private int m_instanceId;
        private string m_name = "";
        internal bool m_destroyed;

        public Object()
        {
            m_instanceId = Interlocked.Increment(ref s_nextId);
        }

        // A shallow copy with an id of its own (Instantiate of an asset that is not a GameObject).
        internal Object CloneObject()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_instanceId = Interlocked.Increment(ref s_nextId);
            return copy;
        }

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return m_name;
        }

        internal virtual void SetName(string value)
        {
            m_name = value;
        }

        public int GetInstanceID()
        {
            return m_instanceId;
        }

        public override int GetHashCode()
        {
            return m_instanceId;
        }

        public override bool Equals(object other)
        {
            Object obj = other as Object;
            if (obj == null && other != null && !(other is Object))
            {
                return false;
            }
            return Compare(this, obj);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        private static bool Compare(Object x, Object y)
        {
            bool xNull = (object)x == null;
            bool yNull = (object)y == null;
            if (xNull && yNull)
            {
                return true;
            }
            if (yNull)
            {
                return x.m_destroyed;
            }
            if (xNull)
            {
                return y.m_destroyed;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator ==(Object x, Object y)
        {
            return Compare(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !Compare(x, y);
        }

        public static implicit operator bool(Object exists)
        {
            return !Compare(exists, null);
        }

        // A clone of a GameObject's hierarchy (or of the hierarchy a component sits in) with its components
        // and serialized fields; see Cloner. Other objects (assets) are returned as they are.
        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return Cloner.Instantiate(original);
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            Runtime.Destroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Runtime.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                go.m_dontDestroyOnLoad = true;
            }
        }
    }
}
