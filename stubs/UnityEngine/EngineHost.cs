// Stand-in for the Unity engine's player loop: scenes, building, waking, frame stepping and destruction (host-side API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly Dictionary<string, Action> scenes = new();
        internal static readonly Dictionary<string, Object> resources = new();
        internal static readonly List<GameObject> objects = new();   // scene objects in creation order
        internal static readonly List<Coroutine> routines = new();
        internal static List<Component> pending = new();            // created while building, not woken yet
        static readonly List<(Object obj, float at)> doomed = new();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new();
        static int depth;
        internal static int serial, phase;                           // phase 1: in a frame before its end
        internal static string loadName;
        internal static AsyncOperation loadOp;

        public static Action<string> Log = m => Console.WriteLine("log: " + m);
        public static string PrefsFile;

        internal static bool building => depth > 0;
        internal static IEnumerable<GameObject> Scene() => objects.Where(g => !g.destroyed && !g.IsAsset).ToList();
        public static IEnumerable<GameObject> ActiveObjects => Scene().Where(g => g.activeInHierarchy).ToList();

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void RegisterResource(string path, Object asset)
        {
            resources[path] = asset;
            if (asset is GameObject g && !g.asset) MakePrefab(g);
        }

        public static void MakePrefab(GameObject root)
        {
            foreach (var g in root.Tree()) g.asset = true;
            objects.RemoveAll(g => g.asset);
        }

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build))
            {
                Log("error: Level '" + name + "' is not registered");
                return;
            }
            foreach (var g in Scene().Where(g => g.transform.parentRaw is null && !g.keep).ToList()) Kill(g);
            PlayerPrefs.Save();
            Application.loadedLevelName = name;
            Build(build);
            KillDue();   // what the scene's Awake destroyed is gone before its first Start
        }

        static void KillDue()
        {
            while (doomed.FirstOrDefault(d => d.at <= Time.time) is var d && d.obj is not null)
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
        }

        public static void Build(Action build)
        {
            depth++;
            try { build(); }
            finally { depth--; }
            if (depth > 0) return;
            var list = pending;
            pending = new List<Component>();
            foreach (var g in list.Select(c => c.gameObject).Distinct().OrderBy(g => g.serial).ToList())
                foreach (var c in g.components.ToArray())
                    if (c.held) { c.held = false; Refresh(c); }
        }

        public static void ReleaseMouseButton(int button) => Input.released.Add(button);

        public static void Step(float dt)
        {
            // One call is one frame of Start, Update, resumed coroutines, LateUpdate and
            // end-of-frame resumes; there is no FixedUpdate, physics, OnGUI or rendering, unlike
            // Unity's player loop.
            Time.Advance(dt);
            Input.up.Clear();
            Input.up.UnionWith(Input.released);
            Input.released.Clear();
            phase = 1;
            for (bool again = true; again;)
            {
                again = false;
                foreach (var m in Behaviours())
                    if (m.on && !m.startRan && !m.destroyed) { m.startRan = again = true; Message(m, "Start", null); }
            }
            foreach (var m in Behaviours()) if (m.on && m.startRan && !m.destroyed) Message(m, "Update", null);
            foreach (var c in routines.ToList()) if (!c.done && c.Ready) c.Resume();
            foreach (var m in Behaviours()) if (m.on && m.startRan && !m.destroyed) Message(m, "LateUpdate", null);
            phase = 2;
            foreach (var c in routines.ToList()) if (!c.done && c.wait is WaitForEndOfFrame && c.eof <= Time.frameCount) c.Resume();
            KillDue();
            if (loadName != null && (loadOp == null || loadOp.allowSceneActivation))
            {
                var (n, op) = (loadName, loadOp);
                loadName = null;
                loadOp = null;
                LoadScene(n);
                if (op != null) { op.isDone = true; op.progress = 1f; }
            }
            phase = 0;
            Input.up.Clear();
        }

        public static void Reset()
        {
            depth = 0;
            foreach (var g in Scene().Where(g => g.transform.parentRaw is null).ToList()) Kill(g);
            foreach (var g in objects)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            pending.Clear();
            doomed.Clear();
            depth = 0;
            loadName = null;
            loadOp = null;
            PlayerPrefs.Clear();
            Time.Reset();
            Application.loadedLevelName = "";
            Input.released.Clear();
            Input.up.Clear();
        }

        static List<MonoBehaviour> Behaviours() => Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        // Brings a component's callbacks in line with its state: Awake on first activity, OnEnable/OnDisable on change.
        internal static void Refresh(Component c)
        {
            var g = c.gameObject;
            if (c.held || c.destroyed || g.IsAsset) return;
            if (!c.awoken && g.activeInHierarchy)
            {
                c.awoken = true;
                if (c is MonoBehaviour m) Message(m, "Awake", null);
                if (c.destroyed) return;
            }
            bool on = g.activeInHierarchy && c.Wanted;
            if (on != c.on) { c.on = on; c.Switch(on); }
            if (!g.activeInHierarchy && c is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        internal static void RefreshTree(GameObject root)
        {
            foreach (var g in root.Tree().ToList())
                foreach (var c in g.components.ToArray()) Refresh(c);
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            if (obj) doomed.Add((obj, Time.time + t));
        }

        // Destroys at once: OnDisable, then OnDestroy (for woken scripts), for the whole tree of a GameObject.
        internal static void Kill(Object obj)
        {
            if (!obj) return;
            // A request to destroy a Transform is ignored without any message here, whereas Unity
            // reports an error for it.
            if (obj is Transform) return;
            var comps = obj is GameObject go ? go.Tree().SelectMany(g => g.components).ToList() : obj is Component one ? new List<Component> { one } : null;
            if (comps == null) { obj.destroyed = true; return; }
            foreach (var c in comps) if (c.on) { c.on = false; c.Switch(false); }
            foreach (var c in comps)
                if (c is MonoBehaviour m)
                {
                    if (m.awoken && !m.destroyed) Message(m, "OnDestroy", null);
                    m.StopAllCoroutines();
                }
            foreach (var c in comps) c.destroyed = true;
            if (obj is GameObject root)
            {
                foreach (var g in root.Tree()) g.destroyed = true;
                root.transform.parentRaw?.children.Remove(root.transform);
                objects.RemoveAll(g => g.destroyed);
            }
            else
            {
                var c = (Component)obj;
                c.gameObject.components.Remove(c);
            }
        }

        static MethodInfo[] Methods(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (var x = t; x != null && x != typeof(MonoBehaviour) && x != typeof(object); x = x.BaseType)
                list.AddRange(x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1 && !mi.ContainsGenericParameters));
            return methods[(t, name)] = list.ToArray();
        }

        // Calls a script's method by name like Unity's messages (most derived first; one parameter takes the argument).
        // A returned IEnumerator runs as a coroutine unless asked for.
        internal static object Message(MonoBehaviour target, string name, object arg, bool startRoutine = true)
        {
            foreach (var mi in Methods(target.GetType(), name))
            {
                var ps = mi.GetParameters();
                if (ps.Length == 1 && !(arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) continue;
                object result = null;
                try { result = mi.Invoke(target, ps.Length == 0 ? null : new[] { arg }); }
                catch (TargetInvocationException e) { LogException(e.InnerException); }
                if (startRoutine && result is IEnumerator r) return target.StartCoroutine(r);
                return result;
            }
            return null;
        }

        internal static void LogException(Exception e) => Log("error: " + e);
    }
}
