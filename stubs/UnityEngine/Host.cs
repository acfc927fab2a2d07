// Stand-in for the Unity player's main loop, for the host program (the example) and tests: scenes registered by
// name and built in code, one frame per Step (physics, Start, Update, coroutines, Invoke, animation events, destroys),
// input for the next frame, and the exceptions that callbacks threw (logged, and the frame goes on, as in Unity).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Host
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static readonly List<string> Logs = new List<string>();
        /// <summary>Where the game's log lines go (the example prints them).</summary>
        public static Action<string> LogSink;
        public static bool QuitRequested;
        internal static bool Building;

        static readonly Dictionary<string, Action> _Scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> _Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<float, Action>> _Timers = new List<KeyValuePair<float, Action>>();
        static readonly List<Object> _Destroys = new List<Object>();
        static string _PendingScene;
        static float _PhysicsTime;

        public static void RegisterScene(string name, Action build) { _Scenes[name] = build; }

        /// <summary>Back to a fresh player: no objects, no time, no prefs, no input (for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects) go._Destroyed = true;
            Objects.Clear(); Exceptions.Clear(); Logs.Clear(); _Coroutines.Clear(); _Timers.Clear(); _Destroys.Clear();
            _Scenes.Clear(); _PendingScene = null; _PhysicsTime = 0; QuitRequested = false; Building = false;
            Time.timeScale = 1; Time.time = 0; Time.unscaledTime = 0; Time.deltaTime = 0;
            Application.loadedLevelName = null;
            PlayerPrefs.DeleteAll();
            Input.Clear();
            Physics2D.Clear();
            AudioSource.Played.Clear();
            Social.Reset();
            GoogleAnalyticsV4.Events.Clear();
            GoogleMobileAds.Api.InterstitialAd.ShowCount = 0;
            GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
            WWW.Pending.Clear();
        }

        /// <summary>Loads a scene at once: what SceneManager.LoadScene does at the end of a frame.</summary>
        public static void LoadScene(string name)
        {
            Action build;
            if (!_Scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
            foreach (GameObject go in Objects.ToArray())
                if (go.transform.parent == null && !go.transform.root.gameObject._DontDestroy) DestroyNow(go);
            _Coroutines.RemoveAll(c => c.Owner._Destroyed);
            Application.loadedLevelName = name;
            var before = new HashSet<GameObject>(Objects);
            Building = true;
            try { build(); }
            finally { Building = false; }
            foreach (GameObject go in Objects.ToArray())
                if (!before.Contains(go) && go.transform.parent == null && go.activeInHierarchy) Activate(go);
        }
        internal static void RequestScene(string name) { _PendingScene = name; }

        /// <summary>Makes a host-built object a prefab: outside the scene, no callbacks, not found by Find.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go._IsPrefab = true;
            return go;
        }

        /// <summary>One frame of dt seconds (unscaled).</summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.unscaledTime += dt;
            Time.time += Time.deltaTime;
            _PhysicsTime += Time.deltaTime;
            StartScripts(); // before the physics step, as Unity's Start before the first FixedUpdate
            // Every fixed step owed is run, however many, whereas Unity caps the physics steps of
            // one frame at its Maximum Allowed Timestep.
            while (_PhysicsTime >= Time.fixedDeltaTime)
            {
                _PhysicsTime -= Time.fixedDeltaTime;
                Physics2D.Simulate(Time.fixedDeltaTime);
            }
            StartScripts(); // those a trigger made active
            foreach (MonoBehaviour mb in Scripts())
                if (mb._Started && !mb._Destroyed && mb.isActiveAndEnabled)
                {
                    // This pass calls Update only; Unity follows all Updates of a frame with a
                    // LateUpdate pass, which this loop does not make.
                    MethodInfo update = FindMethod(mb.GetType(), "Update", null);
                    if (update != null) Call(mb, update, null);
                }
            WWW.WaitPending();
            foreach (Coroutine c in _Coroutines.ToArray()) if (!c.Done && Ready(c)) Advance(c);
            _Coroutines.RemoveAll(c => c.Done);
            foreach (var t in _Timers.ToArray())
                if (t.Key <= 0 || Time.time >= t.Key)
                {
                    _Timers.Remove(t);
                    t.Value();
                }
            Animator.Tick();
            foreach (AudioSource a in AudioSource.All()) if (a.isPlaying) a.time += dt;
            Input.Clear();
            FlushDestroys();
            if (_PendingScene != null)
            {
                string s = _PendingScene;
                _PendingScene = null;
                LoadScene(s);
            }
        }

        /// <summary>Start of every script not started yet: at the top of a frame, and before the host hands on a
        /// user's input, as Unity runs the pending Start calls before the EventSystem's input.</summary>
        public static void StartScripts()
        {
            for (bool started = true; started;)
            {
                started = false; // scripts made by a Start start in the same frame
                foreach (MonoBehaviour mb in Scripts())
                    if (!mb._Started && mb._OnEnabled && !mb._Destroyed && mb.isActiveAndEnabled)
                    {
                        mb._Started = started = true;
                        MethodInfo start = FindMethod(mb.GetType(), "Start", null);
                        if (start != null)
                        {
                            object r = Call(mb, start, null);
                            if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r);
                        }
                    }
            }
        }

        /// <summary>Steps frames of 1/50 s for the given seconds of real (unscaled) time.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += 0.02f) Step(0.02f);
        }

        static List<MonoBehaviour> Scripts()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in Objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go._Components.ToArray())
                        if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        // ---- life cycle
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go._Components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb._Destroyed || !go.activeInHierarchy) continue;
                if (!mb._Awoken)
                {
                    mb._Awoken = true;
                    CallByName(mb, "Awake");
                }
                if (mb.enabled && !mb._OnEnabled && go.activeInHierarchy) Enable(mb);
            }
            foreach (Animator a in go._Components.OfType<Animator>().ToArray())
                if (a.defaultState != null && !a._Entered && go.activeInHierarchy)
                {
                    a._Entered = true;
                    a.Play(a.defaultState);
                }
            foreach (Transform child in go.transform._Children.ToArray()) Activate(child.gameObject);
        }
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go._Components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb != null && mb._OnEnabled) Disable(mb, true);
                if (c is Animator) ((Animator)c)._Entered = false;
            }
            foreach (Transform child in go.transform._Children.ToArray()) Deactivate(child.gameObject);
        }
        internal static void Enable(MonoBehaviour mb)
        {
            mb._OnEnabled = true;
            CallByName(mb, "OnEnable");
        }
        internal static void Disable(MonoBehaviour mb, bool stopCoroutines)
        {
            mb._OnEnabled = false;
            CallByName(mb, "OnDisable");
            if (stopCoroutines) StopCoroutines(mb, null);
        }

        // ---- destroy
        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t > 0) _Timers.Add(new KeyValuePair<float, Action>(Time.time + t, () => ScheduleDestroy(obj, 0)));
            else if (!_Destroys.Contains(obj)) _Destroys.Add(obj);
        }
        static void FlushDestroys()
        {
            while (_Destroys.Count > 0)
            {
                Object o = _Destroys[0];
                _Destroys.RemoveAt(0);
                if (o._Destroyed) continue;
                if (o is GameObject) DestroyNow((GameObject)o);
                else if (o is Component) DestroyComponent((Component)o);
                else o._Destroyed = true;
            }
        }
        /// <summary>
        /// Scripts get OnDisable through Deactivate, and only when the object is active, but never
        /// OnDestroy, unlike Unity, which calls OnDestroy on each destroyed script that had Awake.
        /// </summary>
        static void DestroyNow(GameObject go)
        {
            if (go.activeInHierarchy) Deactivate(go);
            if (go.transform._Parent != null) go.transform._Parent._Children.Remove(go.transform);
            go.transform._Parent = null;
            MarkDestroyed(go);
        }
        static void MarkDestroyed(GameObject go)
        {
            go._Destroyed = true;
            Objects.Remove(go);
            foreach (Component c in go._Components) c._Destroyed = true;
            foreach (Transform child in go.transform._Children) MarkDestroyed(child.gameObject);
            _Coroutines.RemoveAll(c => c.Owner.gameObject == go);
        }
        /// <summary>
        /// No OnDestroy is called here either, unlike Unity when a single script is destroyed.
        /// </summary>
        static void DestroyComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null && mb._OnEnabled) Disable(mb, true);
            c._Destroyed = true;
            c.gameObject._Components.Remove(c);
        }

        // ---- coroutines and Invoke
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { Owner = owner, Routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.Done = true;
                return c;
            }
            _Coroutines.Add(c);
            Advance(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in _Coroutines)
                if (c.Owner == (object)owner && (routine == null || c.Routine == routine)) c.Done = true;
        }
        static bool Ready(Coroutine c)
        {
            if (c.Owner._Destroyed || !c.Owner.gameObject.activeInHierarchy) { c.Done = true; return false; }
            object w = c.Waiting;
            if (w is WaitForSeconds) return Time.time >= c.ResumeAt;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).Done;
            return true;
        }
        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.Routine.MoveNext(); }
            catch (Exception e) { Fail(e); more = false; }
            if (!more) { c.Done = true; return; }
            object w = c.Routine.Current;
            if (w is IEnumerator) w = StartCoroutine(c.Owner, (IEnumerator)w);
            c.Waiting = w;
            if (w is WaitForSeconds) c.ResumeAt = Time.time + ((WaitForSeconds)w).Seconds;
        }
        internal static void Invoke(MonoBehaviour mb, string method, float time)
        {
            _Timers.Add(new KeyValuePair<float, Action>(time <= 0 ? 0 : Time.time + time, new InvokeCall(mb, method).Run));
        }
        /// <summary>An outside SDK's callback, run with the timers once the calling code has returned: later in this frame
        /// when called before them, else in the next (an exception is logged).</summary>
        internal static void Deferred(Action callback)
        {
            _Timers.Add(new KeyValuePair<float, Action>(0, () => { try { callback(); } catch (Exception e) { Fail(e); } }));
        }
        class InvokeCall
        {
            readonly MonoBehaviour _Owner;
            readonly string _Method;
            public InvokeCall(MonoBehaviour owner, string method) { _Owner = owner; _Method = method; }
            public void Run()
            {
                if (_Owner._Destroyed) return;
                if (FindMethod(_Owner.GetType(), _Method, null) == null) Debug.LogError("Trying to Invoke method: " + _Method + " couldn't be called.");
                else CallByName(_Owner, _Method);
            }
        }

        // ---- reflection calls; an exception is logged and the frame goes on
        static readonly Dictionary<string, List<MethodInfo>> _Methods = new Dictionary<string, List<MethodInfo>>();
        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            List<MethodInfo> found;
            string key = type.FullName + ":" + name;
            if (!_Methods.TryGetValue(key, out found))
            {
                found = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1) found.Add(m);
                _Methods[key] = found;
            }
            foreach (MethodInfo m in found)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0 || arg == null || ps[0].ParameterType.IsInstanceOfType(arg)) return m;
            }
            return null;
        }
        static void CallByName(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, null);
            if (m != null) Call(mb, m, m.GetParameters().Length == 1 ? new object[] { null } : null);
        }
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
            catch (Exception e) { Fail(e); }
            return null;
        }
        internal static void Fail(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
        internal static void Log(string line)
        {
            Logs.Add(line);
            if (LogSink != null) LogSink(line);
        }
    }

    /// <summary>What Instantiate copies: a script's serialized (public) fields, its Object references remapped
    /// to the copies when they point inside the copied hierarchy.</summary>
    static class Prefabs
    {
        /// <summary>
        /// Only public, non-readonly instance fields are copied, and [NonSerialized] ones too;
        /// Unity's Instantiate also copies private [SerializeField] fields, skips [NonSerialized]
        /// ones, and gives fields of types it cannot serialize, such as Dictionary, their initial
        /// value, where here the copy shares the original's reference.
        /// </summary>
        static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) yield return f;
        }
        internal static void CopyFields(object from, object to)
        {
            foreach (FieldInfo f in Serialized(from.GetType()))
            {
                object v = f.GetValue(from);
                if (v is Array) v = ((Array)v).Clone();
                else if (v is IList && v.GetType().IsGenericType) v = Activator.CreateInstance(v.GetType(), v);
                f.SetValue(to, v);
            }
        }
        internal static void Remap(object target, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Serialized(target.GetType()))
            {
                object v = f.GetValue(target);
                if (v is Object) f.SetValue(target, Map((Object)v, map));
                else if (v is IList)
                {
                    var list = (IList)v;
                    for (int i = 0; i < list.Count; i++) if (list[i] is Object) list[i] = Map((Object)list[i], map);
                }
            }
        }
        static Object Map(Object o, Dictionary<Object, Object> map)
        {
            Object r;
            return map.TryGetValue(o, out r) ? r : o;
        }
    }
}
