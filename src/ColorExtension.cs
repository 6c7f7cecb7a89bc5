using UnityEngine;

public static class ColorExtension
{
    /// <summary>
    /// Return the hexadecimal value of given color
    /// </summary>
    /// <param name="c">Color</param>
    /// <returns>String hexa representation</returns>
    public static string ToRGBHex(this Color c)
    {
        // Alpha is left out. Red 1, green 0.5, blue 0 gives "#FF7F00".
        return string.Format("#{0:X2}{1:X2}{2:X2}", ToByte(c.r), ToByte(c.g), ToByte(c.b));
    }

    /// <summary>
    /// Convert float into byte
    /// </summary>
    /// <param name="f">Float to convert</param>
    /// <returns>byte</returns>
    static byte ToByte(float f)
    {
        f = Mathf.Clamp01(f);
        // Truncates rather than rounds: 0.5 * 255 = 127.5 becomes 127 (7F). Out-of-range input is
        // clamped first.
        return (byte)(f * 255);
    }
}
