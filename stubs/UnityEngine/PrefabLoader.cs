// Stand-in for the engine's prefab asset reader: reads a prefab in the project's text form into a
// GameObject hierarchy outside the scene, with its components and field values:
//   Name [inactive] [layer=UI] [tag=MainCamera]   an object line; two more spaces of indent per child level
//     + TypeName                                   a component of the object above (game, NGUI or engine type,
//       field = value                              by simple or full name); "+ Transform" gives the object's own
//                                                  transform; its field lines follow, deeper
// A field line sets a public or [SerializeField] field (base classes included) or a settable property. Values:
// numbers, true/false, "string" (\" \n \t \\ escapes), a bare name (an enum member), (x, y[, z[, w]]) for
// Vector2/Vector3/Color/Color32/Quaternion/Rect, @path for an object of the prefab (path from the root with '/',
// @ alone the root; a GameObject, Transform or component by the field's type), res:Path for Resources.Load,
// [v1, v2] for an array or List<T>, null. A list entry "@path Component.Method" in a list of a non-engine class
// (NGUI's EventDelegate) becomes new T(component, "Method"); "@path Component.Method(@a, @b)" passes the objects
// of the prefab at those paths as the method's arguments, and "(3)" the literal int: new T(component, "Method",
// object[]). Lines starting with # are comments. Errors are
// logged with the file and line, and the rest is still read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class PrefabLoader
    {
        private static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        private static bool s_assembliesLoaded;

        private sealed class Assignment
        {
            public Component m_component;
            public string m_member;
            public string m_value;
            public int m_line;
        }

        private sealed class Context
        {
            public string m_file;
            public int m_line;
            public GameObject m_root;

            public void Error(string message)
            {
                Debug.LogError(m_file + "(" + m_line + "): " + message);
            }
        }

        // The prefab asset at <root>/<path>.prefab, null when there is no such file.
        internal static GameObject LoadPrefab(string path)
        {
            string file = Resources.FindFile(path);
            if (file == null || !file.EndsWith(".prefab", StringComparison.Ordinal))
            {
                return null;
            }
            GameObject prefab;
            if (!s_prefabs.TryGetValue(file, out prefab))
            {
                prefab = Parse(File.ReadAllLines(file, Encoding.UTF8), file);
                s_prefabs[file] = prefab;
            }
            return prefab;
        }

        internal static GameObject Parse(string[] lines, string file)
        {
            Context ctx = new Context();
            ctx.m_file = file;
            List<GameObject> objects = new List<GameObject>();
            List<Assignment> assignments = new List<Assignment>();
            bool inComponent = false;
            Component component = null;
            int componentDepth = -1;
            for (int i = 0; i < lines.Length; i++)
            {
                ctx.m_line = i + 1;
                string line = lines[i].TrimEnd('\r').TrimStart('\uFEFF');
                string text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                {
                    continue;
                }
                int indent = line.Length - line.TrimStart(' ').Length;
                int depth = indent / 2;
                if (inComponent && depth > componentDepth)
                {
                    int eq = text.IndexOf('=');
                    if (eq <= 0)
                    {
                        ctx.Error("expected 'field = value'");
                    }
                    else if (component != null)
                    {
                        Assignment a = new Assignment();
                        a.m_component = component;
                        a.m_member = text.Substring(0, eq).Trim();
                        a.m_value = text.Substring(eq + 1).Trim();
                        a.m_line = ctx.m_line;
                        assignments.Add(a);
                    }
                    continue;
                }
                inComponent = false;
                if (depth == 0 && objects.Count > 0)
                {
                    ctx.Error("a prefab has one root object");
                    continue;
                }
                if (depth > objects.Count)
                {
                    ctx.Error("indented too deep");
                    continue;
                }
                if (text.StartsWith("+"))
                {
                    if (depth == 0)
                    {
                        ctx.Error("a component line needs an object above it");
                        continue;
                    }
                    inComponent = true;
                    componentDepth = depth;
                    component = AddComponent(objects[depth - 1], text.Substring(1).Trim(), ctx);
                    continue;
                }
                GameObject go = ParseObjectLine(text, ctx);
                if (depth > 0)
                {
                    Transform parent = objects[depth - 1].m_transform;
                    go.m_transform.m_parent = parent;
                    parent.m_children.Add(go.m_transform);
                }
                objects.RemoveRange(depth, objects.Count - depth);
                objects.Add(go);
            }
            if (objects.Count == 0)
            {
                ctx.Error("no root object");
                return null;
            }
            ctx.m_root = objects[0];
            foreach (Assignment a in assignments)
            {
                ctx.m_line = a.m_line;
                Assign(a.m_component, a.m_member, a.m_value, ctx);
            }
            return ctx.m_root;
        }

        private static GameObject ParseObjectLine(string text, Context ctx)
        {
            bool active = true;
            string layer = null;
            string tag = null;
            while (text.EndsWith("]"))
            {
                int open = text.LastIndexOf('[');
                if (open <= 0 || text[open - 1] != ' ')
                {
                    break;
                }
                string flag = text.Substring(open + 1, text.Length - open - 2).Trim();
                if (flag == "inactive")
                {
                    active = false;
                }
                else if (flag.StartsWith("layer="))
                {
                    layer = flag.Substring(6).Trim();
                }
                else if (flag.StartsWith("tag="))
                {
                    tag = flag.Substring(4).Trim();
                }
                else
                {
                    break;
                }
                text = text.Substring(0, open).TrimEnd();
            }
            GameObject go = new GameObject(text, false);
            go.m_activeSelf = active;
            if (layer != null)
            {
                int number;
                go.layer = int.TryParse(layer, out number) ? number : LayerMask.NameToLayer(layer);
            }
            if (tag != null)
            {
                go.tag = tag;
            }
            return go;
        }

        private static Component AddComponent(GameObject go, string typeName, Context ctx)
        {
            Type type = FindComponentType(typeName);
            if (type == null)
            {
                ctx.Error("no component type " + typeName);
                return null;
            }
            if (type == typeof(Transform))
            {
                return go.m_transform;
            }
            Component c = Runtime.Construct(type, go);
            go.m_components.Add(c);
            return c;
        }

        // A Component class by simple or full name, in the game, NGUI and engine assemblies (and any other
        // loaded one).
        internal static Type FindComponentType(string name)
        {
            lock (s_types)
            {
                Type found;
                if (s_types.TryGetValue(name, out found))
                {
                    return found;
                }
                if (!s_assembliesLoaded)
                {
                    s_assembliesLoaded = true;
                    foreach (string assembly in new string[] { "Game", "NGUI" })
                    {
                        try
                        {
                            Assembly.Load(assembly);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                List<Assembly> assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
                assemblies.Sort((a, b) => Rank(a).CompareTo(Rank(b)));
                foreach (Assembly assembly in assemblies)
                {
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    foreach (Type t in types)
                    {
                        if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                        {
                            found = t;
                            break;
                        }
                    }
                    if (found != null)
                    {
                        break;
                    }
                }
                if (found != null)
                {
                    s_types[name] = found;
                }
                return found;
            }
        }

        private static int Rank(Assembly assembly)
        {
            string name = assembly.GetName().Name;
            return name == "Game" ? 0 : name == "NGUI" ? 1 : name == "UnityEngine" ? 2 : 3;
        }

        private static void Assign(Component component, string memberName, string valueText, Context ctx)
        {
            Type memberType = null;
            FieldInfo field = null;
            PropertyInfo property = null;
            for (Type t = component.GetType(); t != null && memberType == null; t = t.BaseType)
            {
                field = t.GetField(memberName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A public field marked [NonSerialized] or declared readonly passes this test too
                // and gets set, though Unity's serializer skips such fields.
                if (field != null && (field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                {
                    memberType = field.FieldType;
                    break;
                }
                field = null;
                // Unity's serializer writes fields only; here a settable property, public or not,
                // is accepted as well, and its setter code runs while the prefab loads.
                property = t.GetProperty(memberName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    memberType = property.PropertyType;
                    break;
                }
                property = null;
            }
            if (memberType == null)
            {
                ctx.Error(component.GetType().Name + " has no serialized field or settable property " + memberName);
                return;
            }
            object value;
            try
            {
                value = ParseValue(valueText, memberType, ctx);
            }
            catch (Exception e)
            {
                ctx.Error("bad value for " + memberName + ": " + valueText + " (" + e.Message + ")");
                return;
            }
            try
            {
                if (field != null)
                {
                    field.SetValue(component, value);
                }
                else
                {
                    property.SetValue(component, value, null);
                }
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                ctx.Error("setting " + memberName + " failed: " + inner.Message);
            }
        }

        private static object ParseValue(string text, Type type, Context ctx)
        {
            text = text.Trim();
            if (text == "null")
            {
                return null;
            }
            if (text.StartsWith("res:"))
            {
                return Resources.Load(text.Substring(4).Trim(), typeof(Object).IsAssignableFrom(type) ? type : typeof(Object));
            }
            if (text.StartsWith("["))
            {
                return ParseList(text, type, ctx);
            }
            if (text.StartsWith("@"))
            {
                return ParseReference(text, type, ctx);
            }
            if (text.StartsWith("\""))
            {
                return ParseString(text);
            }
            if (text.StartsWith("("))
            {
                return ParseTuple(text, type);
            }
            if (type == typeof(bool))
            {
                return bool.Parse(text);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(string))
            {
                return text;
            }
            return Convert.ChangeType(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
        }

        private static object ParseList(string text, Type type, Context ctx)
        {
            if (!text.EndsWith("]"))
            {
                throw new FormatException("a list ends with ]");
            }
            Type element;
            if (type.IsArray)
            {
                element = type.GetElementType();
            }
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                element = type.GetGenericArguments()[0];
            }
            else
            {
                throw new FormatException(type.Name + " is not an array or a List");
            }
            List<object> items = new List<object>();
            foreach (string item in SplitTopLevel(text.Substring(1, text.Length - 2)))
            {
                items.Add(ParseListItem(item, element, ctx));
            }
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(element, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }
                return array;
            }
            IList list = (IList)Activator.CreateInstance(type);
            foreach (object item in items)
            {
                list.Add(item);
            }
            return list;
        }

        // "@path Component.Method" in a list of a class that is not an engine object: new T(component, "Method").
        private static object ParseListItem(string text, Type element, Context ctx)
        {
            text = text.Trim();
            if (text.StartsWith("@") && !typeof(Object).IsAssignableFrom(element) && text.IndexOf(' ') > 0)
            {
                int space = text.IndexOf(' ');
                GameObject target = FindObject(text.Substring(1, space - 1), ctx);
                string call = text.Substring(space + 1).Trim();
                object[] arguments = null;
                int open = call.IndexOf('(');
                if (open > 0 && call.EndsWith(")"))
                {
                    List<string> parts = SplitTopLevel(call.Substring(open + 1, call.Length - open - 2));
                    arguments = new object[parts.Count];
                    for (int i = 0; i < parts.Count; i++)
                    {
                        arguments[i] = ParseValue(parts[i].Trim(), parts[i].Trim().StartsWith("@") ? typeof(GameObject) : typeof(int), ctx);
                    }
                    call = call.Substring(0, open);
                }
                int dot = call.LastIndexOf('.');
                if (dot <= 0)
                {
                    throw new FormatException("expected '@path Component.Method'");
                }
                string componentName = call.Substring(0, dot);
                Component component = null;
                foreach (Component c in target.m_components)
                {
                    if (c.GetType().Name == componentName || c.GetType().FullName == componentName)
                    {
                        component = c;
                        break;
                    }
                }
                if (component == null)
                {
                    throw new FormatException(target.name + " has no component " + componentName);
                }
                return arguments == null
                    ? Activator.CreateInstance(element, component, call.Substring(dot + 1))
                    : Activator.CreateInstance(element, component, call.Substring(dot + 1), arguments);
            }
            return ParseValue(text, element, ctx);
        }

        private static GameObject FindObject(string path, Context ctx)
        {
            if (path.Length == 0)
            {
                return ctx.m_root;
            }
            Transform t = ctx.m_root.m_transform.Find(path);
            if (t == null)
            {
                throw new FormatException("no object " + path + " in the prefab");
            }
            return t.m_gameObject;
        }

        private static object ParseReference(string text, Type type, Context ctx)
        {
            GameObject go = FindObject(text.Substring(1).Trim(), ctx);
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                return go;
            }
            if (type == typeof(Transform))
            {
                return go.m_transform;
            }
            Component c = go.GetComponent(type);
            if (c == null)
            {
                throw new FormatException(go.name + " has no " + type.Name);
            }
            return c;
        }

        private static string ParseString(string text)
        {
            StringBuilder sb = new StringBuilder();
            int i = 1;
            for (; i < text.Length && text[i] != '"'; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    i++;
                    char c = text[i];
                    sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
                else
                {
                    sb.Append(text[i]);
                }
            }
            if (i != text.Length - 1)
            {
                throw new FormatException("a string ends with \"");
            }
            return sb.ToString();
        }

        private static object ParseTuple(string text, Type type)
        {
            if (!text.EndsWith(")"))
            {
                throw new FormatException("a tuple ends with )");
            }
            List<string> parts = SplitTopLevel(text.Substring(1, text.Length - 2));
            float[] v = new float[parts.Count];
            for (int i = 0; i < v.Length; i++)
            {
                v[i] = float.Parse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            if (type == typeof(Vector2) && v.Length == 2)
            {
                return new Vector2(v[0], v[1]);
            }
            if (type == typeof(Vector3) && (v.Length == 2 || v.Length == 3))
            {
                return new Vector3(v[0], v[1], v.Length == 3 ? v[2] : 0f);
            }
            if (type == typeof(Color) && (v.Length == 3 || v.Length == 4))
            {
                return new Color(v[0], v[1], v[2], v.Length == 4 ? v[3] : 1f);
            }
            if (type == typeof(Color32) && (v.Length == 3 || v.Length == 4))
            {
                return new Color32((byte)v[0], (byte)v[1], (byte)v[2], v.Length == 4 ? (byte)v[3] : (byte)255);
            }
            if (type == typeof(Quaternion) && v.Length == 4)
            {
                return new Quaternion(v[0], v[1], v[2], v[3]);
            }
            if (type == typeof(Rect) && v.Length == 4)
            {
                return new Rect(v[0], v[1], v[2], v[3]);
            }
            throw new FormatException("a tuple of " + v.Length + " does not fit " + type.Name);
        }

        // Splits at commas that are not inside quotes, brackets or parentheses.
        private static List<string> SplitTopLevel(string text)
        {
            List<string> parts = new List<string>();
            int depth = 0;
            bool quoted = false;
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '\\')
                    {
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == '(' || c == '[')
                {
                    depth++;
                }
                else if (c == ')' || c == ']')
                {
                    depth--;
                }
                else if (c == ',' && depth == 0)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            string last = text.Substring(start);
            if (last.Trim().Length > 0 || parts.Count > 0)
            {
                parts.Add(last);
            }
            return parts;
        }
    }
}
