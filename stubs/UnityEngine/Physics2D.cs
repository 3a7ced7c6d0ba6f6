// Stand-in for Unity's Physics2D (UnityEngine): plain, in-process; not Unity's code.
// Queries against axis-aligned boxes; Simulate moves the bodies and sends the trigger messages.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0F, -9.81F);

        static List<Pair> s_Overlaps = new List<Pair>();

        static Physics2D()
        {
            Host.WorldReset += () => s_Overlaps.Clear();
        }

        // The nearest hit along the ray within distance, among the live colliders of the mask's layers (triggers too,
        // and a collider the ray starts in, at the origin); a miss when none.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D();
            Vector2 dir = direction.normalized;
            if (dir.x == 0F && dir.y == 0F) return best;
            if (float.IsNaN(distance) || distance < 0F) distance = Mathf.Infinity;
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in Colliders(layerMask))
            {
                Vector2 min, max;
                if (!c.GetWorldBox(out min, out max)) continue;
                float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
                if (!Slab(origin.x, dir.x, min.x, max.x, ref tNear, ref tFar)) continue;
                if (!Slab(origin.y, dir.y, min.y, max.y, ref tNear, ref tFar)) continue;
                if (tFar < tNear || tFar < 0F) continue;
                float t = tNear < 0F ? 0F : tNear;
                if (t > distance || t >= bestT) continue;
                bestT = t;
                best = new RaycastHit2D(c, origin + dir * t);
            }
            return best;
        }

        static bool Slab(float o, float d, float lo, float hi, ref float tNear, ref float tFar)
        {
            if (System.Math.Abs(d) < 1e-12F) return o >= lo && o <= hi;
            float t1 = (lo - o) / d, t2 = (hi - o) / d;
            float near = System.Math.Min(t1, t2), far = System.Math.Max(t1, t2);
            if (near > tNear) tNear = near;
            if (far < tFar) tFar = far;
            return true;
        }

        static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                if (c.IsLive && ((1 << c.gameObject.layer) & layerMask) != 0) yield return c;
        }

        // One physics step: moves every body of an active object, then sends OnTriggerEnter2D for pairs of live
        // colliders that start to overlap (one a trigger, one with a Rigidbody2D).
        public static bool Simulate(float step)
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
                if (body != null && body.gameObject.activeInHierarchy) body.Step(step, gravity);

            List<Collider2D> colliders = new List<Collider2D>();
            List<Vector2> mins = new List<Vector2>(), maxs = new List<Vector2>();
            List<Rigidbody2D> bodies = new List<Rigidbody2D>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                Vector2 min, max;
                if (!c.IsLive || !c.GetWorldBox(out min, out max)) continue;
                colliders.Add(c); mins.Add(min); maxs.Add(max); bodies.Add(c.attachedRigidbody);
            }

            List<Pair> now = new List<Pair>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (!colliders[i].isTrigger && !colliders[j].isTrigger) continue;
                    if (bodies[i] == null && bodies[j] == null) continue;
                    if (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j])) continue;
                    if (mins[i].x < maxs[j].x && mins[j].x < maxs[i].x && mins[i].y < maxs[j].y && mins[j].y < maxs[i].y)
                        now.Add(new Pair(colliders[i], colliders[j]));
                }

            List<Pair> before = s_Overlaps;
            s_Overlaps = now;
            HashSet<Pair> beforeSet = new HashSet<Pair>(before);
            // Only the start of an overlap is reported here. Pairs that keep overlapping get no
            // OnTriggerStay2D, and pairs that separate get no OnTriggerExit2D, unlike Unity, which
            // sends both.
            foreach (Pair p in now)
                if (!beforeSet.Contains(p)) Send(p, "OnTriggerEnter2D");
            return true;
        }

        // The message goes to each collider's object (and its body's object when that differs), with the other collider.
        static void Send(Pair p, string message)
        {
            SendTo(p.a, p.b, message);
            SendTo(p.b, p.a, message);
        }

        static void SendTo(Collider2D self, Collider2D other, string message)
        {
            if (self == null || !self.gameObject.activeInHierarchy) return;
            GameObject go = self.gameObject;
            Rigidbody2D body = self.attachedRigidbody;
            go.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
            if (body != null && self != null && body.gameObject != go && body.gameObject.activeInHierarchy)
                body.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
        }

        struct Pair : System.IEquatable<Pair>
        {
            public readonly Collider2D a, b;
            public Pair(Collider2D a, Collider2D b) { this.a = a; this.b = b; }
            public bool Equals(Pair o) { return (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b)) || (ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a)); }
            public override bool Equals(object o) { return o is Pair && Equals((Pair)o); }
            public override int GetHashCode() { return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b); }
        }
    }
}
