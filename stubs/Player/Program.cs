// The host's part of the game (what Unity's player does): sets the login address, builds the start scene's
// objects that the game looks up (StartScene.prefab: "UI Root" with its camera, anchors and splash screen; a
// main camera; the "WinMain" object with the game's WinMain), then plays frames through EngineHost and takes
// commands, one a line, from a script file or standard input.
//
// Usage: Player [SCRIPT] [--server SERVERSCRIPT] [--ip ADDRESS] [--port PORT] [--fps N] [--fast]
//   login address: --ip / GAME_SERVER_IP (default 127.0.0.1), --port / GAME_SERVER_PORT (default: Game.Port),
//   set into Game.IP, Game.Port and Define.IP; --server starts the server stand-in (stubs/GameServer) in this
//   process on 127.0.0.1 with that script, on free ports, and points the login address at it; its log goes to
//   the console; a frame is 1/N simulated seconds (default 30 a second); frames
//   are paced to the wall clock unless --fast. With a script or redirected input the frames run only when a
//   command says so; typed at a terminal, frames keep playing between commands.
// Commands (PATH: object names joined by '/', starting at a root or at any object; quote it when it has
// spaces and more words follow; a name below the first written NAME#N takes the N-th child of that name,
// for list rows cloned from one template):
//   frames N          play N frames
//   seconds S         play S seconds of frames
//   click PATH        NGUI's click: SendMessage("OnClick") to the object (UIButton, UIEventListener, UIToggle)
//   press PATH down|up  NGUI's press: OnPress(true/false) to the object, the touch at the screen's centre;
//                     from down to up Input holds that touch (Began, at the release Ended, then none)
//   drag PATH DX DY   NGUI's drag: OnDrag((DX, DY)) to the object (screen pixels moved since the last drag)
//   drop PATH ONTO    NGUI's drag and drop: OnDragStart to the object, then OnDragEnd to what it drags,
//                     with the object at ONTO under the touch (UICamera.hoveredObject)
//   type PATH TEXT    sets the value of the object's UIInput
//   slide PATH VALUE  sets the value (0 to 1) of the object's UISlider, as dragging its thumb there would
//   call PATH METHOD  SendMessage(METHOD) to the object, as a prefab's EventDelegate would call it
//   push {"NAME": {fields}}  with --server: the server sends that message to the client (fields as in a script)
//   disconnect login|game  with --server: the server closes the client's connection to that server
//   show [PATH]       prints the active hierarchy (all roots or PATH): each object's components with the
//                     label text, sprite name and value (toggle, input, slider) they have
//   quit              OnApplicationQuit, then exit (also at the end of the input, or after Application.Quit)
// click, press, drag and drop reach no object whose collider is disabled (UIButton.isEnabled false), as
// NGUI's touches do not; they say so. Lines that are empty or start with # are skipped.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        private static float s_frameTime = 1f / 30f;
        private static bool s_paced = true;
        private static readonly Stopwatch s_clock = Stopwatch.StartNew();
        private static double s_nextFrameAt;
        private static GameServer.Server s_server;

        /// <summary>
        /// The server stand-in hosted with --server, or null.
        /// </summary>
        public static GameServer.Server Server
        {
            get { return s_server; }
        }

        public static int Main(string[] args)
        {
            string script = Start(args);
            TextReader input = script != null ? new StreamReader(script, Encoding.UTF8) : Console.In;
            bool interactive = script == null && !Console.IsInputRedirected;
            if (interactive)
            {
                RunInteractive(input);
            }
            else
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    string command = line.Trim();
                    if (command.Length == 0 || command.StartsWith("#"))
                    {
                        continue;
                    }
                    Console.WriteLine("> " + command);
                    if (!Execute(command))
                    {
                        break;
                    }
                }
            }
            Quit();
            return 0;
        }

        /// <summary>
        /// Takes the options, starts the server stand-in if asked, sets the login address and builds the start
        /// scene; returns the command file named, or null. Tests start the game through this and Execute.
        /// </summary>
        public static string Start(string[] args)
        {
            string script = null;
            string ip = Environment.GetEnvironmentVariable("GAME_SERVER_IP");
            string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--ip":
                        ip = args[++i];
                        break;
                    case "--port":
                        port = args[++i];
                        break;
                    case "--fps":
                        s_frameTime = 1f / float.Parse(args[++i], CultureInfo.InvariantCulture);
                        break;
                    case "--fast":
                        s_paced = false;
                        break;
                    case "--server":
                        s_server = new GameServer.Server(GameServer.Script.Load(args[++i]), 0, 0);
                        s_server.LogWriter = Console.Out;
                        s_server.Start();
                        ip = GameServer.Server.c_address;
                        port = s_server.LoginPort.ToString(CultureInfo.InvariantCulture);
                        break;
                    default:
                        script = args[i];
                        break;
                }
            }
            SetLoginAddress(string.IsNullOrEmpty(ip) ? "127.0.0.1" : ip, port);
            BuildStartScene();
            return script;
        }

        // Frames keep playing while the user types; each line read runs between two frames.
        private static void RunInteractive(TextReader input)
        {
            BlockingCollection<string> lines = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();
            while (!lines.IsCompleted)
            {
                string line;
                while (lines.TryTake(out line))
                {
                    string command = line.Trim();
                    if (command.Length > 0 && !command.StartsWith("#") && !Execute(command))
                    {
                        return;
                    }
                }
                if (!PlayFrames(1))
                {
                    return;
                }
            }
        }

        private static void SetLoginAddress(string ip, string port)
        {
            Type game = Type.GetType("Game, Game");
            if (game == null)
            {
                Console.WriteLine("Player: class Game not found; login address not set");
                return;
            }
            FieldInfo portField = game.GetField("Port", BindingFlags.Public | BindingFlags.Static);
            int portNumber = string.IsNullOrEmpty(port) ? (int)portField.GetValue(null) : int.Parse(port, CultureInfo.InvariantCulture);
            game.GetField("IP", BindingFlags.Public | BindingFlags.Static).SetValue(null, ip);
            portField.SetValue(null, portNumber);
            Type define = Type.GetType("Define, Game");
            FieldInfo defineIp = define == null ? null : define.GetField("IP", BindingFlags.Public | BindingFlags.Static);
            if (defineIp != null)
            {
                defineIp.SetValue(null, ip);
            }
            Console.WriteLine("Player: login address " + ip + ":" + portNumber);
        }

        private static void BuildStartScene()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "StartScene.prefab");
            GameObject ui = (GameObject)UnityEngine.Object.Instantiate(EngineHost.ParsePrefab(File.ReadAllText(file, Encoding.UTF8), file));
            ui.name = "UI Root";

            GameObject mainCamera = new GameObject("Main Camera");
            mainCamera.tag = "MainCamera";
            mainCamera.AddComponent<Camera>();

            Type winMain = Type.GetType("WinMain, Game");
            if (winMain == null)
            {
                Console.WriteLine("Player: class WinMain not found");
                return;
            }
            new GameObject("WinMain").AddComponent(winMain);
        }

        // Plays frames; false when the game asked to quit.
        private static bool PlayFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (s_paced)
                {
                    double wait = s_nextFrameAt - s_clock.Elapsed.TotalSeconds;
                    if (wait > 0)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(wait));
                    }
                    s_nextFrameAt = Math.Max(s_nextFrameAt, s_clock.Elapsed.TotalSeconds - s_frameTime) + s_frameTime;
                }
                EngineHost.Frame(s_frameTime);
                if (EngineHost.QuitRequested)
                {
                    Console.WriteLine("Player: the game asked to quit");
                    return false;
                }
            }
            return true;
        }

        public static void Quit()
        {
            EngineHost.Quit();
            if (s_server != null)
            {
                s_server.Stop();
            }
        }

        // Runs one command; false to stop.
        public static bool Execute(string line)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            try
            {
                switch (verb)
                {
                    case "frames":
                        return PlayFrames(int.Parse(rest, CultureInfo.InvariantCulture));
                    case "seconds":
                        return PlayFrames((int)Math.Ceiling(float.Parse(rest, CultureInfo.InvariantCulture) / s_frameTime - 1e-4));
                    case "click":
                        Click(Unquote(rest));
                        return true;
                    case "press":
                    case "drag":
                    case "drop":
                        Touch(verb, rest);
                        return true;
                    case "type":
                        string path;
                        string text;
                        SplitPath(rest, out path, out text);
                        SetValue("type", path, "UIInput", text);
                        return true;
                    case "slide":
                        SplitPath(rest, out path, out text);
                        SetValue("slide", path, "UIProgressBar", float.Parse(text, CultureInfo.InvariantCulture));
                        return true;
                    case "call":
                        int last = rest.LastIndexOf(' ');
                        if (last < 0)
                        {
                            Console.WriteLine("call: PATH METHOD");
                            return true;
                        }
                        Call(Unquote(rest.Substring(0, last)), rest.Substring(last + 1).Trim());
                        return true;
                    case "show":
                        Show(Unquote(rest));
                        return true;
                    case "push":
                        s_server.Push(rest);
                        return true;
                    case "disconnect":
                        s_server.Disconnect(rest == "login" ? GameServer.Channel.Login : GameServer.Channel.Game);
                        return true;
                    case "quit":
                        return false;
                    default:
                        Console.WriteLine("unknown command: " + verb);
                        return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(verb + ": " + e.Message);
                return true;
            }
        }

        private static string Unquote(string text)
        {
            text = text.Trim();
            return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
        }

        // PATH is the quoted part, or else the first word; the rest is the text.
        private static void SplitPath(string rest, out string path, out string text)
        {
            int end;
            if (rest.StartsWith("\""))
            {
                end = rest.IndexOf('"', 1);
                path = end < 0 ? rest.Substring(1) : rest.Substring(1, end - 1);
                end = end < 0 ? rest.Length : end + 1;
            }
            else
            {
                end = rest.IndexOf(' ');
                end = end < 0 ? rest.Length : end;
                path = rest.Substring(0, end);
            }
            text = end < rest.Length ? rest.Substring(end + 1) : "";
        }

        // The object at PATH: its first name is looked for among the roots, then anywhere in the scene
        // (active or not); the rest of the path is followed down from there.
        public static GameObject Find(string path)
        {
            path = path.Trim('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? null : path.Substring(slash + 1);
            List<Transform> candidates = new List<Transform>();
            foreach (GameObject root in EngineHost.GetRootObjects())
            {
                candidates.Add(root.transform);
            }
            for (int i = 0; i < candidates.Count; i++)
            {
                foreach (Transform child in candidates[i])
                {
                    candidates.Add(child);
                }
            }
            foreach (Transform t in candidates)
            {
                if (t.name != first)
                {
                    continue;
                }
                Transform found = rest == null ? t : FindChild(t, rest);
                if (found != null)
                {
                    return found.gameObject;
                }
            }
            return null;
        }

        // Transform.Find, where a segment NAME#N takes the N-th child named NAME (1-based).
        private static Transform FindChild(Transform parent, string path)
        {
            if (path.IndexOf('#') < 0)
            {
                return parent.Find(path);
            }
            Transform current = parent;
            foreach (string segment in path.Split('/'))
            {
                int hash = segment.LastIndexOf('#');
                string name = hash < 0 ? segment : segment.Substring(0, hash);
                int wanted = hash < 0 ? 1 : int.Parse(segment.Substring(hash + 1), CultureInfo.InvariantCulture);
                Transform next = null;
                foreach (Transform child in current)
                {
                    if (child.name == name && --wanted == 0)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        private static GameObject FindActive(string command, string path)
        {
            GameObject go = Find(path);
            if (go == null)
            {
                Console.WriteLine(command + ": no object " + path);
                return null;
            }
            if (!go.activeInHierarchy)
            {
                Console.WriteLine(command + ": " + path + " is not active");
                return null;
            }
            return go;
        }

        // The active object at PATH that NGUI's touch reaches: none whose collider is disabled
        // (UIButton.isEnabled false).
        private static GameObject FindTouchable(string command, string path)
        {
            GameObject go = FindActive(command, path);
            Collider col = go == null ? null : go.GetComponent<Collider>();
            if (col != null && !col.enabled)
            {
                Console.WriteLine(command + ": " + path + " has its collider disabled");
                return null;
            }
            return go;
        }

        private static void Click(string path)
        {
            GameObject go = FindTouchable("click", path);
            if (go != null)
            {
                go.SendMessage("OnClick");
            }
        }

        // press PATH down|up, drag PATH DX DY, drop PATH ONTO: the events NGUI's UICamera sends to the widget
        // under the touch.
        private static void Touch(string verb, string rest)
        {
            string path;
            string args;
            SplitPath(rest, out path, out args);
            GameObject go = FindTouchable(verb, path);
            if (go == null)
            {
                return;
            }
            if (verb == "drop")
            {
                GameObject onto = FindTouchable(verb, Unquote(args));
                if (onto == null)
                {
                    return;
                }
                UICamera.currentTouch = new UICamera.MouseOrTouch();
                UICamera.currentTouch.dragged = go;
                go.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
                UICamera.hoveredObject = onto;
                UICamera.currentTouch.dragged.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
                UICamera.hoveredObject = null;
                return;
            }
            string[] words = args.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (verb == "press")
            {
                bool down = words.Length > 0 && words[0] == "down";
                UICamera.currentTouch = new UICamera.MouseOrTouch();
                UICamera.currentTouch.pos = new Vector2(Screen.width / 2, Screen.height / 2);
                EngineHost.SetTouches(new Touch { position = UICamera.currentTouch.pos, phase = down ? TouchPhase.Began : TouchPhase.Ended });
                go.SendMessage("OnPress", down, SendMessageOptions.DontRequireReceiver);
                if (!down)
                {
                    EngineHost.SetTouches();
                }
                return;
            }
            Vector2 delta = new Vector2(float.Parse(words[0], CultureInfo.InvariantCulture), float.Parse(words[1], CultureInfo.InvariantCulture));
            go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        }

        // type PATH TEXT (UIInput), slide PATH VALUE (UISlider, a UIProgressBar): sets the widget's value.
        private static void SetValue(string verb, string path, string widget, object value)
        {
            GameObject go = FindActive(verb, path);
            if (go == null)
            {
                return;
            }
            foreach (Component c in go.GetComponents<Component>())
            {
                if (IsOrDerives(c.GetType(), widget))
                {
                    c.GetType().GetProperty("value", BindingFlags.Public | BindingFlags.Instance).SetValue(c, value, null);
                    return;
                }
            }
            Console.WriteLine(verb + ": " + path + " has no " + widget);
        }

        private static bool IsOrDerives(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        private static void Call(string path, string method)
        {
            GameObject go = FindActive("call", path);
            if (go != null)
            {
                go.SendMessage(method);
            }
        }

        private static void Show(string path)
        {
            if (path.Length == 0)
            {
                foreach (GameObject root in EngineHost.GetRootObjects())
                {
                    if (root.activeSelf)
                    {
                        Show(root, 0);
                    }
                }
                return;
            }
            GameObject go = Find(path);
            if (go == null)
            {
                Console.WriteLine("show: no object " + path);
                return;
            }
            Show(go, 0);
        }

        private static void Show(GameObject go, int depth)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(' ', depth * 2).Append(go.name);
            if (!go.activeInHierarchy)
            {
                sb.Append(" [inactive]");
            }
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is Transform)
                {
                    continue;
                }
                sb.Append("  ").Append(c.GetType().Name);
                Behaviour b = c as Behaviour;
                if (b != null && !b.enabled)
                {
                    sb.Append("(disabled)");
                }
                AppendValue(sb, c, "text", "text");
                AppendValue(sb, c, "spriteName", "sprite");
                AppendValue(sb, c, "value", "value");
            }
            Console.WriteLine(sb.ToString());
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Show(child.gameObject, depth + 1);
                }
            }
        }

        private static void AppendValue(StringBuilder sb, Component c, string property, string label)
        {
            PropertyInfo p = c.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance);
            if (p == null || !p.CanRead || p.GetIndexParameters().Length != 0)
            {
                return;
            }
            object value;
            try
            {
                value = p.GetValue(c, null);
            }
            catch (Exception)
            {
                return;
            }
            if (value is string)
            {
                sb.Append(' ').Append(label).Append("=\"").Append(((string)value).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\"", "\\\"")).Append('"');
            }
            else if (value is bool || value is float || value is int)
            {
                sb.Append(' ').Append(label).Append('=').Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }
    }
}
