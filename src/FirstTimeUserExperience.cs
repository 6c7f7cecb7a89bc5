// System

// Unity
using UnityEngine;

using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;

public static class FirstTimeUserExperience
{
    private const string STRING_ASK_TUTORIAL_TERM = "Menus/TutorialFirst";
    private const string STRING_SKIP_TUTORIAL = "Board/tab_skip";
    /// <summary>
    /// Only the Yes callback is set, so only Yes leads to StartTutorialGame.
    /// </summary>
    public static void AskForTutorial()
    {
        GenericPopupInfo genericPopup = new GenericPopupInfo();
        genericPopup.YesButtonCallback = StartTutorialGame;

        GenericPopup.Show(
            EGenericPopupPreset.YesNo,
            LocalizationInterface.GetLocalizedText("Menus/Tutorial"),
            LocalizationInterface.GetLocalizedText(STRING_ASK_TUTORIAL_TERM),
            genericPopup
            );
    }

    public static void StartTutorialGame()
    {
        // Selects the tutorial at index 0, then checks CurrentTutorial because selection can leave
        // it null; in that case it logs and stops instead of launching.
        TM_TutorialManager.Instance.SelectTutorial(0);

        if (TM_TutorialManager.Instance.CurrentTutorial == null)
        {
            Debug.LogError("There is no tutorial available !");
            return;
        }

        TM_TutorialManager.Instance.LaunchTutorialGame();
    }

    /// <summary>
    /// These three methods only show the dedicated tutorial screen for their board; no popup or
    /// tutorial selection happens here.
    /// </summary>
    public static void AskForTutorialPrelude()
    {
        ScreenManager.Instance.ShowScreen(EScreen.TutorialPreludeScreen);
    }
    public static void AskForTutorialHellas()
    {
        ScreenManager.Instance.ShowScreen(EScreen.TutorialHellasScreen);
    }
    public static void AskForTutorialElysium()
    {
        ScreenManager.Instance.ShowScreen(EScreen.TutorialElysiumScreen);
    }
}
