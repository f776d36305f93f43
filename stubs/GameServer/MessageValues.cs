// Part of the stand-in for the game's login and game servers: turns the client's message objects into JSON
// values (for the log and for replies that use a request's fields) and JSON values into message objects,
// by reflection over the message classes: fields by name, nested structs and lists.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using ProtoBuf;

namespace GameServer
{
    public static class MessageValues
    {
        private static readonly JsonSerializerOptions s_printOptions = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        /// <summary>
        /// A value as compact JSON, text not escaped beyond what JSON needs.
        /// </summary>
        public static string Print(JsonNode node)
        {
            return node == null ? "null" : node.ToJsonString(s_printOptions);
        }

        /// <summary>
        /// The message's fields (protobuf members, in tag order) as a JSON object; lists become arrays, nested
        /// messages objects, enums their numbers.
        /// </summary>
        public static JsonNode ToNode(object value)
        {
            if (value == null)
            {
                return null;
            }
            Type type = value.GetType();
            if (value is string)
            {
                return JsonValue.Create((string)value);
            }
            if (value is bool)
            {
                return JsonValue.Create((bool)value);
            }
            if (type.IsEnum)
            {
                return JsonValue.Create(Convert.ToInt64(value));
            }
            if (value is float || value is double || value is decimal)
            {
                return JsonValue.Create(Convert.ToDouble(value));
            }
            if (type.IsPrimitive)
            {
                if (value is ulong)
                {
                    return JsonValue.Create((ulong)value);
                }
                return JsonValue.Create(Convert.ToInt64(value));
            }
            if (value is IEnumerable)
            {
                JsonArray array = new JsonArray();
                foreach (object item in (IEnumerable)value)
                {
                    array.Add(ToNode(item));
                }
                return array;
            }
            JsonObject obj = new JsonObject();
            foreach (PropertyInfo member in Members(type))
            {
                obj[member.Name] = ToNode(member.GetValue(value));
            }
            return obj;
        }

        /// <summary>
        /// A new object of the type from a JSON object's fields. A field the type does not have is reported through
        /// warn and left out.
        /// </summary>
        public static object FromNode(JsonNode node, Type type, Action<string> warn)
        {
            return Build(node, type, type.Name, warn);
        }

        /// <summary>
        /// The readable data members: the protobuf members in tag order, or every public readable property of a
        /// type that has none.
        /// </summary>
        public static List<PropertyInfo> Members(Type type)
        {
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            List<PropertyInfo> proto = properties
                .Where(p => p.GetCustomAttribute<ProtoMemberAttribute>() != null)
                .OrderBy(p => p.GetCustomAttribute<ProtoMemberAttribute>().Tag)
                .ToList();
            if (proto.Count > 0)
            {
                return proto;
            }
            return properties.Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
        }

        private static PropertyInfo FindMember(Type type, string name)
        {
            List<PropertyInfo> members = Members(type);
            foreach (PropertyInfo member in members)
            {
                ProtoMemberAttribute proto = member.GetCustomAttribute<ProtoMemberAttribute>();
                if (member.Name == name || (proto != null && proto.Name == name))
                {
                    return member;
                }
            }
            return members.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private static object Build(JsonNode node, Type type, string path, Action<string> warn)
        {
            if (node == null)
            {
                return null;
            }
            Type nullable = Nullable.GetUnderlyingType(type);
            if (nullable != null)
            {
                type = nullable;
            }
            if (node is JsonObject)
            {
                object result = Activator.CreateInstance(type);
                foreach (KeyValuePair<string, JsonNode> field in (JsonObject)node)
                {
                    PropertyInfo member = FindMember(type, field.Key);
                    if (member == null)
                    {
                        warn(path + " has no field " + field.Key + ", left out");
                        continue;
                    }
                    SetMember(result, member, field.Value, path + "." + field.Key, warn);
                }
                return result;
            }
            if (node is JsonArray)
            {
                JsonArray array = (JsonArray)node;
                if (type == typeof(byte[]))
                {
                    return array.Select(item => (byte)Build(item, typeof(byte), path, warn)).ToArray();
                }
                Type element = ElementType(type);
                if (element == null)
                {
                    throw new FormatException(path + ": a list is given for a " + type.Name);
                }
                IList list = type.IsArray ? new ArrayList() : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < array.Count; i++)
                {
                    list.Add(Build(array[i], element, path + "[" + i + "]", warn));
                }
                if (type.IsArray)
                {
                    Array typed = Array.CreateInstance(element, list.Count);
                    list.CopyTo(typed, 0);
                    return typed;
                }
                return list;
            }
            try
            {
                return BuildValue(node, type);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
            {
                throw new FormatException(path + ": " + Print(node) + " is no " + type.Name);
            }
        }

        private static object BuildValue(JsonNode node, Type type)
        {
            JsonElement value = JsonDocument.Parse(node.ToJsonString()).RootElement;
            string text = value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
            if (type == typeof(string))
            {
                return text;
            }
            if (type == typeof(byte[]))
            {
                return Encoding.UTF8.GetBytes(text);
            }
            if (type.IsEnum)
            {
                long number;
                if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    return Enum.ToObject(type, number);
                }
                return Enum.Parse(type, text, true);
            }
            if (type == typeof(bool))
            {
                return bool.Parse(text);
            }
            return Convert.ChangeType(decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
        }

        private static void SetMember(object target, PropertyInfo member, JsonNode node, string path, Action<string> warn)
        {
            Type element = ElementType(member.PropertyType);
            if (!member.CanWrite && element != null && node is JsonArray)
            {
                IList list = (IList)member.GetValue(target);
                foreach (JsonNode item in (JsonArray)node)
                {
                    list.Add(Build(item, element, path, warn));
                }
                return;
            }
            if (!member.CanWrite)
            {
                warn(path + ": the field cannot be set");
                return;
            }
            object value = Build(node, member.PropertyType, path, warn);
            if (value != null)
            {
                member.SetValue(target, value);
            }
        }

        private static Type ElementType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            if (type.IsGenericType && typeof(IList).IsAssignableFrom(type))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }
    }
}
