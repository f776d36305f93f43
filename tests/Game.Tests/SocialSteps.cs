using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;

namespace Game.Tests
{
    /// <summary>
    /// Steps the task, chat, friend, mail and team tests share: the player's commands with quoted paths, the
    /// server's pushes, the messages the main screen's news ticker got, the NPCs of the task tests.
    /// </summary>
    public static class SocialSteps
    {
        private static readonly List<string> s_news = new List<string>();
        private static bool s_listening;

        /// <summary>
        /// A frame, then the click: a user sees a panel for at least a frame before clicking it, so its Start has run.
        /// </summary>
        public static void Click(string path)
        {
            GameSession.Run("frames 1", "click \"" + path + "\"");
        }

        public static void Type(string path, string text)
        {
            GameSession.Run("type \"" + path + "\" " + text);
        }

        public static void Push(string json)
        {
            GameSession.Run("push " + json);
        }

        /// <summary>
        /// Plays frames until the object is active.
        /// </summary>
        public static void WaitActive(string path)
        {
            GameSession.Until(() => GameSession.Active(path));
        }

        /// <summary>
        /// Plays frames until the label shows the text.
        /// </summary>
        public static void WaitText(string path, string text)
        {
            GameSession.Until(() => GameSession.Active(path) && GameSession.Text(path) == text);
        }

        /// <summary>
        /// Plays frames until the object is gone or hidden.
        /// </summary>
        public static void WaitHidden(string path)
        {
            GameSession.Until(() => !GameSession.Active(path));
        }

        /// <summary>
        /// In a list of rows cloned from one template (rows of the same name), the text of the label valueChild of the
        /// active row whose label keyChild shows keyText, or null when no active row shows it.
        /// </summary>
        public static string RowText(string list, string keyChild, string keyText, string valueChild)
        {
            UnityEngine.GameObject go = GameSession.Find(list);
            if (go == null)
            {
                return null;
            }
            foreach (UnityEngine.Transform row in go.transform)
            {
                UnityEngine.Transform key = row.Find(keyChild);
                UnityEngine.Transform value = row.Find(valueChild);
                if (row.gameObject.activeInHierarchy && key != null && value != null && key.GetComponent<UILabel>().text == keyText)
                {
                    return value.GetComponent<UILabel>().text;
                }
            }
            return null;
        }

        /// <summary>
        /// The player's path (NAME#N) of the active row of a list whose label "Name" shows the text, or null.
        /// </summary>
        public static string RowPath(string list, string name)
        {
            Dictionary<string, int> seen = new Dictionary<string, int>();
            foreach (UnityEngine.Transform row in GameSession.Find(list).transform)
            {
                int index;
                seen.TryGetValue(row.name, out index);
                seen[row.name] = ++index;
                UnityEngine.Transform key = row.Find("Name");
                if (row.gameObject.activeInHierarchy && key != null && key.GetComponent<UILabel>().text == name)
                {
                    return list + "/" + row.name + "#" + index;
                }
            }
            return null;
        }

        public static int LogCount
        {
            get { return GameSession.Server.Log.Count; }
        }

        /// <summary>
        /// The first request of that type the client sent after the log position, waiting for it.
        /// </summary>
        public static T Sent<T>(int from) where T : class
        {
            return (T)GameSession.Sent(typeof(T).Name, from).Message;
        }

        /// <summary>
        /// True when the client sent no message of that name after the log position (a few frames played).
        /// </summary>
        public static bool NotSent(string name, int from)
        {
            GameSession.Run("frames 10");
            return !GameSession.Server.Log.Skip(from).Any(e => e.Kind == LogKind.Received && e.Name == name);
        }

        /// <summary>
        /// The texts the news ticker (UIMessage's NewsTips) got since the last call.
        /// </summary>
        public static List<string> News()
        {
            if (!s_listening)
            {
                s_listening = true;
                SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<string>(UIEventEnum.NewsTips, s => s_news.Add(s));
            }
            GameSession.Run("frames 2");
            List<string> news = new List<string>(s_news);
            s_news.Clear();
            return news;
        }

        public static string Language(int id)
        {
            return SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(id);
        }

        /// <summary>
        /// The three NPCs of the task tests, as the server shows them near the player on the start map: the elder
        /// (5001, quest giver), the bounty master (5002) and a wild herb to gather (5003).
        /// </summary>
        public static void EnsureNpcs()
        {
            if (NpcManager.instance.Find(5003L) != null)
            {
                return;
            }
            Push("{\"gs2c_look_info_npc\": {\"id\": 5001, \"npc_data_id\": 100001, \"x\": 10300000, \"y\": 10000000, \"z\": 0}}");
            Push("{\"gs2c_look_info_npc\": {\"id\": 5002, \"npc_data_id\": 100002, \"x\": 9700000, \"y\": 10000000, \"z\": 0}}");
            Push("{\"gs2c_look_info_npc\": {\"id\": 5003, \"npc_data_id\": 100003, \"x\": 10100000, \"y\": 10200000, \"z\": 0}}");
            GameSession.Until(() => NpcManager.instance.Find(5003L) != null);
            GameSession.Run("frames 5");
        }

        public static string RoleName
        {
            get { return Helpers.playerInfo.m_name; }
        }

        public static long RoleId
        {
            get { return Helpers.playerInfo.m_ID; }
        }
    }
}
