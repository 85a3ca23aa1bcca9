// Stand-in for the Unity engine's runtime services: Time, Application, Resources, PlayerPrefs (a file), Input, Debug, yield types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float unscaledDeltaTime = 1f / 60f;
        public static float time;
        public static float realtimeSinceStartup;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        /// <summary>
        /// Always reports LinuxPlayer, whereas Unity reports the platform the player is actually
        /// running on.
        /// </summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            Engine.pendingAsync = new AsyncOperation { level = name };
            return Engine.pendingAsync;
        }

        /// <summary>
        /// Only logs the address; Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("[url] " + url);
        }

        /// <summary>
        /// Only logs and raises Engine.quitRequested; Unity's Quit shuts the running player down.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("[quit]");
            Engine.quitRequested = true;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// A prefab from Engine.Prefab is returned first. Otherwise a file at this path under a
        /// Resources folder beside the program comes back as a TextAsset, so the path must include
        /// the file's extension. A miss logs an error, whereas Unity's Resources.Load returns null
        /// silently and takes paths without extensions.
        /// </summary>
        public static Object Load(string path)
        {
            Object prefab = Engine.Prefab(path);
            if (prefab)
            {
                return prefab;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file))
            {
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            Debug.LogError("Resources.Load: nothing at " + path);
            return null;
        }
    }

    /// <summary>Saved to a JSON file on every change; the GAME_PREFS variable (or PlayerPrefs.file) names the file.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        public static string file = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "player.prefs";

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    Load();
                }
                return values;
            }
        }

        public static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(file) || string.IsNullOrWhiteSpace(File.ReadAllText(file)))
            {
                return;
            }
            foreach (KeyValuePair<string, JsonElement> kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
            {
                JsonElement v = kv.Value;
                values[kv.Key] = v.ValueKind == JsonValueKind.String ? v.GetString() : v.TryGetInt32(out int i) ? (object)i : (object)v.GetSingle();
            }
        }

        public static void Save()
        {
            File.WriteAllText(file, JsonSerializer.Serialize(Values));
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : Get(key, defaultValue);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
            {
                Save();
            }
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static string Dump()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                lines.Add(kv.Key + " = " + kv.Value);
            }
            lines.Sort(StringComparer.Ordinal);
            return string.Join("\n", lines);
        }
    }

    /// <summary>A key or mouse press made by the host (or a test) is seen for the one frame after it.</summary>
    public static class Input
    {
        static HashSet<object> pressed = new HashSet<object>();
        static HashSet<object> now = new HashSet<object>();

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void PressMouse(int button)
        {
            pressed.Add(button);
        }

        internal static void NextFrame()
        {
            now = pressed;
            pressed = new HashSet<object>();
        }

        internal static void Clear()
        {
            pressed.Clear();
            now.Clear();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return now.Contains(key);
        }

        /// <summary>
        /// Returns true on the same frame as GetKeyDown, after a Press, whereas Unity reports a
        /// key-up only on the frame the key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return now.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return now.Contains(button);
        }
    }

    public static class Debug
    {
        public static List<string> history = new List<string>();

        public static void Log(object message)
        {
            history.Add("" + message);
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Log("Error: " + message);
        }

        public static void LogException(Exception e)
        {
            Log("Exception: " + e);
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        internal float due;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string level;
        public float progress;
        public bool isDone;
    }
}
