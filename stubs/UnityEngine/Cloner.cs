// Stand-in for the engine's Object.Instantiate: clones a GameObject hierarchy (or the hierarchy a component
// sits on) into the scene with its components and their serialized fields, then runs Awake and OnEnable for
// what is active. Field copy follows Unity's serialization: public or [SerializeField] fields (not static,
// readonly or [NonSerialized]) of serializable types: primitives, enums, strings, structs, UnityEngine.Object
// references, [Serializable] classes, and arrays and List<T> of those. For the stand-ins' own classes
// (assemblies UnityEngine and NGUI) every instance field is copied. Delegates are never copied. Object
// references that point inside the cloned hierarchy are pointed at the clone's objects, others are kept;
// arrays, lists and [Serializable] classes are copied deeply.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static readonly Dictionary<Type, List<FieldInfo>> s_fields = new Dictionary<Type, List<FieldInfo>>();

        internal static Object Instantiate(Object original)
        {
            return Instantiate(original, null);
        }

        // cloneName: the clone's name instead of "<name>(Clone)" (a level's objects keep their names).
        internal static Object Instantiate(Object original, string cloneName)
        {
            GameObject source = original as GameObject;
            if (source == null && original is Component)
            {
                source = ((Component)original).m_gameObject;
            }
            if (source == null)
            {
                return CloneAsset(original);
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            List<KeyValuePair<Component, Component>> components = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneTree(source, null, map, components);
            clone.name = cloneName ?? source.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in components)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            foreach (KeyValuePair<Component, Component> pair in components)
            {
                MonoBehaviour mb = pair.Value as MonoBehaviour;
                if (mb != null)
                {
                    Runtime.s_behaviours.Add(mb);
                }
            }
            if (clone.activeInHierarchy)
            {
                Runtime.Activate(clone);
            }
            return map[original];
        }

        private static Object CloneAsset(Object original)
        {
            Object copy = original.CloneObject();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> components)
        {
            GameObject go = new GameObject(source.name, true);
            go.m_activeSelf = source.m_activeSelf;
            go.layer = source.layer;
            go.tag = source.tag;
            map[source] = go;
            Transform t = go.m_transform;
            map[source.m_transform] = t;
            if (parent != null)
            {
                Runtime.s_roots.Remove(go);
                t.m_parent = parent;
                parent.m_children.Add(t);
            }
            t.localPosition = source.m_transform.localPosition;
            t.localRotation = source.m_transform.localRotation;
            t.localScale = source.m_transform.localScale;
            foreach (Component c in source.m_components)
            {
                if (c is Transform || c.m_destroyed)
                {
                    continue;
                }
                Component copy = Runtime.Construct(c.GetType(), go);
                go.m_components.Add(copy);
                map[c] = copy;
                components.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in source.m_transform.m_children)
            {
                CloneTree(child.m_gameObject, t, map, components);
            }
            return go;
        }

        private static bool IsStandIn(Type type)
        {
            string assembly = type.Assembly.GetName().Name;
            return assembly == "UnityEngine" || assembly == "NGUI";
        }

        // The fields an Instantiate copies for that class, base classes included (down to the engine's own
        // Component, Behaviour and MonoBehaviour, whose state the clone gets anew).
        private static List<FieldInfo> Fields(Type type)
        {
            lock (s_fields)
            {
                List<FieldInfo> list;
                if (s_fields.TryGetValue(type, out list))
                {
                    return list;
                }
                list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        {
                            continue;
                        }
                        // For classes from the UnityEngine and NGUI assemblies, every instance
                        // field that is not readonly, [NonSerialized] or a delegate is copied,
                        // private ones included. Unity copies only serialized fields of script
                        // classes, NGUI's among them, so the clone's private state comes out
                        // different here.
                        if (IsStandIn(t) || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType)))
                        {
                            list.Add(f);
                        }
                    }
                }
                s_fields[type] = list;
                return list;
            }
        }

        // Unity's rule for what it serializes.
        internal static bool IsSerializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializable(type.GetGenericArguments()[0]);
            }
            if (type.IsValueType)
            {
                return type.Namespace == "UnityEngine" || (type.Attributes & TypeAttributes.Serializable) != 0;
            }
            return type.IsClass && !type.IsAbstract && !type.IsGenericType && (type.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(type);
        }

        private static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            Behaviour sb = source as Behaviour;
            if (sb != null)
            {
                ((Behaviour)target).m_enabled = sb.m_enabled;
            }
            foreach (FieldInfo f in Fields(source.GetType()))
            {
                f.SetValue(target, CloneValue(f.GetValue(source), map, 0));
            }
        }

        private static object CloneValue(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null field of a [Serializable] class type stays null in the clone. Unity's
            // serialization gives such a field a new default instance instead.
            if (value == null)
            {
                return null;
            }
            if (value is Object)
            {
                Object mapped;
                return map.TryGetValue((Object)value, out mapped) ? mapped : value;
            }
            Type type = value.GetType();
            // Past ten levels of nesting, the clone shares the source's object rather than copying
            // it. Unity stops serializing at its depth limit, so those deeper fields come out
            // default in its clone.
            if (type.IsValueType || type == typeof(string) || depth > 10)
            {
                return value;
            }
            if (type.IsArray)
            {
                Array source = (Array)value;
                Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    copy.SetValue(CloneValue(source.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copy.Add(CloneValue(item, map, depth + 1));
                }
                return copy;
            }
            if ((type.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(type))
            {
                object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : RuntimeHelpers.GetUninitializedObject(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        {
                            continue;
                        }
                        if (IsStandIn(t) || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType)))
                        {
                            f.SetValue(copy, CloneValue(f.GetValue(value), map, depth + 1));
                        }
                    }
                }
                return copy;
            }
            return value;
        }

        private sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public bool Equals(Object x, Object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(Object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
