using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Game.Tests.CollectionsByName", "Game.Tests")]

namespace Game.Tests
{
    /// <summary>
    /// One game serves every test, so the test classes run in one fixed order, by name, and not in a new order each run.
    /// </summary>
    public class CollectionsByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
        }
    }

    /// <summary>
    /// The game runs once in the test process, started the way the player starts it (stubs/Player) with the server
    /// stand-in in the same process. EnterGame plays the start path to the main screen once, the first time a test asks,
    /// and keeps what that path showed on the way in StartPath; the tests then drive the game with the player's commands.
    /// </summary>
    public static class GameSession
    {
        private static bool s_started;
        private static bool s_inGame;

        /// <summary>
        /// What the start path showed on the way: the consent after Confirm with one box ticked, the hint for an
        /// empty role name, the roles before and after a deletion.
        /// </summary>
        public static readonly Dictionary<string, string> StartPath = new Dictionary<string, string>();

        public static Server Server
        {
            get { return Player.Program.Server; }
        }

        public static void Start()
        {
            if (s_started)
            {
                return;
            }
            s_started = true;
            string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data);
            Environment.SetEnvironmentVariable("GAME_GOOGLE_ACCOUNT", "tester");
            Player.Program.Start(new[] { "--server", Path.Combine(AppContext.BaseDirectory, "login-to-game.json") });
        }

        /// <summary>
        /// Plays the start path: consent (Confirm with one box ticked, then both), sign-in, the recent server, an empty
        /// role name, two roles made and the second deleted, then the first one into the game, up to the main screen.
        /// </summary>
        public static void EnterGame()
        {
            Start();
            if (s_inGame)
            {
                return;
            }
            s_inGame = true;
            Until(() => Active("UIBangziProtocol(Clone)/Confirm"));
            // BangziProtocol starts (and hears Confirm) on the frame after the panel shows.
            Run("frames 1", "click \"UIBangziProtocol(Clone)/LeftBox\"", "click \"UIBangziProtocol(Clone)/Confirm\"", "frames 2");
            StartPath["consent with one box"] = Active("UIBangziProtocol(Clone)") ? "open" : "closed";
            Run("click \"UIBangziProtocol(Clone)/RightBox\"",
                "click \"UIBangziProtocol(Clone)/Confirm\"", "frames 2", "click \"UILogin(Clone)/MineLogin/GoogleLogin\"");
            Until(() => Active("UIRecentServer(Clone)/EnterGame"));
            Run("click \"UIRecentServer(Clone)/EnterGame\"");
            Until(() => Active("UICreateRole(Clone)/Create"));

            Run("type \"UICreateRole(Clone)/Name\" ", "click \"UICreateRole(Clone)/Create\"");
            Until(() => Active("UICommonHint(Clone)/Text"));
            StartPath["empty name hint"] = Text("UICommonHint(Clone)/Text");
            Run("click \"UICommonHint(Clone)/Center\"");

            CreateRole("Alpha");
            Run("click \"UIChoiceRole(Clone)/Roles/Role2\"");
            Until(() => Active("UICreateRole(Clone)/Create"));
            CreateRole("Beta");
            StartPath["roles"] = Text("UIChoiceRole(Clone)/Roles/Role1/Role/Name") + "," + Text("UIChoiceRole(Clone)/Roles/Role2/Role/Name");
            Run("click \"UIChoiceRole(Clone)/Roles/Role2\"", "click \"UIChoiceRole(Clone)/Delete\"");
            Until(() => Active("UICommonHint(Clone)/Right"));
            Run("click \"UICommonHint(Clone)/Right\"");
            Until(() => !Active("UIChoiceRole(Clone)/Roles/Role2/Role"));
            StartPath["roles after delete"] = Text("UIChoiceRole(Clone)/Roles/Role1/Role/Name");

            Run("click \"UIChoiceRole(Clone)/Roles/Role1\"", "click \"UIChoiceRole(Clone)/Into\"");
            Until(() => Server.Log.Exists(e => e.Name == "c2gs_heart_beat"), 20);
        }

        private static void CreateRole(string name)
        {
            int from = Server.Log.Count;
            Run("type \"UICreateRole(Clone)/Name\" " + name, "click \"UICreateRole(Clone)/Create\"");
            Until(() => Server.Log.Count > from && Active("UIChoiceRole(Clone)/Into"));
            Run("frames 2");
        }

        /// <summary>
        /// Runs the player's commands (frames, seconds, click, type, call, push), as a command file would.
        /// </summary>
        public static void Run(params string[] commands)
        {
            foreach (string command in commands)
            {
                Player.Program.Execute(command);
            }
        }

        /// <summary>
        /// Plays frames until the condition holds; fails the test after the given seconds.
        /// </summary>
        public static void Until(Func<bool> condition, double seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "the game did not get there in " + seconds + " s");
                Run("frames 1");
            }
        }

        /// <summary>
        /// Plays the seconds' frames (30 a second) without waiting for the clock, as the player's --fast does.
        /// </summary>
        public static void Unpaced(int seconds)
        {
            for (int i = 0; i < seconds * 30; i++)
            {
                UnityEngine.EngineHost.Frame(1f / 30f);
            }
        }

        public static GameObject Find(string path)
        {
            return Player.Program.Find(path);
        }

        public static bool Active(string path)
        {
            GameObject go = Find(path);
            return go != null && go.activeInHierarchy;
        }

        public static string Text(string path)
        {
            GameObject go = Find(path);
            return go == null ? null : go.GetComponent<UILabel>().text;
        }

        /// <summary>
        /// The first message of that name the client sent after the given log position, waiting for it.
        /// </summary>
        public static LogEntry Sent(string name, int from)
        {
            LogEntry entry = null;
            Until(() =>
            {
                List<LogEntry> log = Server.Log;
                entry = log.Skip(from).FirstOrDefault(e => e.Kind == LogKind.Received && e.Name == name);
                return entry != null;
            });
            return entry;
        }
    }
}
