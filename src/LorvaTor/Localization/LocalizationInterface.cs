using System;
using System.Collections.Generic;
using I2.Loc;
using TMPro;
using UnityEngine;

namespace LorvaTor.Localization
{
    /// <summary>
    /// Stores the reference to the localization settings and adds some more functionality to the language switching.
    /// Has other function useful on localization, to offset some of the code implementation directly from LocalizationManager AddOn.
    /// </summary>
    public static class LocalizationInterface
    {
        /// <summary>
        /// Raised only when the language set through Language actually differs from the previous
        /// one.
        /// </summary>
        public static event Action<string> OnLanguageChanged;

        /// <summary>
        /// Forwards subscriptions straight to the LocalizationManager event.
        /// </summary>
        public static event LocalizationManager.OnLocalizeCallback OnLocalizeEvent
        {
            add { LocalizationManager.OnLocalizeEvent += value; }
            remove { LocalizationManager.OnLocalizeEvent -= value; }
        }

        private static void RaiseOnLanguageChanged()
        {
            if (OnLanguageChanged != null) OnLanguageChanged(Language);
        }

        public static LocalizationSettings Settings { get; private set; }

        public static string Language
        {
            get => LocalizationManager.CurrentLanguage;

            set
            {
                string prevLang = LocalizationManager.CurrentLanguage;
                LocalizationManager.CurrentLanguage = value;

                // prevLang is null if no language was set beforehand.
                if (!string.Equals(prevLang, value)) RaiseOnLanguageChanged();
            }
        }

        /// <summary>
        /// Returns the localized string for the passed ID.
        /// </summary>
        /// <param name="ID">The string asset's ID of the localized text.</param>
        /// <returns>The localized string of the parameter in the current language.</returns>
        public static string SetLocalizedTextID(string ID)
        {
            // A missing term returns an empty string instead of null.
            return LocalizationManager.GetTranslation(ID) ?? string.Empty;
        }

        /// <summary>
        /// Returns the localized string for the passed ID whether it's used in game, otherwise return the same value.
        /// </summary>
        /// <param name="aText">The string that we are trying to localize.</param>
        /// <returns>The localized string of the parameter in the current language or the parameter itself if localization is disabled/not available.</returns>
        public static string GetLocalizedText(string aText)
        {
            string localized = SetLocalizedTextID(aText);
            // An empty translation cannot be told apart from a missing one, so both fall back to
            // the key itself.
            if (localized != string.Empty) return localized;
            return aText;
        }

        public static string[] GetLocalizedTexts(string aText)
        {
            return LocalizationManager.GetTermData(aText).Languages;
        }

        public static string[] GetCategories()
        {
            return LocalizationManager.GetCategories().ToArray();
        }

        public static string[] GetStringFromCategory(string aCategory)
        {
            return LocalizationManager.GetTermsList(aCategory).ToArray();
        }

        public static int GetStringIndex(string aToFind, string[] aStrings)
        {
            // Returns 0 both for a null or empty search and when nothing matches, so index 0 also
            // means not found.
            if (string.IsNullOrEmpty(aToFind)) return 0;
            for (int i = 0; i < aStrings.Length; i++)
            {
                if (aStrings[i] == aToFind)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Must be called before Settings is read. It also refreshes the localization sources.
        /// </summary>
        public static void Init(LocalizationSettings aSettings)
        {
            Settings = aSettings;
            LocalizationManager.UpdateSources();
        }
    }

    /// <summary>
    /// A container for localization related settings.
    /// </summary>
    public class LocalizationSettings : ScriptableObject
    {
        public List<LocalizationFontSwap> FontSwaps = new List<LocalizationFontSwap>();
    }
}
