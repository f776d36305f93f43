// Stand-in for UnityEngine.Resources and TextAsset. Resources.Load(path) reads <EngineHost.ResourcesRoot>/<path>
// with the first extension found of .prefab, .tsv, .txt, .xml, .json, .bytes (a path segment that differs only
// in letter case is found too, as on Unity's platforms):
//   .prefab  a prefab asset in the text form PrefabLoader reads (outside the scene: no Awake until Instantiate);
//            loaded with a component type, the root's component of that type.
//   .tsv     a config table: a TextAsset whose bytes are its rows written with BinaryWriter (TableLoader).
//   others   a TextAsset with the file's text and bytes.
// With no file, a TextAsset load gives null; any other asset (texture, atlas, sound, model, material, a prefab
// with no file) is a blank placeholder of the asked type named after the path's last part: a GameObject for
// Object and GameObject, a GameObject holding the component for a component type. Loads are cached.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal string m_text;
        internal byte[] m_bytes;

        internal TextAsset()
        {
        }

        public string text
        {
            get { return m_text; }
        }

        public byte[] bytes
        {
            get { return m_bytes; }
        }
    }

    public static class Resources
    {
        private static readonly string[] s_extensions = { ".prefab", ".tsv", ".txt", ".xml", ".json", ".bytes" };
        private static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.FullName;
            Object asset;
            if (s_cache.TryGetValue(key, out asset) && asset != null)
            {
                return asset;
            }
            asset = LoadUncached(path, systemTypeInstance);
            if (asset != null)
            {
                s_cache[key] = asset;
            }
            return asset;
        }

        private static Object LoadUncached(string path, Type type)
        {
            string file = FindFile(path);
            if (file == null)
            {
                return type == typeof(TextAsset) ? null : Placeholder(path, type);
            }
            if (file.EndsWith(".prefab", StringComparison.Ordinal))
            {
                GameObject prefab = PrefabLoader.LoadPrefab(path);
                if (prefab == null || type.IsAssignableFrom(typeof(GameObject)))
                {
                    return prefab;
                }
                return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : null;
            }
            if (!type.IsAssignableFrom(typeof(TextAsset)))
            {
                return null;
            }
            TextAsset asset = new TextAsset();
            asset.name = Path.GetFileNameWithoutExtension(file);
            byte[] raw = File.ReadAllBytes(file);
            asset.m_text = new UTF8Encoding(false).GetString(raw).TrimStart('\uFEFF');
            asset.m_bytes = file.EndsWith(".tsv", StringComparison.Ordinal) ? TableLoader.ToBytes(asset.m_text, file) : raw;
            return asset;
        }

        // <root>/<path>.<ext> for the first extension that exists; null when none does.
        internal static string FindFile(string path)
        {
            string dir = EngineHost.ResourcesRoot;
            string[] parts = path.Replace('\\', '/').Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                dir = FindEntry(dir, parts[i], true);
                if (dir == null)
                {
                    return null;
                }
            }
            foreach (string ext in s_extensions)
            {
                string file = FindEntry(dir, parts[parts.Length - 1] + ext, false);
                if (file != null)
                {
                    return file;
                }
            }
            return null;
        }

        private static string FindEntry(string dir, string name, bool directory)
        {
            string exact = Path.Combine(dir, name);
            if (directory ? Directory.Exists(exact) : File.Exists(exact))
            {
                return exact;
            }
            if (!Directory.Exists(dir))
            {
                return null;
            }
            IEnumerable<string> entries = directory ? Directory.EnumerateDirectories(dir) : Directory.EnumerateFiles(dir);
            foreach (string entry in entries)
            {
                if (string.Equals(Path.GetFileName(entry), name, StringComparison.OrdinalIgnoreCase))
                {
                    return entry;
                }
            }
            return null;
        }

        private static Object Placeholder(string path, Type type)
        {
            string name = path.Substring(path.Replace('\\', '/').LastIndexOf('/') + 1);
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                return new GameObject(name, false);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, false);
                Component c = Runtime.Construct(type, go);
                go.m_components.Add(c);
                return c;
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.m_isDone = true;
            return operation;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }

        // The loaded assets and the scene's objects and components of that type.
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (Object asset in s_cache.Values)
            {
                if (type.IsInstanceOfType(asset) && !found.Contains(asset))
                {
                    found.Add(asset);
                }
            }
            foreach (GameObject root in Runtime.s_roots.ToArray())
            {
                List<Transform> all = new List<Transform>();
                root.m_transform.CollectSubtree(all, true);
                foreach (Transform t in all)
                {
                    if (type.IsInstanceOfType(t.m_gameObject))
                    {
                        found.Add(t.m_gameObject);
                    }
                    foreach (Component c in t.m_gameObject.m_components)
                    {
                        if (type.IsInstanceOfType(c))
                        {
                            found.Add(c);
                        }
                    }
                }
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++)
            {
                result.SetValue(found[i], i);
            }
            return (Object[])result;
        }
    }
}
