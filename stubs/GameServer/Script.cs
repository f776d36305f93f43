// Part of the stand-in for the game's login and game servers: the script that says what to answer.
//
// The script is JSON (comments // and /* */ and trailing commas allowed). Each property of the top object
// names a message the server gets and holds the list of messages to send back, in order; each of those is
// an object with one property, the message's name, whose value holds its fields by name:
//
//   {
//     "c2gs_login": [
//       { "gs2c_login_ret": { "ret_code": 0, "player_list": "$roles" } }
//     ]
//   }
//
// Names are class names of the client's messages (or GameCode members), underscores and case not counted.
// Values: numbers, strings, true/false, an object for a nested struct, a list for a repeated field; an enum
// by name or number. A string "$name" or "$name.path" takes a value the server knows (the Server class says
// which); a path walks into objects by field name and into lists by index ("$roles.0.name"). A value that
// is not there leaves the field unset. "$$..." is a string starting with "$".

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// <summary>
    /// One message to send: its name and its fields, which may hold "$" references.
    /// </summary>
    public class Reply
    {
        public string Name;
        public JsonObject Fields;
    }

    public class Script
    {
        private Dictionary<string, List<Reply>> m_replies = new Dictionary<string, List<Reply>>();

        public static Script Load(string path)
        {
            return Parse(File.ReadAllText(path));
        }

        public static Script Parse(string json)
        {
            JsonNodeOptions nodeOptions = new JsonNodeOptions();
            JsonDocumentOptions documentOptions = new JsonDocumentOptions();
            documentOptions.CommentHandling = JsonCommentHandling.Skip;
            documentOptions.AllowTrailingCommas = true;
            JsonObject root = JsonNode.Parse(json, nodeOptions, documentOptions) as JsonObject;
            if (root == null)
            {
                throw new FormatException("the script is not a JSON object");
            }
            Script script = new Script();
            foreach (KeyValuePair<string, JsonNode> entry in root)
            {
                JsonArray list = entry.Value as JsonArray;
                if (list == null)
                {
                    throw new FormatException(entry.Key + ": a list of messages is wanted");
                }
                List<Reply> replies = new List<Reply>();
                foreach (JsonNode item in list)
                {
                    replies.Add(ParseReply(item, entry.Key));
                }
                script.m_replies[MessageCatalog.Key(MessageCatalog.StripPrefix(entry.Key))] = replies;
            }
            return script;
        }

        /// <summary>
        /// One message in the script form { "name": { fields } }, as the push command takes it.
        /// </summary>
        public static Reply ParseReply(JsonNode item, string where)
        {
            JsonObject message = item as JsonObject;
            if (message == null || message.Count != 1)
            {
                throw new FormatException(where + ": each message is an object with one property, its name");
            }
            foreach (KeyValuePair<string, JsonNode> pair in message)
            {
                Reply reply = new Reply();
                reply.Name = pair.Key;
                reply.Fields = pair.Value == null ? new JsonObject() : pair.Value as JsonObject;
                if (reply.Fields == null)
                {
                    throw new FormatException(where + ": the fields of " + pair.Key + " are not an object");
                }
                return reply;
            }
            return null;
        }

        /// <summary>
        /// The messages to send back for a message name; empty when the script has none.
        /// </summary>
        public List<Reply> RepliesTo(string messageName)
        {
            List<Reply> replies;
            if (m_replies.TryGetValue(MessageCatalog.Key(MessageCatalog.StripPrefix(messageName)), out replies))
            {
                return replies;
            }
            return new List<Reply>();
        }

        /// <summary>
        /// A copy of the fields with every "$" reference replaced by the value variable gives for its name (the
        /// text after "$" up to the first dot), walked along the rest of the path. Fields and list items whose
        /// value is not there are left out.
        /// </summary>
        public static JsonObject Fill(JsonObject fields, Func<string, JsonNode> variable)
        {
            return (JsonObject)FillNode(fields, variable);
        }

        private static JsonNode FillNode(JsonNode node, Func<string, JsonNode> variable)
        {
            if (node is JsonObject)
            {
                JsonObject result = new JsonObject();
                foreach (KeyValuePair<string, JsonNode> pair in (JsonObject)node)
                {
                    JsonNode value = FillNode(pair.Value, variable);
                    if (value != null)
                    {
                        result[pair.Key] = value;
                    }
                }
                return result;
            }
            if (node is JsonArray)
            {
                JsonArray result = new JsonArray();
                foreach (JsonNode item in (JsonArray)node)
                {
                    JsonNode value = FillNode(item, variable);
                    if (value != null)
                    {
                        result.Add(value);
                    }
                }
                return result;
            }
            string text;
            if (node is JsonValue && ((JsonValue)node).TryGetValue<string>(out text) && text.StartsWith("$"))
            {
                if (text.StartsWith("$$"))
                {
                    return JsonValue.Create(text.Substring(1));
                }
                return Lookup(text.Substring(1), variable);
            }
            return node == null ? null : node.DeepClone();
        }

        private static JsonNode Lookup(string reference, Func<string, JsonNode> variable)
        {
            string[] path = reference.Split('.');
            JsonNode node = variable(path[0]);
            for (int i = 1; i < path.Length && node != null; i++)
            {
                int index;
                if (node is JsonArray && int.TryParse(path[i], out index))
                {
                    JsonArray array = (JsonArray)node;
                    node = index >= 0 && index < array.Count ? array[index] : null;
                }
                else if (node is JsonObject)
                {
                    ((JsonObject)node).TryGetPropertyValue(path[i], out node);
                }
                else
                {
                    node = null;
                }
            }
            return node == null ? null : node.DeepClone();
        }
    }
}
