// Part of the stand-in for the game's login and game servers: the map between the wire's message codes
// and the client's own message classes, found by reflection over the Game assembly.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace GameServer
{
    /// <summary>
    /// One message kind: its code on the wire, the GameCode member of that code, and the client's message class
    /// (null while the client has no class for it yet).
    /// </summary>
    public class MessageKind
    {
        public int Code;
        public string CodeName;
        public Type Type;

        /// <summary>
        /// The class name, or the GameCode member without its cmd_ prefix when there is no class.
        /// </summary>
        public string Name
        {
            get
            {
                return Type != null ? Type.Name : MessageCatalog.StripPrefix(CodeName);
            }
        }
    }

    /// <summary>
    /// Codes come from the GameCode enum: a member cmd_NAME (or CMD_NAME) goes with the class NAME of namespace
    /// ProtoNetWorkMessage, names compared without underscores and case. A processer of the client
    /// (ProcesserBase&lt;T, U&gt; with a const ID) names the class it decodes for its code, and that pairing comes
    /// first, as it is what the client reads.
    /// </summary>
    public class MessageCatalog
    {
        private const string c_messageNamespace = "ProtoNetWorkMessage";
        private const string c_processerNamespace = "NetWorkMessage";

        private Dictionary<int, MessageKind> m_byCode = new Dictionary<int, MessageKind>();
        private Dictionary<string, MessageKind> m_byName = new Dictionary<string, MessageKind>();

        public MessageCatalog()
            : this(typeof(ProtoNetWorkMessage.GameCode).Assembly)
        {
        }

        public MessageCatalog(Assembly game)
        {
            Type[] types = LoadableTypes(game);
            Type codeEnum = types.First(t => t.IsEnum && t.Namespace == c_messageNamespace && t.Name == "GameCode");

            Dictionary<string, Type> classes = new Dictionary<string, Type>();
            foreach (Type type in types)
            {
                if (type.Namespace == c_messageNamespace && type.IsClass && !type.IsNested && !classes.ContainsKey(Key(type.Name)))
                {
                    classes.Add(Key(type.Name), type);
                }
            }

            foreach (string codeName in Enum.GetNames(codeEnum))
            {
                MessageKind kind = new MessageKind();
                kind.Code = Convert.ToInt32(Enum.Parse(codeEnum, codeName));
                kind.CodeName = codeName;
                classes.TryGetValue(Key(StripPrefix(codeName)), out kind.Type);
                if (m_byCode.ContainsKey(kind.Code))
                {
                    continue;
                }
                m_byCode.Add(kind.Code, kind);
                AddName(Key(StripPrefix(codeName)), kind, false);
                if (kind.Type != null)
                {
                    AddName(Key(kind.Type.Name), kind, false);
                }
            }

            foreach (Type type in types)
            {
                if (type.Namespace != c_processerNamespace || type.IsAbstract || type.BaseType == null || !type.BaseType.IsGenericType
                    || type.BaseType.GetGenericTypeDefinition().Name != "ProcesserBase`2")
                {
                    continue;
                }
                FieldInfo id = type.GetField("ID", BindingFlags.Public | BindingFlags.Static);
                if (id == null)
                {
                    continue;
                }
                int code = Convert.ToInt32(id.GetValue(null));
                Type message = type.BaseType.GetGenericArguments()[0];
                MessageKind kind;
                if (!m_byCode.TryGetValue(code, out kind))
                {
                    kind = new MessageKind();
                    kind.Code = code;
                    m_byCode.Add(code, kind);
                }
                kind.Type = message;
                AddName(Key(message.Name), kind, true);
            }
        }

        /// <summary>
        /// The kind of a code, or null for a code GameCode does not have.
        /// </summary>
        public MessageKind FindCode(int code)
        {
            MessageKind kind;
            m_byCode.TryGetValue(code, out kind);
            return kind;
        }

        /// <summary>
        /// The kind of a message name: a class name or a GameCode member, with or without the cmd_ prefix,
        /// underscores and case not counted. Null when there is none.
        /// </summary>
        public MessageKind FindName(string name)
        {
            MessageKind kind;
            m_byName.TryGetValue(Key(StripPrefix(name)), out kind);
            return kind;
        }

        public static string StripPrefix(string name)
        {
            return Regex.Replace(name ?? string.Empty, "^(cmd|CMD)_", string.Empty);
        }

        /// <summary>
        /// The form in which names are compared: no underscores, lower case.
        /// </summary>
        public static string Key(string name)
        {
            return (name ?? string.Empty).Replace("_", string.Empty).ToLowerInvariant();
        }

        private void AddName(string key, MessageKind kind, bool first)
        {
            if (first || !m_byName.ContainsKey(key))
            {
                m_byName[key] = kind;
            }
        }

        private static Type[] LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }
    }
}
