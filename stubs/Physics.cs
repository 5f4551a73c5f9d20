// Stand-in for the Unity engine's plain physics: sphere and (axis-aligned) box colliders, a
// Rigidbody that falls, slows by its drag, rests on solid boxes and is pushed out of their sides,
// trigger and collision messages, and Raycast.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
        public bool enabled { get; set; } = true;

        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }

        // World-space axis-aligned bounds.
        internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }

        internal virtual bool Contains(Vector3 p, float skin)
        {
            Bounds(out Vector3 min, out Vector3 max);
            return p.x >= min.x - skin && p.x <= max.x + skin && p.y >= min.y - skin && p.y <= max.y + skin && p.z >= min.z - skin && p.z <= max.z + skin;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            float r = WorldRadius;
            Vector3 c = WorldCenter;
            min = c - new Vector3(r, r, r);
            max = c + new Vector3(r, r, r);
        }

        internal override bool Contains(Vector3 p, float skin) { return (p - WorldCenter).magnitude <= WorldRadius + skin; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(center);
            Vector3 s = transform.lossyScale;
            Vector3 h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
            min = c - h;
            max = c + h;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float drag { get; set; }
        public Vector3 velocity { get; set; }
        internal Vector3 lastPosition;
        internal bool tracked;
        internal Vector3 impactVelocity;

        // An impulse on a body of mass 1 changes its velocity by the force.
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
    }

    public class Collision
    {
        public Vector3 relativeVelocity { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        const float Skin = 0.01f;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { touching.Clear(); }

        static List<Collider> ActiveColliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Player.Live())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is Collider col && !col.destroyed && col.enabled) list.Add(col);
                }
            }
            return list;
        }

        internal static void Step(float dt)
        {
            List<Collider> colliders = ActiveColliders();
            Dictionary<Collider, Rigidbody> owner = new Dictionary<Collider, Rigidbody>();
            HashSet<Rigidbody> bodies = new HashSet<Rigidbody>();
            foreach (Collider c in colliders)
            {
                Rigidbody rb = c.attachedRigidbody;
                owner[c] = rb;
                if (rb != null) bodies.Add(rb);
            }
            foreach (Rigidbody rb in bodies)
            {
                Vector3 pos = rb.transform.position;
                Vector3 moved = dt > 0f && rb.tracked ? (pos - rb.lastPosition) / dt : Vector3.zero;
                if (rb.isKinematic) { rb.impactVelocity = moved; continue; }
                if (rb.useGravity) rb.velocity += new Vector3(0f, -9.81f * dt, 0f);
                rb.velocity *= Math.Max(0f, 1f - rb.drag * dt);
                rb.impactVelocity = moved + rb.velocity;
                Vector3 next = pos + rb.velocity * dt;
                if (!OwnBounds(rb, colliders, owner, out Vector3 min, out Vector3 max)) { rb.transform.position = next; continue; }
                Land(rb, colliders, owner, min, max, pos, ref next);
                PushOut(rb, colliders, owner, min + (next - pos), max + (next - pos), ref next);
                rb.transform.position = next;
            }
            foreach (Rigidbody rb in bodies) { rb.lastPosition = rb.transform.position; rb.tracked = true; }

            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = owner[a], rb = owner[b];
                    if ((ra == null && rb == null) || a.gameObject == b.gameObject || (ra != null && ReferenceEquals(ra, rb))) continue;
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            }
            touching.Clear();
            touching.UnionWith(now);

            foreach ((Collider a, Collider b) in entered)
            {
                if (a.destroyed || b.destroyed) continue;
                if (a.isTrigger || b.isTrigger)
                {
                    SendTo(a, owner[a], "OnTriggerEnter", b);
                    SendTo(b, owner[b], "OnTriggerEnter", a);
                }
                else if (Dynamic(owner[a]) || Dynamic(owner[b]))
                {
                    Vector3 va = owner[a] != null ? owner[a].impactVelocity : Vector3.zero;
                    Vector3 vb = owner[b] != null ? owner[b].impactVelocity : Vector3.zero;
                    SendTo(a, owner[a], "OnCollisionEnter", new Collision { relativeVelocity = va - vb });
                    SendTo(b, owner[b], "OnCollisionEnter", new Collision { relativeVelocity = vb - va });
                }
            }
        }

        static bool Dynamic(Rigidbody rb) { return rb != null && !rb.isKinematic; }

        static void SendTo(Collider c, Rigidbody rb, string message, object arg)
        {
            Player.SendMessage(c.gameObject, message, arg);
            if (rb != null && rb.gameObject != c.gameObject) Player.SendMessage(rb.gameObject, message, arg);
        }

        // The bounds of the body's own solid colliders.
        static bool OwnBounds(Rigidbody rb, List<Collider> colliders, Dictionary<Collider, Rigidbody> owner, out Vector3 min, out Vector3 max)
        {
            bool any = false;
            min = max = Vector3.zero;
            foreach (Collider c in colliders)
            {
                if (c.isTrigger || !ReferenceEquals(owner[c], rb)) continue;
                c.Bounds(out Vector3 cmin, out Vector3 cmax);
                if (!any) { min = cmin; max = cmax; any = true; }
                else
                {
                    min = new Vector3(Math.Min(min.x, cmin.x), Math.Min(min.y, cmin.y), Math.Min(min.z, cmin.z));
                    max = new Vector3(Math.Max(max.x, cmax.x), Math.Max(max.y, cmax.y), Math.Max(max.z, cmax.z));
                }
            }
            return any;
        }

        // A falling body stops on the top of a solid box it reaches from above.
        static void Land(Rigidbody rb, List<Collider> colliders, Dictionary<Collider, Rigidbody> owner, Vector3 min, Vector3 max, Vector3 pos, ref Vector3 next)
        {
            Vector3 d = next - pos;
            float bottom = min.y, newBottom = min.y + d.y;
            float best = float.NegativeInfinity;
            foreach (Collider c in colliders)
            {
                if (!(c is BoxCollider) || c.isTrigger || ReferenceEquals(owner[c], rb)) continue;
                c.Bounds(out Vector3 bmin, out Vector3 bmax);
                if (min.x + d.x > bmax.x || max.x + d.x < bmin.x || min.z + d.z > bmax.z || max.z + d.z < bmin.z) continue;
                if (bottom >= bmax.y - Skin && newBottom < bmax.y && bmax.y > best) best = bmax.y;
            }
            if (best == float.NegativeInfinity) return;
            next.y += best - newBottom;
            rb.velocity = Vector3.zero;
        }

        // A body inside a solid box of another object goes back out of its nearest side, where
        // that is nearer than its top.
        static void PushOut(Rigidbody rb, List<Collider> colliders, Dictionary<Collider, Rigidbody> owner, Vector3 min, Vector3 max, ref Vector3 next)
        {
            foreach (Collider c in colliders)
            {
                if (!(c is BoxCollider) || c.isTrigger || ReferenceEquals(owner[c], rb)) continue;
                c.Bounds(out Vector3 bmin, out Vector3 bmax);
                float left = bmax.x - min.x, right = max.x - bmin.x, back = bmax.z - min.z, front = max.z - bmin.z;
                float least = Math.Min(Math.Min(left, right), Math.Min(back, front)), top = bmax.y - min.y;
                if (max.y <= bmin.y || top <= Skin || least <= 0f || least >= top) continue;
                Vector3 shift = least == left ? new Vector3(left, 0f, 0f) : least == right ? new Vector3(-right, 0f, 0f)
                    : least == back ? new Vector3(0f, 0f, back) : new Vector3(0f, 0f, -front);
                next += shift;
                min += shift;
                max += shift;
            }
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
            {
                return (sa.WorldCenter - sb.WorldCenter).magnitude <= sa.WorldRadius + sb.WorldRadius + Skin;
            }
            if (a is SphereCollider s1) return SphereBox(s1, b);
            if (b is SphereCollider s2) return SphereBox(s2, a);
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            return amin.x <= bmax.x + Skin && amax.x >= bmin.x - Skin && amin.y <= bmax.y + Skin && amax.y >= bmin.y - Skin && amin.z <= bmax.z + Skin && amax.z >= bmin.z - Skin;
        }

        static bool SphereBox(SphereCollider s, Collider box)
        {
            box.Bounds(out Vector3 min, out Vector3 max);
            Vector3 c = s.WorldCenter;
            Vector3 p = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
            return (p - c).magnitude <= s.WorldRadius + Skin;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            bool found = false;
            foreach (Collider c in ActiveColliders())
            {
                float t = c is SphereCollider s ? RaySphere(ray, s.WorldCenter, s.WorldRadius) : RayBox(ray, c);
                if (t >= 0f && t <= nearest)
                {
                    nearest = t;
                    found = true;
                    hitInfo = new RaycastHit { point = ray.GetPoint(t) };
                }
            }
            return found;
        }

        static float RaySphere(Ray ray, Vector3 center, float radius)
        {
            Vector3 oc = ray.origin - center;
            float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - radius * radius;
            float disc = b * b - c;
            if (disc < 0f) return -1f;
            float t = -b - (float)Math.Sqrt(disc);
            return t >= 0f ? t : -1f;
        }

        static float RayBox(Ray ray, Collider box)
        {
            box.Bounds(out Vector3 min, out Vector3 max);
            float tmin = 0f, tmax = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1f;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return -1f;
            }
            return tmin;
        }
    }
}
