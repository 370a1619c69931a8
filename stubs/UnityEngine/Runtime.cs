// Stand-in for the game engine: time, input, screen, saved preferences, application and log.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    /// <summary>Taps and keys come from the host for one frame each.</summary>
    public static class Input
    {
        internal static Vector3? tap;
        internal static readonly HashSet<string> keys = new HashSet<string>();
        static readonly HashSet<string> held = new HashSet<string>();
        static bool mouseDown;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is ever down, for the one frame after a host tap; Unity also reports
            // the other mouse buttons.
            return button == 0 && mouseDown;
        }

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        public static void ResetInputAxes()
        {
            mouseDown = false;
            held.Clear();
        }

        internal static void BeginFrame()
        {
            mouseDown = tap.HasValue;
            if (tap.HasValue)
            {
                mousePosition = tap.Value;
            }
            held.UnionWith(keys);
            tap = null;
            keys.Clear();
        }

        internal static void Clear()
        {
            mouseDown = false;
            held.Clear();
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;

        public static int height { get; internal set; } = 1080;
    }

    /// <summary>Kept in memory for as long as the process runs, across relaunches of the scene.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum SystemLanguage
    {
        English,
        Russian
    }

    public static class Application
    {
        /// <summary>The device language; the host may set it.</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static void Quit()
        {
            // Only logs and sets Host.QuitCalled, and the process keeps running, unlike a Unity
            // player, which closes.
            Debug.Log("Application.Quit");
            Host.QuitCalled = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }
}
