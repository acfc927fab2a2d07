// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform):
// fake null after Destroy, prefabs and Instantiate with reference remapping, the MonoBehaviour life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Host;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class Object
    {
        public string name;
        internal bool _Destroyed;

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o._Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives the bare name, while Unity's ToString also adds the type in parentheses after the
        /// name.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.ScheduleDestroy(obj, t); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject._DontDestroy = true;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = src.CloneTree(null, map, true);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var pair in map) if (pair.Value is MonoBehaviour) Prefabs.Remap(pair.Value, map);
            if (!Engine.Building && clone.activeInHierarchy) Engine.Activate(clone);
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> _Components = new List<Component>();
        internal bool _ActiveSelf = true;
        internal bool _IsPrefab;
        internal bool _DontDestroy;
        public string tag = "Untagged";

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            Transform t = rect ? new RectTransform() : new Transform();
            t.gameObject = this;
            _Components.Add(t);
            Engine.Objects.Add(this);
            foreach (Type c in components) if (c != typeof(RectTransform) && c != typeof(Transform)) AddComponent(c);
        }

        public Transform transform { get { return (Transform)_Components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject._ActiveSelf || t.gameObject._IsPrefab) return false;
                return !_Destroyed;
            }
        }
        internal bool InScene { get { return !_Destroyed && !transform.root.gameObject._IsPrefab; } }

        public void SetActive(bool value)
        {
            if (_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            _ActiveSelf = value;
            if (Engine.Building) return;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(UI.Graphic).IsAssignableFrom(type) || typeof(UI.InputField).IsAssignableFrom(type))
                MakeRect();
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            // Each component keeps its own copy of the name set here, so renaming the GameObject
            // later leaves its components behind, while in Unity a component's name is always its
            // GameObject's name.
            c.name = name;
            _Components.Add(c);
            if (!Engine.Building && activeInHierarchy && c is MonoBehaviour) Engine.Activate(this);
            return c;
        }
        void MakeRect()
        {
            if (transform is RectTransform) return;
            var r = new RectTransform();
            r.CopyFrom(transform);
            foreach (Transform child in new List<Transform>(transform._Children)) child._Parent = r;
            r._Children.AddRange(transform._Children);
            Transform parent = transform._Parent;
            if (parent != null) parent._Children[parent._Children.IndexOf(transform)] = r;
            r._Parent = parent;
            r.gameObject = this;
            _Components[0] = r;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in _Components) if (!c._Destroyed && c is T) return c as T;
            return null;
        }
        public T GetComponentInChildren<T>() where T : class
        {
            T own = GetComponent<T>(); // the object itself is searched even when inactive, as Unity does
            if (own != null) return own;
            foreach (Transform child in transform._Children)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// The name is matched whole, so a name holding '/' is not read as a hierarchy path, as
        /// Unity reads it.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.Objects.ToArray())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        /// <summary>
        /// A tag no object carries gives an empty array even if it was never defined, where Unity
        /// throws for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in Engine.Objects.ToArray())
                if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in _Components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb._Destroyed) continue;
                MethodInfo m = Engine.FindMethod(mb.GetType(), methodName, value);
                if (m == null) continue;
                received = true;
                Engine.Call(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map, bool root)
        {
            bool was = Engine.Building;
            Engine.Building = true;
            var clone = new GameObject(root ? name + "(Clone)" : name);
            Engine.Building = was;
            clone.tag = tag;
            clone._ActiveSelf = _ActiveSelf;
            clone._Components.Clear();
            map[this] = clone;
            foreach (Component c in _Components)
            {
                if (c._Destroyed) continue;
                Component cc = c.CloneFor(clone);
                map[c] = cc;
                clone._Components.Add(cc);
            }
            if (parent != null) clone.transform.SetParent(parent, false);
            foreach (Transform child in transform._Children.ToArray())
                child.gameObject.CloneTree(clone.transform, map, false);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

        /// <summary>Copy for Instantiate: engine components copy their state, scripts their public fields.</summary>
        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool _Enabled = true;
        public bool enabled
        {
            get { return _Enabled; }
            set
            {
                if (_Enabled == value) return;
                _Enabled = value;
                var mb = this as MonoBehaviour;
                if (mb == null || Engine.Building || !gameObject.activeInHierarchy || !mb._Awoken) return;
                if (value) Engine.Enable(mb); else Engine.Disable(mb, false);
            }
        }
        public bool isActiveAndEnabled { get { return _Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _Awoken, _OnEnabled, _Started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, routine); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
        public static void print(object message) { Debug.Log(message); }

        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)Activator.CreateInstance(GetType());
            Prefabs.CopyFields(this, c);
            c.enabled = enabled;
            c.name = owner.name;
            c.gameObject = owner;
            return c;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform _Parent;
        internal readonly List<Transform> _Children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return _Parent; } }
        public Transform root { get { Transform t = this; while (t._Parent != null) t = t._Parent; return t; } }
        public IEnumerator GetEnumerator() { return _Children.ToArray().GetEnumerator(); }

        public Vector3 lossyScale
        {
            get { return _Parent == null ? localScale : Vector3.Scale(_Parent.lossyScale, localScale); }
        }
        /// <summary>
        /// Gets and sets the local rotation with no parent's turn added, unlike Unity, where
        /// rotation is the world rotation built from every parent.
        /// </summary>
        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }
        public Vector3 position
        {
            get { return _Parent == null ? localPosition : _Parent.TransformPoint(localPosition); }
            set { localPosition = _Parent == null ? value : _Parent.InverseTransformPoint(value); }
        }
        public Vector3 TransformPoint(Vector3 p) { return position + localRotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 d = p - position, s = lossyScale;
            Quaternion inv = new Quaternion(0, 0, -localRotation.z, localRotation.w);
            d = inv * d;
            return new Vector3(s.x != 0 ? d.x / s.x : 0, s.y != 0 ? d.y / s.y : 0, s.z != 0 ? d.z / s.z : 0);
        }
        public void Translate(Vector3 translation) { position = position + localRotation * translation; }
        public void Translate(Vector2 translation) { Translate((Vector3)translation); }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            bool was = gameObject.activeInHierarchy;
            if (_Parent != null) _Parent._Children.Remove(this);
            _Parent = p;
            if (p != null) p._Children.Add(this);
            if (worldPositionStays) position = world;
            if (Engine.Building) return;
            if (!was && gameObject.activeInHierarchy) Engine.Activate(gameObject);
            else if (was && !gameObject.activeInHierarchy) Engine.Deactivate(gameObject);
        }
        internal void CopyFrom(Transform t)
        {
            localPosition = t.localPosition;
            localScale = t.localScale;
            localRotation = t.localRotation;
        }
        internal override Component CloneFor(GameObject owner)
        {
            var t = (Transform)Activator.CreateInstance(GetType());
            t.CopyFrom(this);
            if (this is RectTransform) ((RectTransform)t).CopyRect((RectTransform)this);
            t.gameObject = owner;
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta = new Vector2(100, 100);
        internal void CopyRect(RectTransform r) { anchoredPosition = r.anchoredPosition; sizeDelta = r.sizeDelta; }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal object Waiting;
        internal float ResumeAt;
        internal bool Done;
    }
}
