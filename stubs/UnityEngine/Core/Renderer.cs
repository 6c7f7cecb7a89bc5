// Stand-ins for UnityEngine.Renderer, MeshRenderer, SpriteRenderer and MeshFilter (Unity engine): hold
// their materials, sprite and mesh; `material`/`materials` and `mesh` give this object its own copies,
// as Unity does. Nothing is drawn.
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private Material[] m_Materials = new Material[0];
        private bool m_Instanced;

        public Material material
        {
            get { return materials.FirstOrDefault(); }
            set { m_Materials = new[] { value }; m_Instanced = false; }
        }

        public Material[] materials
        {
            get
            {
                if (!m_Instanced) { m_Materials = m_Materials.Select(m => m == null ? null : new Material(m)).ToArray(); m_Instanced = true; }
                return m_Materials.ToArray();
            }
            set { m_Materials = value.ToArray(); m_Instanced = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private bool m_FlipX, m_FlipY;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public bool flipX { get { return m_FlipX; } set { m_FlipX = value; } }
        public bool flipY { get { return m_FlipY; } set { m_FlipY = value; } }
    }

    public class MeshFilter : Component
    {
        [SerializeField] private Mesh m_Mesh;
        private bool m_Instanced;

        public Mesh mesh
        {
            get
            {
                if (!m_Instanced && m_Mesh != null) { m_Mesh = Object.Instantiate(m_Mesh); m_Instanced = true; }
                // Only a getter here, whereas Unity's MeshFilter.mesh can also be assigned.
                return m_Mesh;
            }
        }
    }
}
