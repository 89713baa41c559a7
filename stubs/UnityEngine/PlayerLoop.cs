// Stand-in for the Unity engine's player loop, time, log and application (host-side: PlayerLoop).
// Not the engine: it runs the game's scripts' callbacks in the engine's order, one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Host-side: what the engine's own loop does, driven by the host one frame at a time.</summary>
    public static class PlayerLoop
    {
        internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> timedDestroys = new List<(Object, float)>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static float fixedTime;
        private static bool inEndOfFrame;

        /// <summary>Length of one frame in unscaled seconds.</summary>
        public static float FrameTime = 1f / 60f;

        /// <summary>Every error and exception logged since the last Reset.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>True once Application.Quit has been called.</summary>
        public static bool HasQuit { get; internal set; }

        /// <summary>A fresh engine: no objects, no scenes, time 0, timeScale 1, input released.</summary>
        public static void Reset()
        {
            objects.Clear();
            timedDestroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            Errors.Clear();
            HasQuit = false;
            FrameTime = 1f / 60f;
            fixedTime = 0f;
            Time.Reset();
            Input.Reset();
            SceneManager.Reset();
            PlayerPrefs.Reset();
            AudioListener.volume = 1f;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            Steamworks.SteamClient.Reset();
        }

        /// <summary>Sets a field by name, private or public, as the inspector does.</summary>
        public static void SetField(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Fields | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new ArgumentException("No field " + field + " on " + target.GetType().Name);
        }

        /// <summary>Runs frames for that many seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>One frame: wake, Start, FixedUpdate and physics, Update, invokes, coroutines, LateUpdate, end of frame.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Input.BeginFrame();
            Time.unscaledTime += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (GameObject g in objects.ToList())
                if (g.activeInHierarchy) Activated(g, false);
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (b.started || !b.awoken) continue;
                b.started = true;
                Send(b, "Start");
            }

            fixedTime += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            // Unlike Unity, which caps the time handed to fixed steps in one frame by
            // Time.maximumDeltaTime, every due step runs here, so a large timeScale or FrameTime
            // can run many FixedUpdates and physics steps in one frame.
            while (fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Callback("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = frameDelta;

            Callback("Update");
            foreach (var i in invokes.ToList())
            {
                if (!i.owner) { invokes.Remove(i); continue; }
                if (Time.time < i.due || !i.owner.gameObject.activeInHierarchy) continue;
                invokes.Remove(i);
                Call(i.owner, FindMethod(i.owner.GetType(), i.method, false), null);
            }
            StepCoroutines(false);
            Callback("LateUpdate");

            inEndOfFrame = true;
            StepCoroutines(true);
            inEndOfFrame = false;
            foreach (var d in timedDestroys.ToList())
            {
                if (Time.time < d.due) continue;
                timedDestroys.Remove(d);
                DestroyNow(d.obj);
            }
            SceneManager.LoadPending();
            Input.EndFrame();
        }

        private static IEnumerable<T> Live<T>() where T : Component =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList()
                .Where(b => b && (!(b is Behaviour beh) || beh.enabled) && b.gameObject.activeInHierarchy);

        private static void Callback(string message)
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.started) Send(b, message);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return c;
            }
            owner.coroutines.Add(c);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        private static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more || c.done) { Stop(c); return; }
            object y = c.routine.Current;
            c.readyFrame = Time.frameCount + 1;
            // Only WaitForSeconds and WaitForEndOfFrame are told apart here: any other yielded
            // value, a Coroutine or an IEnumerator included, resumes the routine on the next
            // frame, whereas Unity waits for a yielded nested routine to finish.
            c.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
            c.atEndOfFrame = y is WaitForEndOfFrame;
            if (c.atEndOfFrame && !inEndOfFrame) c.readyFrame = Time.frameCount;
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.atEndOfFrame != endOfFrame || Time.frameCount < c.readyFrame || Time.time < c.resumeAt) continue;
                if (!c.owner) { Stop(c); continue; }
                Advance(c);
            }
        }

        internal static void Stop(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
            c.owner.coroutines.Remove(c);
        }

        internal static void ChangeActive(GameObject root, Action change)
        {
            List<GameObject> all = root.SelfAndDescendants().ToList();
            bool[] before = all.Select(g => g.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < all.Count; i++)
            {
                bool now = all[i].activeInHierarchy;
                if (now && !before[i]) Activated(all[i]);
                if (!now && before[i]) Deactivated(all[i]);
            }
        }

        /// <summary>Awake for each component that has not woken yet, then OnEnable. On an object that was
        /// already active (becameActive false), only components waking now get them.</summary>
        internal static void Activated(GameObject g, bool becameActive = true)
        {
            foreach (Component c in g.components.ToList())
            {
                if (!g.activeInHierarchy) return;
                if (c.destroyed || c.awoken && !becameActive) continue;
                if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
                if (c is Behaviour b && b.enabled) Send(b, "OnEnable");
            }
        }

        private static void Deactivated(GameObject g)
        {
            foreach (Component c in g.components.ToList())
            {
                if (c is Behaviour b && b.awoken && b.enabled) Send(b, "OnDisable");
                if (c is MonoBehaviour m) m.StopAllCoroutines();
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                foreach (GameObject g in go.SelfAndDescendants().Reverse().ToList())
                {
                    foreach (Component c in g.components.ToList()) DestroyComponent(c);
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.SetParentRaw(null);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Send(b, "OnDisable");
            if (c.awoken) Send(c, "OnDestroy");
            if (c is MonoBehaviour m) m.StopAllCoroutines();
            c.destroyed = true;
        }

        internal static void DestroyAll()
        {
            foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear();
            timedDestroys.Clear();
            invokes.Clear();
        }

        internal static void Send(Component c, string message)
        {
            if (!(c is MonoBehaviour)) return;
            MethodInfo m = FindMethod(c.GetType(), message, false);
            if (m != null && m.GetParameters().Length == 0) Call(c, m, null);
        }

        internal static void Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        internal static MethodInfo FindMethod(Type type, string name, bool anyArity)
        {
            if (methods.TryGetValue((type, name + anyArity), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(Fields | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && (m.GetParameters().Length == 0 || anyArity && m.GetParameters().Length == 1));
            methods[(type, name + anyArity)] = found;
            return found;
        }

        internal static void LogException(Exception e)
        {
            Errors.Add(e.ToString());
            Console.Error.WriteLine(e);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        internal static float unscaledTime;
        internal static int frameCount;

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = 0f;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message)
        {
            PlayerLoop.Errors.Add(message?.ToString());
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string loadedLevelName => SceneManager.GetActiveScene().name;

        /// <summary>Sends OnApplicationQuit to every active behaviour, then destroys every object and
        /// writes PlayerPrefs to their file, as a normal quit does; records that the game quit.</summary>
        public static void Quit()
        {
            // Unlike Unity, where Application.Quit is ignored in the editor and a player closes
            // only after the current frame, this stub tears every object down at once and then
            // returns to its caller.
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
                if (b.enabled) PlayerLoop.Send(b, "OnApplicationQuit");
            foreach (GameObject g in PlayerLoop.objects.Where(g => !g.transform.parent).ToList())
                PlayerLoop.DestroyNow(g);
            PlayerPrefs.Save();
            PlayerLoop.HasQuit = true;
        }
    }
}
