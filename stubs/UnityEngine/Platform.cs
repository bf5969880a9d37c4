// Stands in for the Unity engine's platform side: Input (set by the host each frame), Screen, Application, SystemInfo,
// Debug, Resources, PlayerPrefs (a text file), WWW (a local folder), EventSystems and Analytics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Ended
    }

    public struct Touch
    {
        public int fingerId { get; }
        public TouchPhase phase { get; }
        public Vector2 position { get; }
    }

    // The mouse and keys hold what the host set for the current frame; there are no touches and no tilt.
    public static class Input
    {
        static Vector3 mouse;
        static bool held;
        static bool wasHeld;
        static bool down;
        static bool up;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition => mouse;

        public static Vector3 acceleration => new Vector3(0, 0, 0);

        public static int touchCount => 0;

        public static void SetMouse(Vector3 screenPosition, bool held)
        {
            mouse = screenPosition;
            Input.held = held;
        }

        public static void PressKey(KeyCode key) => pressed.Add(key);

        internal static void BeginFrame()
        {
            down = held && !wasHeld;
            up = !held && wasHeld;
            wasHeld = held;
            keysDown.Clear();
            keysDown.UnionWith(pressed);
            pressed.Clear();
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        /// <summary>
        /// Only the left button (0) is tracked, and the others always read false, while Unity
        /// reports each button.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static Touch GetTouch(int index) => new Touch();
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        WindowsPlayer,
        OSXEditor,
        OSXPlayer,
        LinuxEditor,
        Android,
        IPhonePlayer,
        WP8Player
    }

    public enum SystemLanguage
    {
        English,
        Russian,
        Portuguese
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static bool isShowingSplashScreen => false;

        public static void Quit() => Engine.Quit();

        /// <summary>
        /// The address is printed rather than opened in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("url: " + url);
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The identifier comes from the DEVICE_ID variable or a fixed fallback, not from the
        /// device as in Unity.
        /// </summary>
        public static string deviceUniqueIdentifier => Environment.GetEnvironmentVariable("DEVICE_ID") ?? "device-0001";

        public static bool supportsAccelerometer => false;
    }

    public static class Debug
    {
        /// <summary>
        /// Warnings and errors go to standard output like any other message, with no level and no
        /// stack trace, unlike Unity's console.
        /// </summary>
        public static void LogWarning(object message) => Write(message);

        public static void LogError(object message) => Write(message);

        public static void LogErrorFormat(string format, params object[] args) => Write(string.Format(format, args));

        internal static void Write(object message) => Console.Out.WriteLine(message == null ? "Null" : message.ToString());
    }

    public static class Resources
    {
        // A prefab the host registered under that name.
        public static Object Load(string path) => Engine.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;

        // Inactive objects too, but no prefabs.
        public static T[] FindObjectsOfTypeAll<T>()
        {
            var found = new List<T>();
            foreach (Component c in Engine.components)
            {
                if (c is T t && !c.destroyed)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }
    }

    // Kept in the file named by the environment variable PREFS: one line a key, key<TAB>value, keys sorted.
    public static class PlayerPrefs
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        static SortedDictionary<string, string> values;

        static SortedDictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new SortedDictionary<string, string>(StringComparer.Ordinal);
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                            {
                                values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                            }
                        }
                    }
                }
                return values;
            }
        }

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PREFS");
                return string.IsNullOrEmpty(path) ? "prefs.txt" : path;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        /// <summary>
        /// Values of each kind share one string store here, so a key set with SetString reads
        /// through GetInt whenever its text parses, while Unity's typed store gives the default for
        /// a key saved as another type.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0)
        {
            return int.TryParse(GetString(key, null), NumberStyles.Integer, Invariant, out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return float.TryParse(GetString(key, null), NumberStyles.Float, Invariant, out float f) ? f : defaultValue;
        }

        /// <summary>
        /// Each change rewrites the whole file at once, while Unity keeps changes in memory until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
            Save();
        }

        public static void SetInt(string key, int value) => SetString(key, value.ToString(Invariant));

        public static void SetFloat(string key, float value) => SetString(key, value.ToString("R", Invariant));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values)
            {
                lines.Add(Escape(pair.Key) + "\t" + Escape(pair.Value));
            }
            File.WriteAllLines(FilePath, lines);
        }

        // Backslashes, tabs and line breaks are escaped so that each key stays on one line.
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            var result = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char next = s[++i];
                    c = next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next;
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }

    // Reads the address's last part from the folder named by the environment variable SITE (default stubs/site);
    // as a download does, it is done from the next frame on.
    public class WWW
    {
        readonly int frame = Engine.frameCount;

        public WWW(string url)
        {
            string folder = Environment.GetEnvironmentVariable("SITE");
            string file = Path.Combine(string.IsNullOrEmpty(folder) ? "stubs/site" : folder, url.Substring(url.LastIndexOf('/') + 1));
            if (File.Exists(file))
            {
                text = File.ReadAllText(file);
            }
            else
            {
                text = "";
                error = "404 Not Found";
            }
        }

        public bool isDone => Engine.frameCount > frame;

        public string text { get; }
        public string error { get; }
    }
}

namespace UnityEngine.EventSystems
{
    // The pointer is over UI only when the host says so.
    public class EventSystem
    {
        public static bool pointerOverUI;

        public static EventSystem current { get; } = new EventSystem();

        public bool IsPointerOverGameObject() => pointerOverUI;

        public bool IsPointerOverGameObject(int pointerId) => pointerOverUI;
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        // Prints "analytics: <name> k=v, k=v".
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var pairs = new List<string>();
            foreach (KeyValuePair<string, object> pair in eventData)
            {
                pairs.Add(pair.Key + "=" + pair.Value);
            }
            Console.WriteLine(("analytics: " + customEventName + " " + string.Join(", ", pairs)).TrimEnd());
        }
    }
}

// The scripts import these namespaces but use none of their types; a namespace exists for another assembly only
// through a type in it.
namespace UnityEngine.Advertisements
{
    static class Marker
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    static class Marker
    {
    }
}
