// Stand-in for UnityEngine (Unity engine): plain 2D physics (Rigidbody2D, BoxCollider2D, trigger/collision messages, bounce).
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePosition = 3 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public RigidbodyConstraints2D constraints { get; set; }
        internal bool Frozen(int axis) => ((int)constraints & (axis == 0 ? 1 : 2)) != 0;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal virtual Vector2 Size => Vector2.zero;
        internal Vector2 Center => transform.position;
        internal Vector2 Half { get { var s = transform.lossyScale; return new Vector2(Mathf.Abs(Size.x * s.x), Mathf.Abs(Size.y * s.y)) / 2f; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 Size => size;
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Rigidbody2D rigidbody { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public ContactPoint2D[] contacts { get; internal set; }
    }

    public static class Physics2D
    {
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        // The layer collision matrix (Unity's project settings): colliders of these layers pass through each other.
        public static void IgnoreLayerCollision(int a, int b) { ignored.Add((a, b)); ignored.Add((b, a)); }

        internal static void Simulate(float dt)
        {
            foreach (var go in Engine.objects.ToArray())
            {
                var rb = go.GetComponent<Rigidbody2D>();
                if (rb == null || !go.activeInHierarchy) continue;
                var v = rb.velocity + gravity * rb.gravityScale * dt;
                if (rb.Frozen(0)) v.x = 0;
                if (rb.Frozen(1)) v.y = 0;
                rb.velocity = v;
                rb.transform.position += (Vector3)(v * dt);
            }

            var cols = new List<Collider2D>();
            foreach (var go in Engine.objects)
                if (go.activeInHierarchy) foreach (var c in go.components) if (c is Collider2D col && col.enabled && !c.destroyed) cols.Add(col);
            var now = new HashSet<(Collider2D, Collider2D)>();
            var pairs = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || (ra != null && ra == rb) || ignored.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
                    Vector2 d = b.Center - a.Center, h = a.Half + b.Half;
                    if (Mathf.Abs(d.x) >= h.x || Mathf.Abs(d.y) >= h.y) continue;
                    now.Add((a, b));
                    pairs.Add((a, b));
                }
            var was = touching;
            touching = now;
            // a pair still touching from the step before is kept apart too, but sends no new message
            foreach (var (a, b) in pairs)
            {
                bool enter = !was.Contains((a, b));
                if (!a || !b || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                if (a.isTrigger || b.isTrigger)
                {
                    if (!enter) continue;
                    Tell(a, "OnTriggerEnter2D", b);
                    Tell(b, "OnTriggerEnter2D", a);
                    continue;
                }
                Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                Vector2 d = b.Center - a.Center, h = a.Half + b.Half;
                Vector2 pen = new Vector2(h.x - Mathf.Abs(d.x), h.y - Mathf.Abs(d.y));
                if (!enter && (pen.x <= 0 || pen.y <= 0)) continue;
                bool xAxis = pen.x < pen.y;
                Vector2 n = xAxis ? new Vector2(Mathf.Sign(d.x), 0) : new Vector2(0, Mathf.Sign(d.y)); // from a towards b
                Vector2 point = new Vector2(
                    (Mathf.Max(a.Center.x - a.Half.x, b.Center.x - b.Half.x) + Mathf.Min(a.Center.x + a.Half.x, b.Center.x + b.Half.x)) / 2,
                    (Mathf.Max(a.Center.y - a.Half.y, b.Center.y - b.Half.y) + Mathf.Min(a.Center.y + a.Half.y, b.Center.y + b.Half.y)) / 2);
                bool ma = Moves(ra, xAxis), mb = Moves(rb, xAxis);
                float share = ma && mb ? 0.5f : 1f, depth = xAxis ? pen.x : pen.y;
                if (ma) Bounce(ra, -n, depth * share, xAxis);
                if (mb) Bounce(rb, n, depth * share, xAxis);
                if (!enter) continue;
                Tell(a, "OnCollisionEnter2D", new Collision2D { collider = b, rigidbody = rb, contacts = new[] { new ContactPoint2D { point = point } } });
                Tell(b, "OnCollisionEnter2D", new Collision2D { collider = a, rigidbody = ra, contacts = new[] { new ContactPoint2D { point = point } } });
            }
        }

        static bool Moves(Rigidbody2D rb, bool xAxis) => rb != null && !rb.Frozen(xAxis ? 0 : 1);

        // Pushed out along the axis of least penetration; the velocity along it turns back.
        static void Bounce(Rigidbody2D rb, Vector2 outward, float depth, bool xAxis)
        {
            rb.transform.position += (Vector3)(outward * depth);
            var v = rb.velocity;
            if (xAxis && v.x * outward.x < 0) v.x = -v.x;
            if (!xAxis && v.y * outward.y < 0) v.y = -v.y;
            rb.velocity = v;
        }

        static void Tell(Collider2D c, string message, object arg)
        {
            foreach (var m in c.gameObject.GetComponents<MonoBehaviour>()) Engine.Send(m, message, arg);
        }
    }
}
