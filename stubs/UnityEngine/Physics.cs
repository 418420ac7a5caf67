// Stand-in for the Unity engine's colliders and physics queries: world-space boxes, trigger
// entry after each frame's updates, and Linecast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal virtual (Vector3 center, Vector3 extents) LocalBox { get { return (Vector3.zero, 0.5f * Vector3.one); } }

        internal (Vector3 min, Vector3 max) WorldBounds()
        {
            var (center, extents) = LocalBox;
            var min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            var max = -1f * min;
            for (int i = 0; i < 8; i++)
            {
                var corner = new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1);
                Vector3 p = transform.TransformPoint(center + Vector3.Scale(corner, extents));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
            return (min, max);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override (Vector3 center, Vector3 extents) LocalBox { get { return (center, 0.5f * size); } }
    }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;

        internal override (Vector3 center, Vector3 extents) LocalBox
        {
            // A box stands in for the capsule, with the radius across and half the height (at
            // least the radius) up and down, so its corners overlap where Unity's rounded capsule
            // would not.
            get { return (center, new Vector3(radius, Math.Max(height / 2f, radius), radius)); }
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly HashSet<Collider> swung = new HashSet<Collider>();

        static List<Collider> Active()
        {
            return Engine.LiveObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y
                && a.min.z <= b.max.z && b.min.z <= a.max.z;
        }

        internal static void Step()
        {
            touching.RemoveWhere(pair => swung.Contains(pair.Item1) || swung.Contains(pair.Item2));
            swung.Clear();
            List<Collider> colliders = Active();
            var bounds = colliders.ToDictionary(c => c, c => c.WorldBounds());
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Unity sends trigger messages only when one of the two objects has a
                    // Rigidbody; no such check is made here, and only OnTriggerEnter is sent,
                    // never OnTriggerStay or OnTriggerExit.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Overlap(bounds[a], bounds[b])) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.enabled && a.gameObject.activeInHierarchy) Engine.Send(a.gameObject, "OnTriggerEnter", new object[] { b }, true);
                    if (b.enabled && b.gameObject.activeInHierarchy) Engine.Send(b.gameObject, "OnTriggerEnter", new object[] { a }, true);
                }
            touching = now;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            float best = float.MaxValue;
            Vector3 dir = end - start;
            foreach (Collider c in Active())
            {
                // The segment is tested against the world-aligned box around the collider, not its
                // own shape, so a rotated box or a capsule can be hit where Unity would miss.
                var (min, max) = c.WorldBounds();
                if (Overlap((start, start), (min, max))) continue;
                float enter = 0f, exit = 1f;
                float[] s = { start.x, start.y, start.z }, d = { dir.x, dir.y, dir.z };
                float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                for (int k = 0; k < 3 && enter <= exit; k++)
                {
                    if (Math.Abs(d[k]) < 1e-6f)
                    {
                        if (s[k] < lo[k] || s[k] > hi[k]) enter = 2f;
                        continue;
                    }
                    float t1 = (lo[k] - s[k]) / d[k], t2 = (hi[k] - s[k]) / d[k];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter > exit || enter >= best) continue;
                best = enter;
                // Only collider is filled; Unity's hit also carries point, normal and distance.
                hitInfo = new RaycastHit { collider = c };
            }
            return hitInfo.collider != null;
        }

        /// <summary>A clip's swing: at the next step the trigger colliders under the object enter again where they still overlap.</summary>
        internal static void Swing(GameObject go)
        {
            swung.UnionWith(go.transform.Subtree().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.isTrigger));
        }

        internal static void Reset()
        {
            touching.Clear();
            swung.Clear();
        }
    }
}
