/*
 * Replaces a chat entry's text with the localized sentence for its code. The code-to-key map is
 * loaded from the PremadeSentenceData asset under Resources on first use and then cached.
 * base.Interpret runs after the lookup whether or not a code matched.
 */
using System.Collections.Generic;
using TorsaNix.Foundation;
using UnityEngine;

namespace TorsaNix.Network.ScalableServer.Chat
{
    /// <summary>
    /// Shows a received premade sentence, sent as its code, in the reader's language.
    /// </summary>
    public class CodeInterpreter : Interpreter
    {
        /// <summary>
        /// Built once per instance, on the first Interpret.
        /// </summary>
        private Dictionary<int, string> _codeToTranslationKeys;

        //! The sentence keys of the premade sentences under Resources, by code
        public static Dictionary<int, string> GenerateCodeToTranslationKeys()
        {
            // A missing asset gives an empty map, and a code listed twice keeps its last key.
            Dictionary<int, string> codeToTranslationKeys = new Dictionary<int, string>();
            PremadeSentenceData premadeSentenceData = Resources.Load<PremadeSentenceData>(nameof(PremadeSentenceData));
            if (premadeSentenceData != null)
            {
                foreach (PremadeSentenceData.Data data in premadeSentenceData.datas)
                {
                    codeToTranslationKeys[data.Code] = data.TranslationKey;
                }
            }
            return codeToTranslationKeys;
        }

        public override void Interpret(ChatEntry entry)
        {
            if (_codeToTranslationKeys == null)
            {
                _codeToTranslationKeys = GenerateCodeToTranslationKeys();
            }

            // An unknown code leaves TextInterpreted as it was.
            if (_codeToTranslationKeys.TryGetValue(entry.Raw.CodeSystem, out string translationKey))
            {
                entry.TextInterpreted = CoreApplication.Instance.LocalizationManager.GetLocalizedText(translationKey);
            }
            base.Interpret(entry);
        }
    }
}
