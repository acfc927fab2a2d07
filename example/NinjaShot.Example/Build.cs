using System;
using System.IO;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace NinjaShot.Example
{
    /// <summary>What the Unity editor would hold as scene and prefab data: objects made in code, art as blank placeholders.</summary>
    static class Build
    {
        public static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = null)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            if (tag != null) go.tag = tag;
            go.SetActive(active);
            return go;
        }
        public static GameObject Obj(string name, Transform parent, float x, float y, bool active = true, string tag = null)
        {
            GameObject go = Obj(name, parent, active, tag);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }
        public static GameObject Ui(string name, Transform parent = null, bool active = true, string tag = null)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            if (tag != null) go.tag = tag;
            go.SetActive(active);
            return go;
        }
        /// <summary>A UI panel with the animator its "Action"/"ImPact" clips play on.</summary>
        public static GameObject Panel(string name, Transform parent = null, bool active = false, string tag = null)
        {
            GameObject go = Ui(name, parent, active, tag);
            go.AddComponent<Image>();
            go.AddComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
            return go;
        }
        public static Text Text(string name, Transform parent, string text = "")
        {
            Text t = Ui(name, parent).AddComponent<Text>();
            t.text = text;
            return t;
        }
        public static Image Image(string name, Transform parent, bool active = true)
        {
            return Ui(name, parent, active).AddComponent<Image>();
        }
        public static SpriteRenderer Sprite(string name, Transform parent, float x = 0, float y = 0, bool active = true)
        {
            SpriteRenderer r = Obj(name, parent, x, y, active).AddComponent<SpriteRenderer>();
            r.sprite = Art(name);
            return r;
        }
        public static Sprite Art(string name) { return new Sprite(name); }
        public static Sprite[] Arts(string prefix, int count)
        {
            var all = new Sprite[count];
            for (int i = 0; i < count; i++) all[i] = Art(prefix + (i + 1));
            return all;
        }
        public static AudioClip Clip(string name) { return new AudioClip(name); }
        /// <summary>A trigger circle the dagger hits, with the animator its "ImPact" clip plays on.</summary>
        public static Animator Hit(GameObject go, float radius = 0.6f)
        {
            CircleCollider2D col = go.AddComponent<CircleCollider2D>();
            col.isTrigger = true;
            col.radius = radius;
            return go.AddComponent<Animator>();
        }
        /// <summary>A target: a sprite with a trigger circle, CTarget scoring `score` and the animator it plays.</summary>
        public static CTarget Mark(Transform parent, string name, float x, float y, int score, bool active = true, float radius = 0.6f)
        {
            GameObject go = Sprite(name, parent, x, y, active).gameObject;
            Animator ani = Hit(go, radius);
            CTarget target = go.AddComponent<CTarget>();
            target.TargetScore = score;
            target._TargetAni = ani;
            return target;
        }
        public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
        public static GameObject Prefab(string name, string tag = null)
        {
            return Engine.Prefab(Obj(name, null, true, tag));
        }
        /// <summary>The thrown dagger's prefab (tag Player): no gravity, CPlayerMove with its animator and trail;
        /// each scene gives it its collider.</summary>
        public static GameObject DaggerPrefab(string sprite)
        {
            GameObject dagger = Prefab("Player", "Player");
            dagger.AddComponent<SpriteRenderer>().sprite = Art(sprite);
            dagger.AddComponent<Rigidbody2D>().gravityScale = 0;
            CPlayerMove move = dagger.AddComponent<CPlayerMove>();
            move._PlayerAni = move._PlayerMotherAni = dagger.AddComponent<Animator>();
            move._PlayerTrail = Obj("PlayerTrail", dagger.transform, false);
            return dagger;
        }
        /// <summary>A data file shipped in src/Assets/Resources.</summary>
        public static TextAsset Data(string file)
        {
            return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", file)));
        }
        /// <summary>An animator state (clip) with its length and events: time, method, time, method...</summary>
        public static Animator Clip(Animator animator, string state, float length, params object[] events)
        {
            animator.AddState(state, length, events);
            return animator;
        }
        public static Camera MainCamera(Transform parent = null)
        {
            GameObject go = Obj("Main Camera", parent, 0, 0, true, "MainCamera");
            go.AddComponent<Camera>();
            go.AddComponent<AudioSource>().clip = Clip("BGM");
            return go.GetComponent<Camera>();
        }
    }

    /// <summary>Host side of a UI EventTrigger: what the pointer down and up on this panel call.</summary>
    public class PointerTrigger : MonoBehaviour
    {
        public GameObject DownTarget;
        public string DownMethod;
        public GameObject UpTarget;
        public string UpMethod;
    }
}
