/*
 * Options menu whose buttons open the settings, rules, credits and legal screens, or open support
 * and social links in the external browser. Each button plays the confirm sound. The version text
 * is filled once, at Start.
 */
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.VersionModule;
using System;
using UnityEngine;
using UnityEngine.UI;

public class OptionScreen : BaseScreen
{
    [Header("Version")]
    [SerializeField]
    private TMPro.TextMeshProUGUI VersionTxt;

    /// <summary>
    /// Public static and settable, so other code can change these targets before a button is
    /// pressed.
    /// </summary>
    public static string SupportUrl = "https://support.example/a/game/";
    public static string TwitterLink = "https://twitter.com/examplepublisher";
    public static string TwitterFrenchLink = "https://twitter.com/examplepublisher_fr";
    public static string FacebookLink = "https://www.facebook.com/ExamplePublisher";
    public static string YoutubeLink = "https://www.youtube.com/examplepublisher";
    public static string InstagramLink = "https://www.instagram.com/examplepublisher/";

    // Start is called before the first frame update
    void Start()
    {
        // The version string, including network info, is written only when the credit screen is
        // shown at Start. Otherwise the label keeps its inspector text.
        if (MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.CreditScreen))
        {
            VersionTxt.text = LorvaTor.VersionModule.VersionManager.ApplicationVersionNumber.GetVersionStrWithNetwork();
        }
    }

    public void OnSettingButtonTriggered()
    {
        // Each submenu change passes OptionScreen as the second argument to ChangeScreen, the same
        // pattern used by the rules, credit and legal buttons.
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.SettingScreen, EScreen.OptionScreen);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnRulesButtonTriggered()
    {
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.RuleScreen, EScreen.OptionScreen);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnSupportButtonTriggered()
    {
        Application.OpenURL(SupportUrl);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnCreditButtonTriggered()
    {
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.CreditScreen, EScreen.OptionScreen);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnLegalButtonTriggered()
    {
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.LegalScreen, EScreen.OptionScreen);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnTwitterButtonTriggered()
    {
        // The French link is used only when the language is exactly "French"; any other value gets
        // the default link.
        Application.OpenURL(LocalizationInterface.Language == "French" ? TwitterFrenchLink : TwitterLink);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnFacebookButtonTriggered()
    {
        Application.OpenURL(FacebookLink);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnYoutubeButtonTriggered()
    {
        Application.OpenURL(YoutubeLink);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnInstagramButtonTriggered()
    {
        Application.OpenURL(InstagramLink);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }
}
