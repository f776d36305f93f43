using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using GameServer;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// Steps the login, server choice and switch/reconnect tests share: leaving the game for the login screen the
    /// way a user does (the system panel's "change server" button, which returns to the login screen), signing in again with
    /// the Google button, and entering the game with the existing role, back to the main screen the other tests
    /// expect.
    /// </summary>
    internal static class AccountSteps
    {
        public const string HintPanel = "UICommonHint(Clone)/";
        public const string LoginPanel = "UILogin(Clone)/MineLogin/";
        public const string RecentPanel = "UIRecentServer(Clone)/";
        public const string RolePanel = "UIChoiceRole(Clone)/";

        public static string Language(int id)
        {
            return LanguageManager.instance.GetValueById(id);
        }

        public static void Click(string path)
        {
            GameSession.Run("frames 1", "click \"" + path + "\"");
        }

        public static void Push(string json)
        {
            GameSession.Run("push " + json);
        }

        public static void WaitActive(string path, double seconds = 10)
        {
            GameSession.Until(() => GameSession.Active(path), seconds);
        }

        /// <summary>
        /// Waits for the hint dialog to show that text, and returns it.
        /// </summary>
        public static string WaitHint(string text, double seconds = 10)
        {
            try
            {
                GameSession.Until(() => GameSession.Active(HintPanel + "Text") && GameSession.Text(HintPanel + "Text") == text, seconds);
            }
            catch (Exception e)
            {
                string shown = GameSession.Active(HintPanel + "Text") ? GameSession.Text(HintPanel + "Text") : "no hint";
                throw new InvalidOperationException("waiting for the hint \"" + text + "\": " + shown, e);
            }
            return GameSession.Text(HintPanel + "Text");
        }

        public static T Request<T>(string name, int from)
        {
            return (T)GameSession.Sent(name, from).Message;
        }

        public static bool SentSince(string name, int from)
        {
            return GameSession.Server.Log.Skip(from).Any(e => e.Kind == LogKind.Received && e.Name == name);
        }

        /// <summary>
        /// The sign the client sends for a password: the MD5 of its UTF-16 bytes, in lower-case hex.
        /// </summary>
        public static string Sign(string password)
        {
            byte[] hash = MD5.HashData(Encoding.Unicode.GetBytes(password));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        /// <summary>
        /// The player's click on the active row under the list whose label at labelPath (relative to the row)
        /// shows that text: rows cloned from one template share a name.
        /// </summary>
        public static void ClickRow(string list, string labelPath, string text)
        {
            Transform parent = GameSession.Find(list).transform;
            GameObject row = null;
            foreach (Transform child in parent)
            {
                Transform label = child.Find(labelPath);
                if (child.gameObject.activeInHierarchy && label != null && label.GetComponent<UILabel>().text == text)
                {
                    row = child.gameObject;
                }
            }
            if (row == null)
            {
                throw new InvalidOperationException("no row of " + list + " shows " + text);
            }
            GameSession.Run("frames 1");
            row.SendMessage("OnClick");
        }

        /// <summary>
        /// From the main screen: the system panel (the minimap's Set button), its "change server" button and OK,
        /// up to the login screen connected to the login server. Returns the log position before the OK.
        /// </summary>
        public static int LogOut()
        {
            GameSession.EnterGame();
            Click("Map/Set");
            WaitActive("UISystem(Clone)/Bottom/ChangeServer");
            Click("UISystem(Clone)/Bottom/ChangeServer");
            WaitHint(Language(950171));
            int from = GameSession.Server.Log.Count;
            Click(HintPanel + "Right");
            WaitActive(LoginPanel + "GoogleLogin");
            GameSession.Sent("c2ls_announcement", from);
            GameSession.Run("frames 2");
            return from;
        }

        /// <summary>
        /// The Google button (GAME_GOOGLE_ACCOUNT of the session), up to the recent server screen.
        /// </summary>
        public static void GoogleLogIn()
        {
            Click(LoginPanel + "GoogleLogin");
            WaitActive(RecentPanel + "EnterGame");
            GameSession.Run("frames 2");
        }

        /// <summary>
        /// From the recent server screen: enter the server, choose the first role (the session's Alpha) and enter
        /// the game, up to the main screen with the map loaded.
        /// </summary>
        public static void EnterGame()
        {
            Click(RecentPanel + "EnterGame");
            EnterWithRole();
        }

        /// <summary>
        /// From the role list: the first role into the game, up to the main screen with the map loaded.
        /// </summary>
        public static void EnterWithRole()
        {
            WaitActive(RolePanel + "Into");
            Click(RolePanel + "Roles/Role1");
            int from = GameSession.Server.Log.Count;
            Click(RolePanel + "Into");
            GameSession.Until(() => SentSince("c2gs_init_need", from), 20);
            GameSession.Until(() => !SceneHelper.bIsChangeScene && GameSession.Active("UIMain(Clone)")
                && GameSession.Text("UI Root/Camera/Anchor/Panel/Anchor(TopLeft)/HeadInfo/Name") == "Alpha", 20);
            GameSession.Run("frames 2");
        }
    }
}
