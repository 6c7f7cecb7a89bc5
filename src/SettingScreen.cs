/*
 * Language picker that disables the button for the active language, so only the other languages
 * can be chosen. Choosing one applies it to localization and to the stored settings, logs an
 * analytics setting change with the old and new value, refreshes the buttons and saves the
 * configuration.
 */
using System;
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.UI;

public class SettingScreen : BaseScreen
{
    [Header("Languages")]
    public Button ButtonEnglish;
    public Button ButtonFrench;
    public Button ButtonGerman;
    public Button ButtonSpanish;
    public Button ButtonItalian;
    public Button ButtonSwedish;

    void Start() {
        SetCurrentLanguageButton();
    }

    /// <summary>
    /// Exact string comparison; a stored language matching none of these names leaves every button
    /// enabled.
    /// </summary>
    private void SetCurrentLanguageButton() {
        var currentLanguage = MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.Language;
        ButtonEnglish.interactable = currentLanguage != "English";
        ButtonFrench.interactable = currentLanguage != "French";
        ButtonGerman.interactable = currentLanguage != "German";
        ButtonSpanish.interactable = currentLanguage != "Spanish";
        ButtonItalian.interactable = currentLanguage != "Italian";
        ButtonSwedish.interactable = currentLanguage != "Swedish";
    }

    public void OnLanguageButtonTriggered(String aLanguage) {
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");

        // The previous language is captured before being overwritten so that the analytics event
        // can report both values.
        var previousLanguage = MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.Language;
        LocalizationInterface.Language = aLanguage;
        MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.Language = aLanguage;
        AnalyticsEvents.LogSettingChangeEvent("language", previousLanguage, aLanguage);

        SetCurrentLanguageButton();
        MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration();
    }
}
