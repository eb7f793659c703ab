// Stand-in for the Unity engine: the player loop (frames, Start and Update, Invoke, coroutines, deferred
// Destroy, scene loading). Its public members are the host calls that the example and the tests make.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class PendingInvoke
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static bool building;
        static int? pendingScene;

        /// <summary>The length of one frame in seconds of real time.</summary>
        public const float FrameStep = 0.02f;

        /// <summary>Host call: true once Application.Quit was called.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Host call: every object of the loaded scenes, roots and children.</summary>
        public static IEnumerable<GameObject> AllObjects => objects.Where(o => !o.destroyed).ToArray();

        /// <summary>Host call: registers a scene of the build settings; its builder creates the scene's objects.</summary>
        public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        internal static int SceneIndex(string name)
        {
            foreach (var pair in scenes)
            {
                if (pair.Value.name == name) return pair.Key;
            }
            throw new ArgumentException("Scene '" + name + "' is not in the build settings");
        }

        internal static string SceneName(int index) => scenes[index].name;

        /// <summary>Host call: forgets every object, pending call, preference and clock, as a new start of the player.</summary>
        public static void Reset(string prefsPath = null)
        {
            foreach (GameObject go in objects.ToArray())
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            pendingScene = null;
            QuitRequested = false;
            SceneManager.Clear();
            Time.Reset();
            Input.Clear();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            AudioListener.volume = 1;
            QualitySettings.level = 0;
            PlayerPrefs.Open(prefsPath);
        }

        /// <summary>Host call: loads a scene now, as the player does at start.</summary>
        public static void LoadSceneNow(int buildIndex)
        {
            pendingScene = buildIndex;
            FinishLoad();
        }

        internal static void RequestLoad(int buildIndex)
        {
            // An index that was never registered throws here, whereas Unity's scene loading only
            // logs an error and loads nothing.
            if (!scenes.ContainsKey(buildIndex)) throw new ArgumentException("Scene " + buildIndex + " is not in the build settings");
            pendingScene = buildIndex;
        }

        /// <summary>Host call: sets the internet reachability that Application reports.</summary>
        public static void SetInternetReachability(NetworkReachability value) => Application.internetReachability = value;

        /// <summary>Host call: the key counts as released during the next frame.</summary>
        public static void ReleaseKey(KeyCode key) => Input.Release(key);

        /// <summary>Host call: runs frames of FrameStep seconds for that many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameStep));
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        /// <summary>Host call: one frame: a load requested between frames, Start, Update, the engine's own updates, Invoke,
        /// coroutines, async loads, Destroy, the scene load requested during the frame.</summary>
        public static void Frame()
        {
            FinishLoad();
            Time.Advance(FrameStep);
            Input.BeginFrame();
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.isActiveAndEnabled && mb.awoken && !mb.started && !Dying(mb))
                {
                    mb.started = true;
                    mb.Message("Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && mb.isActiveAndEnabled) mb.Message("Update");
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is Behaviour b) || b.enabled) c.EngineUpdate();
                }
            }
            RunInvokes();
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.Ready()) co.Step();
            }
            coroutines.RemoveAll(c => c.done);
            SceneManager.AdvanceAsync();
            Input.EndFrame();
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToArray())
            {
                destroys.Remove(d);
                DestroyNow(d.target);
            }
            FinishLoad();
        }

        /// <summary>An object destroyed in its Awake never starts.</summary>
        static bool Dying(MonoBehaviour mb) => destroys.Count > 0 && destroys.Exists(d => d.due <= Time.time && (d.target == mb || d.target == mb.gameObject));

        static void RunInvokes()
        {
            foreach (PendingInvoke call in invokes.OrderBy(i => i.due).ToArray())
            {
                if (call.due > Time.time || !invokes.Contains(call)) continue;
                if (call.owner.destroyed)
                {
                    invokes.Remove(call);
                    continue;
                }
                if (call.repeat > 0) call.due += call.repeat;
                else if (call.repeat == 0) call.due = Time.time + 0.0001f;
                else invokes.Remove(call);
                if (!call.owner.CallMessage(call.method, null, false))
                {
                    Debug.LogError("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.method + " couldn't be called.");
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new PendingInvoke { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (Coroutine co in coroutines.Where(c => which(c))) co.done = true;
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            if (target is null) return;
            destroys.Add((target, Time.time + Math.Max(0, delay)));
        }

        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject go)
            {
                if (go.activeInHierarchy) HierarchyActivationChanged(go, false);
                DestroyTree(go);
                go.transform.SetParent(null);
            }
            else if (target is Component c)
            {
                // A component destroyed on its own gets only OnDisable here; Unity would also send
                // OnDestroy to an awoken MonoBehaviour. Components destroyed with their whole
                // object do get it, in DestroyTree.
                if (c is MonoBehaviour mb && mb.isActiveAndEnabled) mb.Message("OnDisable");
                c.gameObject.components.Remove(c);
                Forget(c);
            }
            else
            {
                target.destroyed = true;
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken) mb.Message("OnDestroy");
                Forget(c);
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                behaviours.Remove(mb);
                invokes.RemoveAll(i => i.owner == mb);
                StopCoroutines(co => co.owner == mb);
            }
        }

        /// <summary>Awake on first activation, then OnEnable; on deactivation OnDisable and the coroutines stop.</summary>
        internal static void HierarchyActivationChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (nowActive) Awaken(c);
                else if (c is Behaviour b && b.enabled && !(c is MonoBehaviour mb && !mb.awoken)) b.EnabledChanged(false);
                if (!nowActive && c is MonoBehaviour stopped) StopCoroutines(co => co.owner == stopped);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) HierarchyActivationChanged(child.gameObject, nowActive);
            }
        }

        internal static void Awaken(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    mb.Message("Awake");
                }
                if (mb.enabled && mb.gameObject.activeInHierarchy) mb.Message("OnEnable");
            }
            else if (c is Behaviour b && b.enabled)
            {
                b.EnabledChanged(true);
            }
        }

        static void FinishLoad()
        {
            if (pendingScene == null) return;
            int index = pendingScene.Value;
            pendingScene = null;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToArray())
            {
                DestroyNow(go);
            }
            destroys.RemoveAll(d => d.target.destroyed);
            var before = new HashSet<GameObject>(objects);
            building = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                building = false;
            }
            Scene scene = SceneManager.Activate(index);
            foreach (GameObject go in objects.Where(o => !before.Contains(o) && o.transform.parent == null).ToArray())
            {
                if (go.activeInHierarchy) HierarchyActivationChanged(go, true);
            }
            SceneManager.RaiseLoaded(scene);
        }
    }
}
