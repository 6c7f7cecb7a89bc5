using UnityEngine;

namespace TorsaNix.Utils.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// The colour as "RRGGBBAA" in hexadecimal, with no leading '#', as rich-text colour tags
        /// take it.
        /// </summary>
        public static string ToHex(this Color color)
        {
            Color32 c = color;
            return $"{c.r:X2}{c.g:X2}{c.b:X2}{c.a:X2}";
        }
    }
}
