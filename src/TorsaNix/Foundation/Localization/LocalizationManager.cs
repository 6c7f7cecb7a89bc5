using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorsaNix.Foundation.Localization
{
    /// <summary>
    /// Texts of the SDK's own interface. Each language's table is the text asset
    /// "Localization/&lt;language&gt;" under Resources, one "key=text" a line; a key with no text
    /// gives the key itself.
    /// </summary>
    public class LocalizationManager
    {
        //! Names start with the two-letter code the game's localization uses, which it matches by prefix
        public enum Language
        {
            unknown,
            en_US,
            fr_FR,
            de_DE,
            es_ES,
            it_IT,
            pt_BR,
            ru_RU,
            pl_PL,
            ja_JP,
            ko_KR,
            zh_CN
        }

        private const string _kResourcesFolder = "Localization/";
        private const Language _kDefaultLanguage = Language.en_US;

        private Language _currentLanguage = Language.unknown;
        private Dictionary<string, string> _texts = new Dictionary<string, string>();

        public event Action<LocalizationManager> OnLanguageChanged;

        public Language CurrentLanguage
        {
            get { return _currentLanguage; }
            set
            {
                if (value == _currentLanguage)
                    return;

                _currentLanguage = value;
                _texts = _LoadTexts(value == Language.unknown ? _kDefaultLanguage : value);
                OnLanguageChanged?.Invoke(this);
            }
        }

        public LocalizationManager()
        {
            _texts = _LoadTexts(_kDefaultLanguage);
        }

        public string GetLocalizedText(string key)
        {
            string text;
            return key != null && _texts.TryGetValue(key, out text) ? text : key;
        }

        private static Dictionary<string, string> _LoadTexts(Language language)
        {
            var texts = new Dictionary<string, string>();
            TextAsset asset = Resources.Load<TextAsset>(_kResourcesFolder + language);
            if (asset == null)
                return texts;

            foreach (string line in asset.text.Split('\n'))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                    texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim().Replace("\\n", "\n");
            }
            return texts;
        }
    }
}
