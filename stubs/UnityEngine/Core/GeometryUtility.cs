// Stand-ins for UnityEngine.GeometryUtility and Plane (Unity engine): a camera's six frustum planes
// (left, right, bottom, top, near, far), each facing inwards, from its transform and projection.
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

        public bool GetSide(Vector3 point) { return Vector3.Dot(m_Normal, point) + m_Distance > 0f; }
    }

    public static class GeometryUtility
    {
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            Vector3 p = t.position, f = t.forward, r = t.right, u = t.up;
            var near = new Plane(f, p + f * camera.nearClipPlane);
            var far = new Plane(-f, p + f * camera.FarClipPlane);
            if (camera.orthographic)
            {
                float h = camera.orthographicSize, w = h * camera.aspect;
                return new[] { new Plane(r, p - r * w), new Plane(-r, p + r * w), new Plane(u, p - u * h), new Plane(-u, p + u * h), near, far };
            }
            float tanV = (float)System.Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad), tanH = tanV * camera.aspect;
            return new[] { new Plane(f * tanH + r, p), new Plane(f * tanH - r, p), new Plane(f * tanV + u, p), new Plane(f * tanV - u, p), near, far };
        }
    }
}
