// Stand-in for Unity's 2D physics (Unity is not available here), plain: bodies move by velocity,
// gravity and forces; colliders are boxes in world space; overlaps send trigger and collision
// messages; the only response is that a moving body is put back out of a solid without a body.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public struct Bounds
    {
        public Vector3 center, extents;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

        public Vector3 size { get { return extents * 2f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public bool Intersects(Bounds b)
        {
            // Only x and y are compared here, while Unity's Bounds.Intersects also tests z.
            return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y;
        }

        public bool Contains(Vector3 p)
        {
            // The z coordinate is ignored here, while Unity's Bounds.Contains also checks it.
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
        }

        internal static Bounds FromPoints(IEnumerable<Vector3> points)
        {
            bool any = false;
            Vector3 lo = Vector3.zero, hi = Vector3.zero;
            foreach (Vector3 p in points)
            {
                if (!any) { lo = hi = p; any = true; continue; }
                lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
                hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
            }
            return new Bounds((lo + hi) * 0.5f, hi - lo);
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>
        /// Only the built-in layer names in this table are found, so a layer named in the project
        /// settings gives -1 here, where Unity would return its index.
        /// </summary>
        public static int NameToLayer(string layerName) { return Array.IndexOf(builtIn, layerName); }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        float massValue = 1f;
        /// <summary>As in Unity, a mass below 0.0001 is held at 0.0001.</summary>
        public float mass { get { return massValue; } set { massValue = Math.Max(value, 0.0001f); } }
        public bool isKinematic;
        public float angularVelocity;

        public float rotation
        {
            get { return transform.eulerAngles.z; }
            set { transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, value); }
        }
        public bool freezeRotation;
        Vector2 force;

        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse) velocity += force / mass;
            else this.force += force;
        }

        /// <summary>
        /// A kinematic body stays put here even when it has a velocity, while Unity moves it by
        /// that velocity; angularVelocity and freezeRotation are never read, so bodies do not turn
        /// as they would in Unity.
        /// </summary>
        internal void Integrate(float dt)
        {
            if (!isKinematic)
            {
                velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
                transform.position += (Vector3)(velocity * dt);
            }
            force = Vector2.zero;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

        /// <summary>The collider's shape in local space, as points.</summary>
        internal virtual IEnumerable<Vector3> LocalPoints()
        {
            yield return (Vector3)offset;
        }

        /// <summary>What the shape's size depends on besides the transforms.</summary>
        internal virtual Vector4Key Shape() { return new Vector4Key(offset.x, offset.y, 0f, 0f); }

        Bounds cached;
        int cachedVersion = -1;
        Vector4Key cachedShape;

        public Bounds bounds
        {
            get
            {
                Vector4Key shape = Shape();
                if (cachedVersion == Transform.version && shape.Same(cachedShape)) return cached;
                // Every contact test, overlap and raycast in this stub uses this axis-aligned box
                // around the shape's points, so a circle, polygon or edge acts as its bounding
                // rectangle, while Unity tests the shape itself.
                var points = new List<Vector3>();
                foreach (Vector3 p in LocalPoints()) points.Add(transform.TransformPoint(p));
                Bounds b = Bounds.FromPoints(points);
                b.center = new Vector3(b.center.x, b.center.y, transform.position.z);
                cachedVersion = Transform.version;
                cachedShape = shape;
                return cached = b;
            }
        }

        internal static IEnumerable<Vector3> Box(Vector2 center, Vector2 size)
        {
            Vector2 h = size * 0.5f;
            yield return new Vector3(center.x - h.x, center.y - h.y);
            yield return new Vector3(center.x + h.x, center.y - h.y);
            yield return new Vector3(center.x - h.x, center.y + h.y);
            yield return new Vector3(center.x + h.x, center.y + h.y);
        }
    }

    internal struct Vector4Key
    {
        readonly float a, b, c, d;
        public Vector4Key(float a, float b, float c, float d) { this.a = a; this.b = b; this.c = c; this.d = d; }
        public bool Same(Vector4Key o) { return a == o.a && b == o.b && c == o.c && d == o.d; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override IEnumerable<Vector3> LocalPoints() { return Box(offset, size); }
        internal override Vector4Key Shape() { return new Vector4Key(offset.x, offset.y, size.x, size.y); }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override IEnumerable<Vector3> LocalPoints() { return Box(offset, new Vector2(radius * 2f, radius * 2f)); }
        internal override Vector4Key Shape() { return new Vector4Key(offset.x, offset.y, radius, 0f); }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

        internal override IEnumerable<Vector3> LocalPoints()
        {
            foreach (Vector2 p in points) yield return (Vector3)(p + offset);
        }

        internal override Vector4Key Shape() { return new Vector4Key(offset.x, offset.y, points.Length, System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(points)); }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

        internal override IEnumerable<Vector3> LocalPoints()
        {
            foreach (Vector2 p in points) yield return (Vector3)(p + offset);
        }

        internal override Vector4Key Shape() { return new Vector4Key(offset.x, offset.y, points.Length, System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(points)); }
    }

    /// <summary>What a collision message tells a script: the other object and both colliders.</summary>
    public class Collision2D
    {
        internal Collision2D(Collider2D collider, Collider2D otherCollider)
        {
            this.collider = collider;
            this.otherCollider = otherCollider;
        }

        public Collider2D collider { get; private set; }
        public Collider2D otherCollider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody2D rigidbody { get { return collider.attachedRigidbody; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        public const int DefaultRaycastLayers = -5;

        static readonly HashSet<int> ignored = new HashSet<int>();
        static Dictionary<Tuple<Collider2D, Collider2D>, bool> contacts = new Dictionary<Tuple<Collider2D, Collider2D>, bool>();

        static int Key(int a, int b) { return Math.Min(a, b) * 32 + Math.Max(a, b); }

        public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            if (ignore) ignored.Add(Key(layer1, layer2));
            else ignored.Remove(Key(layer1, layer2));
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignored.Contains(Key(layer1, layer2)); }

        internal static void ResetAll()
        {
            ignored.Clear();
            contacts.Clear();
        }

        static bool Live(Collider2D c)
        {
            return c != null && c.enabledValue && c.gameObject.activeInHierarchy && !c.gameObject.isTemplate;
        }

        static IEnumerable<Collider2D> Live()
        {
            foreach (Collider2D col in Engine.Colliders())
                if (Live(col)) yield return col;
        }

        internal static void Step(float dt)
        {
            var all = new List<Collider2D>(Live());
            var bodies = new List<Rigidbody2D>();
            foreach (Component c in Engine.Components())
                if (c is Rigidbody2D rb && rb.gameObject.activeInHierarchy) bodies.Add(rb);
            foreach (Rigidbody2D rb in bodies) rb.Integrate(dt);

            var now = new Dictionary<Tuple<Collider2D, Collider2D>, bool>();
            var boxes = new Dictionary<Collider2D, Bounds>();
            var owners = new Dictionary<Collider2D, Rigidbody2D>();
            foreach (Collider2D c in all)
            {
                boxes[c] = c.bounds;
                owners[c] = c.attachedRigidbody;
            }
            // Only pairs with a body can meet: each is taken once, from its body's side.
            for (int i = 0; i < all.Count; i++)
                for (int j = 0; owners[all[i]] != null && j < all.Count; j++)
                {
                    if (j == i || (owners[all[j]] != null && j < i)) continue;
                    Collider2D a = all[Math.Min(i, j)], b = all[Math.Max(i, j)];
                    Rigidbody2D ra = owners[a], rb = owners[b];
                    if ((ra == null && rb == null) || ra == rb) continue;
                    if (ignored.Contains(Key(a.gameObject.layer, b.gameObject.layer))) continue;
                    if (!boxes[a].Intersects(boxes[b])) continue;
                    // Any pair with a body counts here, so a kinematic body meeting a collider
                    // without a body or another kinematic body gets OnCollision messages, while
                    // Unity sends none for such pairs unless useFullKinematicContacts is set.
                    bool trigger = a.isTrigger || b.isTrigger;
                    now[Tuple.Create(a, b)] = trigger;
                    // Bounds as they are now: a body already put back by another of its colliders is not pushed twice.
                    if (!trigger) Separate(a, ra, a.bounds, b, rb, b.bounds);
                }
            var previous = contacts;
            contacts = now;
            foreach (var pair in now)
                Notify(pair.Key.Item1, pair.Key.Item2, pair.Value, previous.ContainsKey(pair.Key) ? "Stay2D" : "Enter2D");
            foreach (var pair in previous)
                if (!now.ContainsKey(pair.Key)) Notify(pair.Key.Item1, pair.Key.Item2, pair.Value, "Exit2D");
        }

        static bool Moves(Rigidbody2D body) { return body != null && !body.isKinematic; }

        // A moving body that meets a solid of the scene is put back against it and stops going into it,
        // so that it stands on floors (sliding to a stop on them) and stays outside walls. Bodies meeting bodies pass through.
        static void Separate(Collider2D a, Rigidbody2D ra, Bounds ba, Collider2D b, Rigidbody2D rb, Bounds bb)
        {
            if (Moves(ra) == Moves(rb)) return;
            if (Moves(rb))
            {
                Separate(b, rb, bb, a, ra, ba);
                return;
            }
            float left = bb.max.x - ba.min.x, right = ba.max.x - bb.min.x, down = bb.max.y - ba.min.y, up = ba.max.y - bb.min.y;
            float push = Math.Min(Math.Min(left, right), Math.Min(down, up));
            if (push <= 0f) return;
            Vector3 p = ra.transform.position;
            if (push == down)
            {
                p.y += down;
                if (ra.velocity.y < 0f) ra.velocity.y = 0f;
                // Standing on it, the body slides to a stop by friction (Unity's default material: 0.4).
                float slow = 0.4f * Math.Abs(gravity.y) * ra.gravityScale * Time.fixedDeltaTime;
                ra.velocity.x = Math.Sign(ra.velocity.x) * Math.Max(0f, Math.Abs(ra.velocity.x) - slow);
            }
            else if (push == up) { p.y -= up; if (ra.velocity.y > 0f) ra.velocity.y = 0f; }
            else if (push == left) { p.x += left; if (ra.velocity.x < 0f) ra.velocity.x = 0f; }
            else { p.x -= right; if (ra.velocity.x > 0f) ra.velocity.x = 0f; }
            ra.transform.position = p;
        }

        static void Notify(Collider2D a, Collider2D b, bool trigger, string what)
        {
            Tell(a, b, trigger, what);
            Tell(b, a, trigger, what);
        }

        // The collider's own object hears of it, and so does its body's object when that is another one.
        static void Tell(Collider2D self, Collider2D other, bool trigger, string what)
        {
            if (self.destroyed || other.destroyed) return;
            string message = (trigger ? "OnTrigger" : "OnCollision") + what;
            object arg = trigger ? (object)other : new Collision2D(other, self);
            Engine.SendToObject(self.gameObject, message, arg);
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) Engine.SendToObject(body.gameObject, message, arg);
        }

        static bool InMask(Collider2D c, int layerMask) { return (layerMask & (1 << c.gameObject.layer)) != 0; }

        public static Collider2D OverlapCircle(Vector2 point, float radius) { return OverlapCircle(point, radius, DefaultRaycastLayers); }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (Collider2D c in Live())
            {
                if (!InMask(c, layerMask)) continue;
                Bounds b = c.bounds;
                float dx = Math.Max(b.min.x - point.x, Math.Max(0f, point.x - b.max.x));
                float dy = Math.Max(b.min.y - point.y, Math.Max(0f, point.y - b.max.y));
                if (dx * dx + dy * dy <= radius * radius) return c;
            }
            return null;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers); }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }

        /// <summary>The nearest collider along the ray (a zero direction tests the origin point alone).</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var best = new RaycastHit2D();
            float bestDistance = float.PositiveInfinity;
            Vector2 d = direction.normalized;
            foreach (Collider2D c in Live())
            {
                if (!InMask(c, layerMask)) continue;
                Bounds b = c.bounds;
                float near = 0f, far = d == Vector2.zero ? 0f : distance;
                if (!Slab(origin.x, d.x, b.min.x, b.max.x, ref near, ref far) || !Slab(origin.y, d.y, b.min.y, b.max.y, ref near, ref far)) continue;
                if (near < bestDistance)
                {
                    bestDistance = near;
                    best = new RaycastHit2D { collider = c, point = origin + d * near, distance = near };
                }
            }
            return best;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
