// Stand-in for TextMeshPro's font asset (TMPro.TMP_FontAsset): the characters it holds (a string in the
// asset) and its fallback fonts; no glyph shapes.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
        [SerializeField] private string m_Characters = "";
        public List<TMP_FontAsset> fallbackFontAssetTable = new List<TMP_FontAsset>();

        public bool HasCharacter(char character, bool searchFallbacks = false)
        {
            if (m_Characters.IndexOf(character) >= 0) return true;
            if (!searchFallbacks) return false;
            foreach (TMP_FontAsset fallback in fallbackFontAssetTable)
                if (fallback != null && fallback.HasCharacter(character, true)) return true;
            return false;
        }
    }
}
