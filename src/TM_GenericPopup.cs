using LorvaTor;
using LorvaTor.ScreenModule;

/// <summary>
/// Confirmation popups that the player can turn off in the settings.
/// </summary>
public static class TM_GenericPopup
{
    /// <summary>
    /// Shows the popup, unless confirm dialogs are disabled in the settings: then the answer is yes
    /// at once.
    /// </summary>
    public static void ShowOptionnal(EGenericPopupPreset aPreset, string aTitle, string aMessage, GenericPopupInfo aPopupInfo)
    {
        if (MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.DoDisableConfirmDialogs)
        {
            aPopupInfo.YesButtonCallback?.Invoke();
            return;
        }

        GenericPopup.Show(aPreset, aTitle, aMessage, aPopupInfo);
    }
}
