// Stand-in for I2 Localization's term table (I2.Loc.LanguageSourceData, TermData, LanguageData): the
// languages of a source and its terms, each term holding one translation per language. A term's
// category is the part of its name before the last '/'.
using System;
using System.Collections.Generic;

namespace I2.Loc
{
    [Serializable]
    public class LanguageData
    {
        public string Name;
        public string Code;
    }

    [Serializable]
    public class TermData
    {
        public string Term;
        public string[] Languages = new string[0];

        public string Category
        {
            get
            {
                int slash = Term.LastIndexOf('/');
                return slash < 0 ? LanguageSourceData.EmptyCategory : Term.Substring(0, slash);
            }
        }
    }

    [Serializable]
    public class LanguageSourceData
    {
        public const string EmptyCategory = "Default";

        public List<LanguageData> mLanguages = new List<LanguageData>();
        public List<TermData> mTerms = new List<TermData>();

        public int GetLanguageIndex(string language)
        {
            return mLanguages.FindIndex(l => l.Name == language);
        }

        public TermData GetTermData(string term)
        {
            return mTerms.Find(t => t.Term == term);
        }
    }
}
