// Stand-in for UnityEngine.Physics, Collider, BoxCollider and RaycastHit (Unity engine): ray casts
// against the world boxes of the enabled colliders of active objects; no simulation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] internal bool m_Enabled = true;
        /// <summary>The world-space box around the collider.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_Center, m_Size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                var b = new Bounds(transform.TransformPoint(m_Center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    var corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                    b.Encapsulate(transform.TransformPoint(m_Center + Vector3.Scale(corner, m_Size)));
                }
                return b;
            }
        }
    }

    public struct RaycastHit
    {
        internal float m_Distance;
        internal Collider m_Collider;
        public Vector3 point { get; internal set; }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = RaycastAll(new Ray(origin, direction)).FirstOrDefault();
            return hitInfo.m_Collider != null;
        }

        /// <summary>Every hit along the ray, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Ray ray)
        {
            var hits = new List<RaycastHit>();
            foreach (GameObject go in GameObject.AllLive().Where(g => g.activeInHierarchy))
                foreach (Collider c in go.GetComponents<Collider>())
                    if (c.m_Enabled && Intersect(ray, c.bounds, out float d))
                        hits.Add(new RaycastHit { point = ray.GetPoint(d), m_Distance = d, m_Collider = c });
            return hits.OrderBy(h => h.m_Distance).ToArray();
        }

        // Slab test of a ray against a box.
        private static bool Intersect(Ray ray, Bounds b, out float distance)
        {
            // With near starting at 0, a ray whose origin lies inside a box hits it at distance 0,
            // whereas Unity's raycasts miss colliders they start inside.
            float near = 0f, far = float.MaxValue;
            distance = 0f;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], min = b.min[i], max = b.max[i];
                if (Mathf.Abs(d) < 1e-8f) { if (o < min || o > max) return false; continue; }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
                if (near > far) return false;
            }
            distance = near;
            return true;
        }
    }
}
