// Stand-in for Unity's player loop (Unity is not available here). Not a Unity API: the start (host/)
// and the tests drive frames through it. Each frame: Start, FixedUpdate steps with the 2D physics,
// Update, coroutines, the events of the clips playing, Start of the scripts that came during them,
// LateUpdate, then the deferred Destroy with OnDestroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Component> behaviours = new List<Component>();
        static readonly List<Component> animations = new List<Component>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static int awakeSuspended;
        internal static int buildingTemplate;
        internal static int frameCount;
        static float fixedTimeLeft;

        /// <summary>Each line worth showing a player: logs, scene loads, sounds, reports to services.</summary>
        public static event Action<string> Reported;

        /// <summary>Exceptions thrown by the scripts; Unity logs them and goes on, and so does this loop.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static int FrameCount { get { return frameCount; } }

        public static void Report(string line)
        {
            if (Reported != null) Reported(line);
            else Console.WriteLine(line);
        }

        internal static void ReportException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Errors.Add(e);
            Report("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>Builds objects as templates (prefab assets): outside the scene, never awakened nor updated.</summary>
        public static GameObject Template(Func<GameObject> build)
        {
            buildingTemplate++;
            try { return build(); }
            finally { buildingTemplate--; }
        }

        /// <summary>Builds objects of the scene and awakens them all together once built, as a scene load does.</summary>
        public static void Build(Action build)
        {
            SuspendAwake();
            try { build(); }
            finally { ResumeAwake(); }
        }

        internal static void SuspendAwake() { awakeSuspended++; }

        internal static void ResumeAwake()
        {
            if (--awakeSuspended > 0) return;
            while (pendingAwake.Count > 0)
            {
                Component[] batch = pendingAwake.ToArray();
                pendingAwake.Clear();
                foreach (Component c in batch) Awaken(c);
            }
        }

        internal static void Register(Component c)
        {
            Changed();
            if (c is MonoBehaviour) behaviours.Add(c);
            else if (c is Animation || c is Animator) animations.Add(c);
            if (awakeSuspended > 0) pendingAwake.Add(c);
            else Awaken(c);
        }

        static void Awaken(Component c)
        {
            if (c.destroyed || c.awoken || !c.gameObject.activeInHierarchy) return;
            c.awoken = true;
            Send(c, "Awake");
            if (c is Behaviour b && b.enabledValue && !c.destroyed) Send(c, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (Transform t in Transform.Walk(go.transform, false))
                foreach (Component c in t.gameObject.components.ToArray())
                {
                    if (!c.awoken) Awaken(c);
                    else if (c is Behaviour b && b.enabledValue) Send(c, "OnEnable");
                }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform t in Transform.Walk(go.transform, true))
                foreach (Component c in t.gameObject.components)
                {
                    if (c is Behaviour b && b.enabledValue && c.awoken) Send(c, "OnDisable");
                    if (c is MonoBehaviour m) m.StopAllCoroutines();
                }
        }

        /// <summary>The scene's root objects, in order, for the start's print command.</summary>
        public static GameObject[] Roots() { return roots.ToArray(); }

        static List<GameObject> sceneObjects;
        static List<Component> sceneComponents;
        static List<Collider2D> sceneColliders;

        /// <summary>The scene's objects or components have changed: the lists below are made again when next asked for.</summary>
        internal static void Changed()
        {
            sceneObjects = null;
            sceneComponents = null;
            sceneColliders = null;
        }

        /// <summary>Every object of the scene, depth first from the roots in order.</summary>
        internal static List<GameObject> SceneObjects()
        {
            if (sceneObjects != null) return sceneObjects;
            var list = new List<GameObject>();
            var stack = new Stack<Transform>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                list.Add(t.gameObject);
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
            return sceneObjects = list;
        }

        /// <summary>Every collider of the scene, in the same order.</summary>
        internal static List<Collider2D> Colliders()
        {
            if (sceneColliders != null) return sceneColliders;
            var list = new List<Collider2D>();
            foreach (Component c in Components())
                if (c is Collider2D col) list.Add(col);
            return sceneColliders = list;
        }

        /// <summary>Every component of the scene, in the same order.</summary>
        internal static List<Component> Components()
        {
            if (sceneComponents != null) return sceneComponents;
            var list = new List<Component>();
            foreach (GameObject go in SceneObjects())
                foreach (Component c in go.components)
                    if (!c.destroyed) list.Add(c);
            return sceneComponents = list;
        }

        static MethodInfo FindMessage(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (messages.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            messages[key] = found;
            return found;
        }

        /// <summary>Calls a Unity message on a component if its script has a method of that exact name.</summary>
        internal static bool Send(Component c, string message, object arg = null)
        {
            MethodInfo m = FindMessage(c.GetType(), message);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is System.Collections.IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (Exception e)
            {
                ReportException(e);
            }
            return true;
        }

        /// <summary>Sends a message to every script of an object, as the physics does with its contacts.</summary>
        internal static void SendToObject(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.isActiveAndEnabled && !c.destroyed) Send(c, message, arg);
        }

        internal static void ScheduleDestroy(Object obj, float when)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, when));
        }

        static bool Updatable(Component c)
        {
            return !c.destroyed && c.awoken && ((Behaviour)c).isActiveAndEnabled;
        }

        /// <summary>Runs one frame of 1/60 s, scaled by Time.timeScale.</summary>
        public static void Step() { Step(null); }

        /// <summary>
        /// Runs one frame in which the action runs where Unity fires animation events: after Update
        /// and the coroutines, before LateUpdate and the deferred Destroy. Not a Unity API.
        /// </summary>
        public static void Step(Action animationEvents)
        {
            frameCount++;
            Time.deltaTimeValue = Time.frameTime * Time.timeScale;
            Time.timeValue += Time.deltaTimeValue;
            Component[] current = behaviours.ToArray();
            foreach (Component c in current)
                if (!c.started && Updatable(c)) { c.started = true; Send(c, "Start"); }
            fixedTimeLeft += Time.deltaTimeValue;
            float frameDelta = Time.deltaTimeValue;
            while (fixedTimeLeft >= Time.fixedDeltaTime)
            {
                fixedTimeLeft -= Time.fixedDeltaTime;
                Time.deltaTimeValue = Time.fixedDeltaTime;
                foreach (Component c in behaviours.ToArray())
                    if (c.started && Updatable(c)) Send(c, "FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
            }
            Time.deltaTimeValue = frameDelta;
            Component[] updated = behaviours.ToArray();
            foreach (Component c in updated)
                if (c.started && Updatable(c)) Send(c, "Update");
            foreach (Component c in behaviours.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed || !c.gameObject.activeInHierarchy) continue;
                foreach (Coroutine routine in mb.coroutines.ToArray())
                    if (routine.Ready) routine.Step();
            }
            foreach (Component c in animations.ToArray())
                if (Updatable(c)) { if (c is Animation a) a.Advance(); else ((Animator)c).Advance(); }
            if (animationEvents != null) animationEvents();
            // As Unity's delayed Start calls: a script that came during Update, a coroutine or an
            // animation event starts in the same frame.
            var before = new HashSet<Component>(updated);
            foreach (Component c in behaviours.ToArray())
                if (!c.started && !before.Contains(c) && Updatable(c)) { c.started = true; Send(c, "Start"); }
            foreach (Component c in behaviours.ToArray())
                if (c.started && Updatable(c)) Send(c, "LateUpdate");
            SceneManagement.SceneManager.FinishFrame();
            DestroyDue();
            PlayerPrefs.Flush();
            Input.EndFrame();
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        /// <summary>Runs frames until this many seconds of game time have passed (or, with time stopped, as many frames as that takes at 60 per second).</summary>
        public static void RunSeconds(float seconds)
        {
            Run(Mathf.CeilToInt(seconds / Time.frameTime));
        }

        static void DestroyDue()
        {
            for (int i = 0; i < pendingDestroy.Count; i++)
            {
                if (pendingDestroy[i].Value > Time.time) continue;
                Object obj = pendingDestroy[i].Key;
                pendingDestroy.RemoveAt(i--);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.destroyed = true;
                Transform t = go.transform;
                if (t.parentValue != null) t.parentValue.children.Remove(t);
                else roots.Remove(go);
                Changed();
            }
            else if (obj is Component c && !(c is Transform))
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
                Changed();
            }
            else if (!(obj is Component)) obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.awoken && !c.gameObject.isTemplate) Send(c, "OnDestroy");
            if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            c.destroyed = true;
            behaviours.Remove(c);
            animations.Remove(c);
        }

        /// <summary>Destroys every object of the scene but those kept with DontDestroyOnLoad.</summary>
        internal static void UnloadScene()
        {
            foreach (GameObject root in roots.ToArray())
                if (!root.keptOnLoad) DestroyNow(root);
        }

        /// <summary>Starts afresh: no objects, time at 0 and running, no pending work. For tests and the start.</summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray()) DestroyNow(root);
            roots.Clear();
            Changed();
            behaviours.Clear();
            animations.Clear();
            pendingAwake.Clear();
            pendingDestroy.Clear();
            Errors.Clear();
            awakeSuspended = 0;
            frameCount = 0;
            fixedTimeLeft = 0f;
            Time.timeValue = 0f;
            Time.deltaTimeValue = 0f;
            Time.timeScale = 1f;
            Physics2D.ResetAll();
            Input.ResetAll();
            SceneManagement.SceneManager.ResetAll();
            Resources.ResetAll();
            Social.Reports.Clear();
            Advertisements.Advertisement.NextResult = Advertisements.ShowResult.Finished;
            Purchasing.UnityPurchasing.StorePays = false;
        }
    }
}
