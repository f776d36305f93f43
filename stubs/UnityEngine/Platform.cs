// Stand-in for UnityEngine's Time, Debug, Application, Screen, SystemInfo, PlayerPrefs and Handheld, with the
// enums they use. Time is the simulated clock of the frame loop; Debug writes to the console; the settings
// (persistentDataPath, screen size) come from EngineHost; PlayerPrefs are kept in the file PlayerPrefs.txt
// under Application.persistentDataPath (read on first use, written by Save and when the host quits).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        // Inside FixedUpdate, time and deltaTime give the fixed step's values, as in Unity.
        public static float time
        {
            get { return Runtime.s_inFixedUpdate ? Runtime.s_fixedTime : Runtime.s_time; }
        }

        public static float deltaTime
        {
            get { return Runtime.s_inFixedUpdate ? Runtime.s_fixedDeltaTime : Runtime.s_deltaTime; }
        }

        public static float fixedDeltaTime
        {
            get { return Runtime.s_fixedDeltaTime; }
            set { Runtime.s_fixedDeltaTime = value; }
        }

        // Follows the simulated clock too, so runs are repeatable.
        public static float realtimeSinceStartup
        {
            get { return Runtime.s_time; }
        }
    }

    public static class Debug
    {
        private static readonly object s_lock = new object();

        private static void Write(string level, object message)
        {
            lock (s_lock)
            {
                Console.WriteLine(level + (message == null ? "Null" : message.ToString()));
            }
        }

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: ", exception);
        }
    }

    public enum RuntimePlatform
    {
        Android = 11,
        LinuxPlayer = 13,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            // Always LinuxPlayer in this stub, whatever machine runs it; Unity reports the
            // platform the player actually runs on.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static NetworkReachability internetReachability
        {
            // Fixed at local-network reachability here, even with no connection; Unity reports the
            // device's current network state.
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(EngineHost.PersistentDataPath);
                return EngineHost.PersistentDataPath;
            }
        }

        // Asks the host to stop; the host sends OnApplicationQuit (EngineHost.QuitRequested, EngineHost.Quit).
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineHost.QuitRequested = true;
        }

        // No browser here: the address is only logged.
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Runtime.LoadLevel(levelName, false);
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            return Runtime.LoadLevel(levelName, true);
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return EngineHost.ScreenWidth; }
        }

        public static int height
        {
            get { return EngineHost.ScreenHeight; }
        }
    }

    public static class SystemInfo
    {
        private static string s_deviceId;

        // Stable for a machine: a hash of its name.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_deviceId == null)
                {
                    using (SHA1 sha = SHA1.Create())
                    {
                        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes("device:" + Environment.MachineName));
                        s_deviceId = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
                    }
                }
                return s_deviceId;
            }
        }

        public static string deviceModel
        {
            // Always "PC" here; Unity returns the model that the hardware reports.
            get { return "PC"; }
        }

        public static bool supportsImageEffects
        {
            // Always false here; Unity answers from what the graphics hardware supports.
            get { return false; }
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        // One line a key: key, "i" or "s", value; tab-separated, with \t \n \\ escaped.
        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length != 3)
                            {
                                continue;
                            }
                            string value = Unescape(parts[2]);
                            s_values[Unescape(parts[0])] = parts[1] == "i" ? (object)int.Parse(value) : value;
                        }
                    }
                }
                return s_values;
            }
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    i++;
                    sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i] == 'r' ? '\r' : s[i]);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
        }

        public static int GetInt(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            if (s_values == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in s_values)
            {
                sb.Append(Escape(pair.Key)).Append('\t').Append(pair.Value is int ? "i" : "s").Append('\t')
                    .Append(Escape(pair.Value.ToString())).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
    }

    public enum FullScreenMovieControlMode
    {
        Hidden = 3,
    }

    public enum FullScreenMovieScalingMode
    {
        Fill = 3,
    }

    public static class Handheld
    {
        // No movie is shown: returns at once, as after the movie's end.
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            Debug.Log("Handheld.PlayFullScreenMovie: " + path);
            return true;
        }
    }
}
