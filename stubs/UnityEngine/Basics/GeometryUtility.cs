// Stand-in for UnityEngine.Plane and GeometryUtility (Unity engine): planes, and a camera's six frustum
// planes (left, right, bottom, top, near, far) with their normals pointing into the view.
using System;

namespace UnityEngine
{
    public struct Plane
    {
        private Vector3 m_Normal;
        private float m_Distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            m_Normal = inNormal.normalized;
            m_Distance = -Vector3.Dot(m_Normal, inPoint);
        }

        public Vector3 normal { get { return m_Normal; } }
        public float distance { get { return m_Distance; } }

        /// <summary>True when the point is on the side the normal points to.</summary>
        public bool GetSide(Vector3 point) { return Vector3.Dot(m_Normal, point) + m_Distance > 0f; }
    }

    public static class GeometryUtility
    {
        // The camera stand-in has no far clip plane yet: Unity's default distance is used.
        private const float k_FarClipPlane = 1000f;

        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            Vector3 p = t.position, f = t.rotation * Vector3.forward, u = t.rotation * Vector3.up, r = t.rotation * Vector3.right;
            var planes = new Plane[6];
            if (camera.orthographic)
            {
                float h = camera.orthographicSize, w = h * camera.aspect;
                planes[0] = new Plane(r, p - r * w);
                planes[1] = new Plane(-r, p + r * w);
                planes[2] = new Plane(u, p - u * h);
                planes[3] = new Plane(-u, p + u * h);
            }
            else
            {
                float tanV = (float)Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad), tanH = tanV * camera.aspect;
                planes[0] = new Plane(Vector3.Cross(u, f - r * tanH), p);
                planes[1] = new Plane(Vector3.Cross(f + r * tanH, u), p);
                planes[2] = new Plane(Vector3.Cross(f - u * tanV, r), p);
                planes[3] = new Plane(Vector3.Cross(r, f + u * tanV), p);
            }
            planes[4] = new Plane(f, p + f * camera.nearClipPlane);
            planes[5] = new Plane(-f, p + f * k_FarClipPlane);
            return planes;
        }
    }
}
