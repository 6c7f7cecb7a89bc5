// Stand-in for TextMeshPro's text components (TMPro: TMP_Text, TextMeshProUGUI, TextMeshPro) and their
// text info: the text is held as state; ForceMeshUpdate parses the rich text into characters and links
// and fills a mesh with four vertex colours per visible character. Nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public struct TMP_CharacterInfo
    {
        public char character;
        public int index;
        public int vertexIndex;
        public bool isVisible;
    }

    public struct TMP_LinkInfo
    {
        public string linkId;
        public int linkTextfirstCharacterIndex;
        public int linkTextLength;

        public string GetLinkID() { return linkId; }
    }

    public class TMP_TextInfo
    {
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        private static readonly Regex s_Tag = new Regex("<(/?)([a-zA-Z-]+)(?:=\"?([^\">]*)\"?)?[^>]*>");

        [SerializeField] protected string m_text = "";
        [SerializeField] protected bool m_isRichText = true;
        [SerializeField] protected TMP_FontAsset m_fontAsset;
        [SerializeField] protected float m_fontSize = 36f;
        [SerializeField] protected Vector4 m_margin;

        private TMP_TextInfo m_TextInfo = new TMP_TextInfo();
        private Mesh m_Mesh;

        public virtual string text
        {
            get { return m_text; }
            set
            {
                if (m_text == value) return;
                m_text = value ?? "";
                havePropertiesChanged = true;
            }
        }

        public override Color color { get { return base.color; } set { base.color = value; havePropertiesChanged = true; } }
        public TMP_FontAsset font { get { return m_fontAsset; } set { m_fontAsset = value; havePropertiesChanged = true; } }
        public float fontSize { get { return m_fontSize; } set { m_fontSize = value; havePropertiesChanged = true; } }
        public Vector4 margin { get { return m_margin; } set { m_margin = value; havePropertiesChanged = true; } }
        public bool richText { get { return m_isRichText; } set { m_isRichText = value; havePropertiesChanged = true; } }

        /// <summary>Set when the text or its look changed since the text info and mesh were last built.</summary>
        public bool havePropertiesChanged { get; set; } = true;

        public TMP_TextInfo textInfo
        {
            get
            {
                if (havePropertiesChanged) ForceMeshUpdate();
                return m_TextInfo;
            }
        }

        public Mesh mesh
        {
            get
            {
                if (havePropertiesChanged || m_Mesh == null) ForceMeshUpdate();
                return m_Mesh;
            }
        }

        public void SetText(string sourceText) { text = sourceText; }

        // There are no glyph metrics here: sizes are estimated with every character half the font size
        // wide and lines 1.2 font sizes high, wrapping at the width given.
        public Vector2 GetPreferredValues(string text, float width, float height = float.PositiveInfinity)
        {
            string plain = Plain(text);
            float glyph = m_fontSize * 0.5f, line = m_fontSize * 1.2f;
            int perLine = width > glyph && !float.IsInfinity(width) ? (int)(width / glyph) : int.MaxValue;
            float widest = 0f; int lines = 0;
            foreach (string paragraph in plain.Split('\n'))
            {
                int wrapped = Math.Max(1, (paragraph.Length + perLine - 1) / perLine);
                lines += wrapped;
                widest = Math.Max(widest, Math.Min(paragraph.Length, perLine) * glyph);
            }
            return new Vector2(widest, lines * line);
        }

        /// <summary>The estimated size of the current text inside this object's rect width, less the margins.</summary>
        public Vector2 GetRenderedValues(bool onlyVisibleCharacters)
        {
            float width = rectTransform != null ? rectTransform.rect.width - m_margin.x - m_margin.z : float.PositiveInfinity;
            return string.IsNullOrEmpty(m_text) ? Vector2.zero : GetPreferredValues(m_text, width);
        }

        private string Plain(string source) { return m_isRichText ? s_Tag.Replace(source ?? "", "") : source ?? ""; }

        /// <summary>Rebuilds the text info (characters without the rich-text tags, and links) and the mesh colours.</summary>
        public void ForceMeshUpdate()
        {
            var characters = new List<TMP_CharacterInfo>();
            var links = new List<TMP_LinkInfo>();
            TMP_LinkInfo? openLink = null;
            int visible = 0, position = 0;
            string source = m_text ?? "";
            MatchCollection tags = m_isRichText ? s_Tag.Matches(source) : null;
            int tagIndex = 0;
            while (position < source.Length)
            {
                if (tags != null && tagIndex < tags.Count && tags[tagIndex].Index == position)
                {
                    Match tag = tags[tagIndex++];
                    if (tag.Groups[2].Value.ToLowerInvariant() == "link")
                    {
                        if (tag.Groups[1].Value == "" ) openLink = new TMP_LinkInfo { linkId = tag.Groups[3].Value, linkTextfirstCharacterIndex = characters.Count };
                        else if (openLink.HasValue)
                        {
                            TMP_LinkInfo link = openLink.Value;
                            link.linkTextLength = characters.Count - link.linkTextfirstCharacterIndex;
                            links.Add(link);
                            openLink = null;
                        }
                    }
                    position += tag.Length;
                    continue;
                }
                char c = source[position++];
                bool isVisible = !char.IsWhiteSpace(c) && !char.IsControl(c);
                characters.Add(new TMP_CharacterInfo { character = c, index = position - 1, isVisible = isVisible, vertexIndex = isVisible ? 4 * visible : 0 });
                if (isVisible) visible++;
            }
            m_TextInfo = new TMP_TextInfo
            {
                characterInfo = characters.ToArray(),
                linkInfo = links.ToArray()
            };
            var colors = new Color32[4 * visible];
            Color32 vertexColor = color;
            for (int i = 0; i < colors.Length; i++) colors[i] = vertexColor;
            if (m_Mesh == null) m_Mesh = new Mesh();
            m_Mesh.vertices = new Vector3[colors.Length];
            m_Mesh.colors32 = colors;
            havePropertiesChanged = false;
        }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }

    public static class TMP_TextUtilities
    {
        /// <summary>Nothing is laid out on a screen here, so no link lies under any point: -1.</summary>
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera) { return -1; }
    }
}
