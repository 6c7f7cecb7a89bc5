// Stand-ins for Unity's asset classes (Unity engine): Texture, Texture2D, RenderTexture, Sprite, Material, Mesh,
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

    /// <summary>A texture whose size LoadImage reads from PNG or JPEG data; the pixels are not decoded.</summary>
    public class Texture2D : Texture
    {
        private Texture2D() { }
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }

        public bool LoadImage(byte[] data)
        {
            if (data == null) return false;
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
                return Resize(BigEndian(data, 16, 4), BigEndian(data, 20, 4));
            if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
            {
                // Walks the JPEG segments to the start-of-frame marker, which holds the size.
                for (int i = 2; i + 9 < data.Length && data[i] == 0xFF;)
                {
                    int marker = data[i + 1];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                        return Resize(BigEndian(data, i + 7, 2), BigEndian(data, i + 5, 2));
                    i += 2 + BigEndian(data, i + 2, 2);
                }
            }
            return false;
        }

        private bool Resize(int width, int height)
        {
            if (width <= 0 || height <= 0) return false;
            m_Width = width;
            m_Height = height;
            return true;
        }

        private static int BigEndian(byte[] data, int offset, int count)
        {
            int value = 0;
            for (int i = 0; i < count; i++) value = (value << 8) | data[offset + i];
            return value;
        }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The depth argument is ignored, where Unity keeps it as the depth buffer's bit count.
        /// </summary>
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

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot is dropped, where Unity stores it on the sprite.
            return new Sprite { m_Texture = texture, m_Rect = rect };
        }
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
        [SerializeField] private Vector3[] m_Vertices = new Vector3[0];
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
