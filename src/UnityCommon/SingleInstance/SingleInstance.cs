using UnityEngine;

namespace UnityCommon.SingleInstance
{
    /// <summary>
    /// The same singletons under the name UnityCommon.SingleInstance. Each one derives from the
    /// class of the namespace SingleInstance, so both names share its static instance: for one T
    /// there is one object, whichever name reaches it.
    /// </summary>
    public class SingleInstance<T> : global::SingleInstance.SingleInstance<T> where T : new()
    {
    }

    public class MonoSingleInstanceDontDestroy<T> : global::SingleInstance.MonoSingleInstanceDontDestroy<T> where T : MonoBehaviour
    {
    }

    public class MonoSingleInstanceNoCreate<T> : global::SingleInstance.MonoSingleInstanceNoCreate<T> where T : MonoBehaviour
    {
    }
}
