// Stand-in for I2 Localization's manager (I2.Loc.LocalizationManager): the registered term tables, the
// current language, translations looked up in the tables, and the event raised when texts must be
// localized again. The global table is the "I2Languages" asset under Resources, as in I2.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public delegate void OnLocalizeCallback();

        public static event OnLocalizeCallback OnLocalizeEvent;

        /// <summary>The enabled Localize components, localized again before OnLocalizeEvent.</summary>
        internal static event OnLocalizeCallback LocalizeTargets;

        public static readonly List<LanguageSourceData> Sources = new List<LanguageSourceData>();

        private static string s_CurrentLanguage;

        /// <summary>The first language of the tables until one is chosen; only a language of the tables can be chosen.</summary>
        public static string CurrentLanguage
        {
            get
            {
                if (s_CurrentLanguage == null)
                {
                    UpdateSources();
                    s_CurrentLanguage = Sources.SelectMany(s => s.mLanguages).Select(l => l.Name).FirstOrDefault();
                }
                return s_CurrentLanguage;
            }
            set
            {
                if (value == s_CurrentLanguage || !Sources.Any(s => s.GetLanguageIndex(value) >= 0)) return;
                s_CurrentLanguage = value;
                LocalizeAll();
            }
        }

        public static string CurrentLanguageCode
        {
            get
            {
                string language = CurrentLanguage;
                return Sources.SelectMany(s => s.mLanguages).FirstOrDefault(l => l.Name == language)?.Code;
            }
        }

        /// <summary>Registers the global table once it can be loaded.</summary>
        public static void UpdateSources()
        {
            if (Sources.Count > 0) return;
            LanguageSourceAsset asset = Resources.Load("I2Languages", typeof(LanguageSourceAsset)) as LanguageSourceAsset;
            if (asset != null && asset.mSource != null) Sources.Add(asset.mSource);
        }

        /// <summary>The term's text in the current language; when it has none, its first translation (I2's default
        /// fallback for a missing translation); null when no table has the term.</summary>
        public static string GetTranslation(string Term)
        {
            string language = CurrentLanguage;
            foreach (LanguageSourceData source in Sources)
            {
                TermData term = source.GetTermData(Term);
                int index = source.GetLanguageIndex(language);
                if (term != null && index >= 0 && index < term.Languages.Length && !string.IsNullOrEmpty(term.Languages[index]))
                    return term.Languages[index];
            }
            return Sources.Select(s => s.GetTermData(Term)).Where(t => t != null).SelectMany(t => t.Languages).FirstOrDefault(t => !string.IsNullOrEmpty(t));
        }

        public static string GetTermTranslation(string Term) { return GetTranslation(Term); }

        public static TermData GetTermData(string term)
        {
            UpdateSources();
            return Sources.Select(s => s.GetTermData(term)).FirstOrDefault(t => t != null);
        }

        public static List<string> GetCategories()
        {
            UpdateSources();
            return Sources.SelectMany(s => s.mTerms).Select(t => t.Category).Distinct().ToList();
        }

        public static List<string> GetTermsList(string Category = null)
        {
            UpdateSources();
            return Sources.SelectMany(s => s.mTerms).Where(t => Category == null || t.Category == Category).Select(t => t.Term).Distinct().ToList();
        }

        /// <summary>Localizes every enabled Localize again, then raises OnLocalizeEvent.</summary>
        public static void LocalizeAll()
        {
            LocalizeTargets?.Invoke();
            OnLocalizeEvent?.Invoke();
        }
    }
}
