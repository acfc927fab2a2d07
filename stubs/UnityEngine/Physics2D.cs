// Stand-in for Unity's 2D physics, plain: Rigidbody2D integrated each fixed step (ForceMode2D.Force, mass 1,
// gravity), box and circle colliders, OnTriggerEnter2D/OnTriggerExit2D to both objects when a trigger overlaps.
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine
{
    /// <summary>
    /// Simulate moves every active Rigidbody2D, then pairs colliders where one is a trigger, and
    /// sends enter or exit messages based on how the overlaps changed since the previous call.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// This stub never applies it, so bodies do not rotate, unlike in Unity.
        /// </summary>
        public float angularVelocity;
        public bool isKinematic;
        public float gravityScale = 1f;
        internal Vector2 _Force;
        /// <summary>ForceMode2D.Force with mass 1: applied over the next fixed step.</summary>
        public void AddForce(Vector2 force) { _Force += force; }
        /// <summary>
        /// In this stub it only clears pending force, and the body keeps moving by its velocity,
        /// unlike Unity.
        /// </summary>
        public void Sleep() { _Force = Vector2.zero; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var rb = t.gameObject.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
        internal Vector2 Center { get { return transform.position; } }
        internal virtual Vector2 HalfSize { get { return Vector2.zero; } }
        internal virtual float Radius { get { return -1; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 HalfSize
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Mathf.Abs(size.x * s.x) / 2, Mathf.Abs(size.y * s.y) / 2); }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float Radius
        {
            get { Vector3 s = transform.lossyScale; return radius * System.Math.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); }
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static readonly HashSet<KeyValuePair<Collider2D, Collider2D>> _Touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        internal static void Clear() { _Touching.Clear(); }

        internal static void Simulate(float dt)
        {
            var colliders = new List<Collider2D>();
            foreach (GameObject go in Engine.Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go._Components.ToArray())
                {
                    var rb = c as Rigidbody2D;
                    if (rb != null && !rb._Destroyed)
                    {
                        if (!rb.isKinematic) rb.velocity += (rb._Force + gravity * rb.gravityScale) * dt;
                        rb._Force = Vector2.zero;
                        rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
                    }
                    var col = c as Collider2D;
                    if (col != null && col.enabled && !col._Destroyed) colliders.Add(col);
                }
            }
            var now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Solid pairs are skipped, so this stub has no collision response or
                    // OnCollisionEnter2D, unlike Unity.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    Rigidbody2D ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
                    if ((ra == null && rbb == null) || ra == rbb) continue;
                    if (Overlap(a, b)) now.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                }
            foreach (var pair in now)
                if (!_Touching.Contains(pair)) Send(pair, "OnTriggerEnter2D");
            foreach (var pair in _Touching)
                if (!now.Contains(pair) && Alive(pair.Key) && Alive(pair.Value)) Send(pair, "OnTriggerExit2D");
            _Touching.Clear();
            foreach (var pair in now) _Touching.Add(pair);
        }

        static bool Alive(Collider2D c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

        static void Send(KeyValuePair<Collider2D, Collider2D> pair, string message)
        {
            if (!Alive(pair.Key) || !Alive(pair.Value)) return;
            pair.Key.gameObject.SendMessage(message, pair.Value, SendMessageOptions.DontRequireReceiver);
            if (Alive(pair.Key) && Alive(pair.Value))
                pair.Value.gameObject.SendMessage(message, pair.Key, SendMessageOptions.DontRequireReceiver);
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a.Radius >= 0 && b.Radius >= 0) return (a.Center - b.Center).magnitude <= a.Radius + b.Radius;
            if (a.Radius >= 0) return BoxCircle(b, a);
            if (b.Radius >= 0) return BoxCircle(a, b);
            // This stub tests boxes as axis-aligned and ignores rotation, unlike Unity.
            Vector2 d = a.Center - b.Center, s = a.HalfSize + b.HalfSize;
            return Mathf.Abs(d.x) <= s.x && Mathf.Abs(d.y) <= s.y;
        }
        static bool BoxCircle(Collider2D box, Collider2D circle)
        {
            Vector2 c = circle.Center, bc = box.Center, h = box.HalfSize;
            var closest = new Vector2(Mathf.Clamp(c.x, bc.x - h.x, bc.x + h.x), Mathf.Clamp(c.y, bc.y - h.y, bc.y + h.y));
            return (c - closest).magnitude <= circle.Radius;
        }
    }
}
