// Stand-in for UnityEngine.Camera (Unity engine): holds its projection settings and casts rays from
// screen points with real math; Render draws nothing.
using System.Linq;

namespace UnityEngine
{
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public class Camera : Behaviour
    {
        public static Camera main { get { return allCameras.FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }
        public static Camera[] allCameras
        {
            get { return GameObject.AllLive().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToArray(); }
        }

        [SerializeField] private bool m_Orthographic;
        [SerializeField] private float m_OrthographicSize = 5f, m_FieldOfView = 60f, m_NearClipPlane = 0.3f;
        [SerializeField] private RenderTexture m_TargetTexture;

        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public DepthTextureMode depthTextureMode { get; set; }
        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        public float aspect { get { return (float)pixelWidth / pixelHeight; } }

        public void Render() { }

        /// <summary>The ray from the near plane through a screen point (pixels, origin bottom left).</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            // The point is mapped over the whole target texture or screen; Unity maps it through
            // the camera's viewport rect, which this stub does not have.
            float x = pos.x / pixelWidth * 2f - 1f, y = pos.y / pixelHeight * 2f - 1f;
            Transform t = transform;
            if (m_Orthographic)
            {
                Vector3 local = new Vector3(x * orthographicSize * aspect, y * orthographicSize, nearClipPlane);
                return new Ray(t.position + t.rotation * local, t.forward);
            }
            float tan = (float)System.Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 dir = t.rotation * new Vector3(x * tan * aspect, y * tan, 1f);
            return new Ray(t.position + dir * nearClipPlane, dir);
        }
    }
}
