using System;
using System.Collections.Generic;
using TMPro;

namespace LorvaTor.Localization
{
    /// <summary>
    /// Stores the information about a font to be replaced on a specific language.
    /// </summary>
    [Serializable]
    public class LocalizationFontSwap
    {
        /// <summary>
        /// Each entry swaps one font asset for another when LanguageID is the active language.
        /// </summary>
        public List<LocalizationFontSwapInfo> SwapInformations = new List<LocalizationFontSwapInfo>();
        public string LanguageID = "";
    }

    /// <summary>
    /// Stores the information detailing the font replacement from a specific asset to another Assets.
    /// </summary>
    [Serializable]
    public class LocalizationFontSwapInfo
    {
        public TMP_FontAsset ReplaceeFont;
        public TMP_FontAsset ReplacerFont;
    }
}
