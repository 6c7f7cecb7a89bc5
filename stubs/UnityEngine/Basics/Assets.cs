// Stand-ins for Unity's asset classes (Unity engine): Texture, RenderTexture, Sprite, Material, Mesh,
// Font and TextAsset hold their data as plain state; nothing is uploaded to a graphics device or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        [SerializeField] protected int m_Width;
        [SerializeField] protected int m_Height;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; }

        /// <summary>Frees the device memory, of which there is none here; the object stays usable.</summary>
        public void Release() { }
    }

    public sealed class Sprite : Object
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_Rect;

        public Texture texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }
    }

    /// <summary>Shader properties are kept in maps replaced on every change, so a copied material never shares them.</summary>
    public class Material : Object
    {
        private Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        private Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        private Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        protected Material() { }

        public Material(Material source)
        {
            name = source.name;
            m_Colors = source.m_Colors; m_Floats = source.m_Floats; m_Textures = source.m_Textures;
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public Color GetColor(string name) { return m_Colors.TryGetValue(name, out Color c) ? c : default(Color); }
        public float GetFloat(string name) { return m_Floats.TryGetValue(name, out float f) ? f : 0f; }
        public Texture GetTexture(string name) { return m_Textures.TryGetValue(name, out Texture t) ? t : null; }

        public void SetColor(string name, Color value) { m_Colors = With(m_Colors, name, value); }
        public void SetFloat(string name, float value) { m_Floats = With(m_Floats, name, value); }
        public void SetTexture(string name, Texture value) { m_Textures = With(m_Textures, name, value); }

        private static Dictionary<string, T> With<T>(Dictionary<string, T> map, string name, T value)
        {
            return new Dictionary<string, T>(map) { [name] = value };
        }
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private Color32[] m_Colors32 = new Color32[0];

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
        public Color32[] colors32 { get { return (Color32[])m_Colors32.Clone(); } set { m_Colors32 = (Color32[])(value ?? new Color32[0]).Clone(); } }
    }

    public sealed class Font : Object { }

    public class TextAsset : Object
    {
        [SerializeField] private string m_Text = "";

        public TextAsset() { }
        public TextAsset(string text) { m_Text = text ?? ""; }

        public string text { get { return m_Text; } }
    }
}
