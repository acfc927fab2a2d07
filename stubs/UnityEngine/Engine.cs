// Stand-in for the rest of UnityEngine that the game calls: Time, Input, PlayerPrefs (in memory), Debug,
// Application, SystemInfo, Screen, Camera, Animator (host-registered states and events), audio (records what
// played, no sound), SpriteRenderer, Sprite and TextAsset (blank placeholders and text), Social (records, calls back).
using System;
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float time;
        public static float unscaledTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode
    {
        None, Escape, Space, Return,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> _Down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static string inputString = string.Empty;
        public static bool GetKeyDown(KeyCode key) { return _Down.Contains(key); }
        /// <summary>Host: the key goes down in the next frame (digits and letters also type into inputString).</summary>
        public static void PressKey(KeyCode key)
        {
            _Down.Add(key);
            if (key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9) inputString += (char)('0' + (key - KeyCode.Alpha0));
            else if (key >= KeyCode.A && key <= KeyCode.Z) inputString += (char)('a' + (key - KeyCode.A));
        }
        internal static void Clear() { _Down.Clear(); inputString = string.Empty; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the life of the process and are gone when it
        /// exits, unlike Unity, which keeps PlayerPrefs on disk between runs.
        /// </summary>
        static readonly SortedDictionary<string, object> _Prefs = new SortedDictionary<string, object>(StringComparer.Ordinal);
        public static IEnumerable<KeyValuePair<string, object>> All { get { return _Prefs; } }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return _Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { _Prefs[key] = value; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return _Prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static void SetFloat(string key, float value) { _Prefs[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return _Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { _Prefs[key] = value; }
        public static void DeleteAll() { _Prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Engine.Log("Error: " + message); }
    }

    public enum SystemLanguage { English, Korean }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            // The language comes from the NINJASHOT_LANGUAGE environment variable and is Korean
            // only when it reads exactly Korean, otherwise English, where Unity reports the
            // device's own language.
            get { return Environment.GetEnvironmentVariable("NINJASHOT_LANGUAGE") == "Korean" ? SystemLanguage.Korean : SystemLanguage.English; }
        }
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// Only raises the engine's QuitRequested flag, while Unity's Quit ends the player.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Environment.GetEnvironmentVariable("NINJASHOT_DEVICE") ?? "device-" + Environment.MachineName; }
        }
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 6.4f;
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
        /// <summary>
        /// Treats the camera as orthographic and unrotated, with the screen centre at its position,
        /// where Unity also applies the camera's rotation and projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float aspect = (float)Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
    }

    public enum AnimatorUpdateMode { Normal, UnscaledTime }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    /// <summary>Clips are asset data: the host registers, per state, a length and events (time, method name)
    /// that Play calls on the animator's object by SendMessage, as Unity's animation events do.</summary>
    public class Animator : Behaviour
    {
        class State { public float Length; public List<KeyValuePair<float, string>> Events = new List<KeyValuePair<float, string>>(); }
        Dictionary<string, State> _States = new Dictionary<string, State>();
        static readonly List<Animator> _Playing = new List<Animator>();
        public AnimatorUpdateMode updateMode;
        /// <summary>Host: the controller's default state, played when the object becomes active, as Unity does.</summary>
        public string defaultState;
        internal bool _Entered;
        string _State;
        float _StartedAt;
        int _NextEvent;
        public string CurrentState { get { return _State; } }

        public void AddState(string state, float length, params object[] events)
        {
            var s = new State { Length = length };
            for (int i = 0; i + 1 < events.Length; i += 2)
                s.Events.Add(new KeyValuePair<float, string>(Convert.ToSingle(events[i]), (string)events[i + 1]));
            s.Events.Sort((a, b) => a.Key.CompareTo(b.Key));
            _States[state] = s;
        }

        float Now { get { return updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledTime : Time.time; } }

        public void Play(string state)
        {
            _State = state;
            _StartedAt = Now;
            _NextEvent = 0;
            if (_States.ContainsKey(state) && !_Playing.Contains(this)) _Playing.Add(this);
        }
        /// <summary>
        /// Does nothing, unlike Unity, which sets the trigger parameter so the controller can take
        /// a transition.
        /// </summary>
        public void SetTrigger(string name) { }
        public void Rebind() { _State = null; _Playing.Remove(this); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            State s;
            return new AnimatorStateInfo { length = _State != null && _States.TryGetValue(_State, out s) ? s.Length : 1f };
        }

        internal static void Tick()
        {
            foreach (Animator a in _Playing.ToArray())
            {
                State s;
                if (a._Destroyed || a._State == null || !a._States.TryGetValue(a._State, out s)) { _Playing.Remove(a); continue; }
                if (!a.enabled || !a.gameObject.activeInHierarchy) continue;
                string state = a._State;
                while (a._NextEvent < s.Events.Count && a.Now - a._StartedAt >= s.Events[a._NextEvent].Key - 1e-4f && a._State == state)
                    a.gameObject.SendMessage(s.Events[a._NextEvent++].Value, SendMessageOptions.DontRequireReceiver);
                // Once all events of the state have fired, the animator leaves the play list, so
                // each Play fires them once, while Unity fires a looping clip's events again on
                // every loop.
                if (a._State == state && a._NextEvent >= s.Events.Count) _Playing.Remove(a);
            }
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>No sound: records the clips played (Played) for the host and tests.</summary>
    public class AudioSource : Behaviour
    {
        public static readonly List<string> Played = new List<string>();
        public AudioClip clip;
        public float volume = 1f;
        public float time;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called, whereas in Unity it turns false when the clip
        /// finishes.
        /// </summary>
        public void Play() { isPlaying = true; Played.Add(clip != null ? clip.name : "(none)"); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { Played.Add(c != null ? c.name : "(none)"); }
        internal static List<AudioSource> All()
        {
            var list = new List<AudioSource>();
            foreach (GameObject go in Engine.Objects) if (go.activeInHierarchy) foreach (Component c in go._Components) if (c is AudioSource) list.Add((AudioSource)c);
            return list;
        }
    }

    /// <summary>A blank placeholder image with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    /// <summary>Sign-in, achievements and leaderboard: signs in, records each report and calls back true.</summary>
    public static class Social
    {
        public class LocalUser
        {
            /// <summary>
            /// Reports success at once on every call, where Unity's result depends on the
            /// platform's social service.
            /// </summary>
            public void Authenticate(Action<bool> callback) { callback(true); }
        }
        public static LocalUser localUser { get; private set; } = new LocalUser();
        public static readonly List<string> Reports = new List<string>();
        public static void ReportProgress(string id, double progress, Action<bool> callback) { Reports.Add(id + "=" + progress); callback(true); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Reports.Add(board + "=" + score); callback(true); }
        public static void ShowAchievementsUI() { Reports.Add("AchievementsUI"); }
        public static void ShowLeaderboardUI() { Reports.Add("LeaderboardUI"); }
        internal static void Reset() { localUser = new LocalUser(); Reports.Clear(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>As Unity: the scene changes at the end of the current frame.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
    public class Text : Graphic
    {
        public string text = "";
    }
    public class Image : Graphic
    {
        public Sprite sprite;
    }
    public class InputField : Behaviour
    {
        public string text = "";
    }
}
