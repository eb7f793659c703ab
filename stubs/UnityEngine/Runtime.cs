// Stand-in for the Unity engine: Time, Input, Application, SceneManager, PlayerPrefs, Debug, settings and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        /// <summary>The host's clock, advanced by frames, never the wall clock.</summary>
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            realtimeSinceStartup += step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            deltaTime = 0;
            time = 0;
            realtimeSinceStartup = 0;
            frameCount = 0;
        }
    }

    /// <summary>
    /// Only these few keys exist here, while Unity's KeyCode also names letters, digits, arrows,
    /// mouse buttons and more.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> thisFrame = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key) => thisFrame.Contains(key);

        internal static void Release(KeyCode key) => released.Add(key);

        internal static void BeginFrame()
        {
            thisFrame.UnionWith(released);
            released.Clear();
        }

        internal static void EndFrame() => thisFrame.Clear();

        internal static void Clear()
        {
            released.Clear();
            thisFrame.Clear();
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        public static string bundleIdentifier = "com.example.sniper";
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName => SceneManager.GetActiveScene().name;

        /// <summary>
        /// Logs and sets a flag for the host to stop on, where a Unity player would close the
        /// application.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineHost.QuitRequested = true;
        }

        /// <summary>
        /// Only logs the address; no browser or handler is opened as in Unity.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static AsyncOperation LoadLevelAsync(int index) => SceneManager.LoadSceneAsync(index);
    }

    public static class QualitySettings
    {
        internal static int level;

        /// <summary>
        /// Only stores and logs the index; no rendering settings change as they would in Unity.
        /// </summary>
        public static void SetQualityLevel(int index)
        {
            level = index;
            Debug.Log("QualitySettings level " + index);
        }

        public static int GetQualityLevel() => level;
    }

    public static class AudioListener
    {
        /// <summary>
        /// Stored only; nothing is played here, so no sound is scaled by it.
        /// </summary>
        public static float volume = 1f;
    }

    public static class Debug
    {
        /// <summary>Host call: where the game's log goes (standard output unless set).</summary>
        public static Action<string> Output = Console.WriteLine;

        public static void Log(object message) => Output(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Output("Warning: " + message);
        public static void LogError(object message) => Output("Error: " + message);
    }

    /// <summary>Saved settings, written through to one file that the host chooses.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        internal static void Open(string file)
        {
            values.Clear();
            path = file;
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]);
                string value = Unescape(parts[2]);
                switch (parts[0])
                {
                    case "int": values[key] = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "float": values[key] = float.Parse(value, CultureInfo.InvariantCulture); break;
                    default: values[key] = value; break;
                }
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");

        static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        static void Save()
        {
            if (path == null) return;
            File.WriteAllLines(path, values.Select(p =>
                (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Escape(p.Key) + "\t" +
                Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Every set rewrites the whole file at once, while Unity keeps changes in memory until
        /// PlayerPrefs.Save or quit; this stub also has no public Save, DeleteKey or DeleteAll.
        /// </summary>
        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        /// <summary>Host call: the saved keys and values, in key order.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All => values.OrderBy(p => p.Key, StringComparer.Ordinal).ToArray();
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public readonly float height;
        public SpaceAttribute(float height) { this.height = height; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active = new Scene { buildIndex = -1, name = "" };
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => EngineHost.RequestLoad(sceneBuildIndex);
        public static void LoadScene(string sceneName) => EngineHost.RequestLoad(EngineHost.SceneIndex(sceneName));

        /// <summary>Progress rises over a few frames, then the scene loads at the end of that frame.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            EngineHost.SceneName(sceneBuildIndex);
            var op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            loading.Add(op);
            return op;
        }

        internal static void AdvanceAsync()
        {
            foreach (AsyncOperation op in loading.ToArray())
            {
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress < 0.9f) continue;
                loading.Remove(op);
                op.progress = 1f;
                op.isDone = true;
                EngineHost.RequestLoad(op.sceneIndex);
            }
        }

        internal static Scene Activate(int index)
        {
            loading.Clear();
            return active = new Scene { buildIndex = index, name = EngineHost.SceneName(index) };
        }

        /// <summary>
        /// Always reports Single mode, since this stub offers no additive load.
        /// </summary>
        internal static void RaiseLoaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);

        internal static void Clear()
        {
            sceneLoaded = null;
            loading.Clear();
            active = new Scene { buildIndex = -1, name = "" };
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}
