/*
 * Drives the game's main menu. Awake subscribes to game-start, started-game-list and
 * authentication events, and OnDestroy removes them. Start plays the menu music, enables Resume
 * from the local and online game counts, pulls the player's awards when signed in, and decides
 * which boot-time popup to show. Public button handlers move to other screens. The online and
 * profile handlers first check the app version and the sign-in state. The static HasBeenShown flag
 * makes the boot-count and first-run popup logic run only on the first menu display of each
 * process.
 */
using System.Collections.Generic;
using TorsaNix.Foundation;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using TorsaNix.Network.ScalableServer;
using TorsaNix.UserInterface.SSO;
using TorsaNix.Utils;
using DG.Tweening;
using LorvaTor;
using LorvaTor.AchievementModule;
using LorvaTor.EltaVio;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.VersionModule;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class MainMenuScreen : BaseScreen
{
    #region PUBLIC_VARIABLES

    /// <summary>
    /// Static, so it outlives this screen instance being destroyed and rebuilt. CheckForPopups
    /// reads it before Start sets it, so the first display of a run counts as a boot.
    /// </summary>
    public static bool HasBeenShown = false;

    #endregion

    #region PRIVATE_VARIABLES

    /// <summary>
    /// Holds the running reachability check for the more-games button. A non-null value blocks a
    /// second request, and both result callbacks clear it.
    /// </summary>
    private Coroutine openingMoreGamesPopup;

    #endregion

    #region EDITOR_SERIALIZED_VARIABLES

    [Header("Resume")]
    [SerializeField] Button ResumeButton = null;
    [SerializeField] TextMeshProUGUI ResumeButtonText = null;

    [Space]
    [SerializeField] TextMeshProUGUI VersionText;
    [SerializeField] TextMeshProUGUI VersionTextFull;


    [SerializeField] GameObject NotificationIcon;


    #endregion

    #region MONO_INTERFACE_IMPLEMENTATION

    override protected void Awake()
    {
        base.Awake();

        // Subscribing in Awake rather than Start means events raised before the first frame still
        // reach this screen. OnDestroy undoes this.
        AttachListeners();
        NotificationIcon.SetActive(false);
    }

    private void Start()
    {
        // Music
        if (!AudioInterface.IsPlaying("Music_Menu"))
        {
            AudioInterface.PlayMusic("Music_Menu");
        }

        // When signed in, Resume counts both local saves and the server's started games. Otherwise
        // only local saves count. Award data is fetched with the OAuth user id, and any web error
        // is silently ignored.
        if (MonoSingleton<AsmodeeManager>.Instance.IsAuthenticated)
        {
            // Enable resume if the player has local or online started games
            EnableResumeButton((MonoSingleton<SaveGameManager>.Instance.GetLocalGames().Count + MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GetStartedGamesList().Count) > 0);

            var getAchievement = new UserAwardGetListEndpoint(CoreApplication.Instance.OAuthGate.UserDetails.UserId, "TerraformingMars");
            getAchievement.Execute((result, webError) =>
            {
                if (webError != null)
                {
                    return;
                }

                var data = new List<AwardData>(result.Elements);
                OnAchievementDataReceived(data);
            });

            // Persists the configuration once the signed-in branch has run. CheckForPopups saves
            // again later when it changes the boot counters.
            MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration();
        }
        else
        {
            EnableResumeButton(MonoSingleton<SaveGameManager>.Instance.GetLocalGames().Count > 0);
        }

        DisplayVersion();

        // Must run before HasBeenShown is set to true below, or the boot count would never
        // increase.
        CheckForPopups();

        HasBeenShown = true;
    }

    private void OnStartedGameListReceived()
    {
        bool showNotification = false;
        // A turn notification is only relevant when the player is not in a game, not creating one,
        // and no generic popup is open.
        bool showNotificationOnSelfNotification = MonoSingleton<GameManager>.Instance.Game == null 
                                            && !MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IsCreatingGame()
                                            && !MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IsInGame;
        if (!MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.GenericPopup) && showNotificationOnSelfNotification)
        {
            int playerGlobalId = CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer.WWWId;
            // Picks the first started game in which it is this player's turn, matched by the
            // authenticated player's global id. If none matches, the icon stays hidden.
            var gameStatusReport = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.StartedGamesList.Find(startedGame => ScalableServerHelper.IsTurnOfPlayer(startedGame, playerGlobalId));
            if (gameStatusReport != null)
            {
                showNotification = true;
                GenericPopupInfo info = new GenericPopupInfo();
                info.YesButtonCallback = () =>
                {
                    MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.LeaveGame(false);
                    MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.JoinGame(gameStatusReport.GameId);
                    MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.LaunchMethod = ELaunchMethod.resume;
                    MonoSingleton<TM_AmplitudeManager>.Instance.LogTableStartEvent();
                };
            }
        }

        NotificationIcon.SetActive(showNotification);
        // The started games may come after Start (a sign-in that ends once the menu is up)
        EnableResumeButton((MonoSingleton<SaveGameManager>.Instance.GetLocalGames().Count + MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GetStartedGamesList().Count) > 0);
    }

    override protected void OnDestroy()
    {
        DetachListeners();
        base.OnDestroy();
    }

    #endregion

    #region PRIVATE_METHODS

    void CheckForPopups()
    {
        // Check if popups should be displayed
        ApplicationSettings settings = MonoSingleton<ApplicationManager>.Instance.Configuration.Settings;
        // Runs only on the first menu display per process: it counts the boot, saves it, and lets
        // at most one of the tutorial or first rating prompt run. Each returns true when it has
        // shown something. If neither fires, or the menu is shown again later, only the periodic
        // rating check runs.
        if (!HasBeenShown)
        {
            settings.BootCount++;
            MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration();

            if (CheckForTutorialPopup(settings))
                return;

            if (CheckFirstDisplayRatePopup(settings))
                return;
        }

        CheckNextDisplayRatePopup(settings);
    }

    void DisplayVersion()
    {
        // Two labels get two formats of the same version: one with the build configuration and one
        // with the network information.
        VersionConfig versionConfig = VersionManager.ApplicationVersionNumber;
        VersionText.text = versionConfig.GetVersionStrWithConfiguration();
        VersionTextFull.text = versionConfig.GetVersionStrWithNetwork();
    }

    /// <summary>
    /// Fires only on the very first boot of a fresh install: BootCount 1, tutorial not done, no
    /// games played. It sets LastRateCheck to TotalGamesPlayed, which is 0 here, so the
    /// first-rating rule below stays armed.
    /// </summary>
    private bool CheckForTutorialPopup(ApplicationSettings settings)
    {
        // tutorial
        if (settings.BootCount == 1 && !settings.TutorialDone && settings.TotalGamesPlayed == 0)
        {
            // show following rate in x games played
            settings.LastRateCheck = settings.TotalGamesPlayed;

            FirstTimeUserExperience.AskForTutorial();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Example: with HasRated false and LastRateCheck 0, boots 1 to 4 do nothing here. At BootCount
    /// 5 the popup shows and LastRateCheck becomes 5. This branch then never fires again, because
    /// LastRateCheck is no longer 0.
    /// </summary>
    private bool CheckFirstDisplayRatePopup(ApplicationSettings settings)
    {
        // Ask for rating on the 5th session, or the first session after
        if (!settings.HasRated && settings.LastRateCheck == 0 && settings.BootCount >= 5)
        {
            // inscrease the LastRateCheck so it's gonna show up in x sessions
            settings.LastRateCheck = settings.BootCount;
            MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration();

            RatingPopup.Show();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Example: with LastRateCheck 5, the popup returns at BootCount 10 and LastRateCheck becomes
    /// 10, then at 15, and so on. Once HasRated is true it stops. Because BootCount only changes on
    /// the first display, returning to the menu in the same run can't show it twice.
    /// </summary>
    private bool CheckNextDisplayRatePopup(ApplicationSettings settings)
    {
        // Ask for rating every 5 sessions
        if (!settings.HasRated && settings.BootCount >= settings.LastRateCheck + 5)
        {
            // inscrease the LastRateCheck so it's gonna show up in x sessions
            settings.LastRateCheck = settings.BootCount;
            MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration();

            RatingPopup.Show();

            return true;
        }

        return false;
    }


    private void AttachListeners()
    {
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameStartEvent += GameStartedHandler;
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.StartedGameListReceived += OnStartedGameListReceived;

        CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.Authenticated += OnConnectionSuccess;
    }

    private void DetachListeners()
    {
        // Skips unsubscription when the manager singleton is not instantiated, so teardown does
        // not touch Instance. The authentication unsubscription sits inside the same guard.
        if (MonoSingleton<AsmodeeManager>.IsInstantiated)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameStartEvent -= GameStartedHandler;
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.StartedGameListReceived -= OnStartedGameListReceived;
            CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.Authenticated -= OnConnectionSuccess;
        }
    }

    private void GameStartedHandler(GameConfigurationData aGameConfig)
    {
        // Screens are hidden only in the scene-load callback, so the menu stays visible until the
        // game scene is ready.
        MonoSingleton<GameManager>.Instance.LoadGamescene(() =>
        {
            MonoSingleton<ScreenManager>.Instance.HideAllScreens();
        });
    }

    /// <summary>
    /// Runs when authentication completes after the menu is up. It fetches awards with the
    /// authenticated player's global id rather than the OAuth user id used in Start. Errors are
    /// dropped as in Start.
    /// </summary>
    private void OnConnectionSuccess()
    {
        var getAchievement = new UserAwardGetListEndpoint(CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer.WWWId, "TerraformingMars");
        getAchievement.Execute((result, webError) =>
        {
            if (webError != null)
            {
                return;
            }

            var data = new List<AwardData>(result.Elements);
            OnAchievementDataReceived(data);
        });

        MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration();
    }

    private void OnAchievementDataReceived(List<AwardData> aAchievementPlayerData)
    {
        MonoSingleton<AchievementManager>.Instance.SyncAsmodeeAchievements(aAchievementPlayerData);
    }

    private void EnableResumeButton(bool aEnabled)
    {
        ResumeButton.interactable = aEnabled;
        // Grey text marks the disabled state in addition to the button's own interactable look.
        ResumeButtonText.color = aEnabled ? Color.white : Color.gray;
    }

    private void QuitApplication()
    {
        // Coroutines are stopped first, so a pending more-games check cannot fire a callback
        // during shutdown.
        StopAllCoroutines();
        Application.Quit();
    }

    /// <summary>
    /// Static, so any screen can gate a transition on the online version check. Only a successful
    /// check reporting an older version blocks the change and shows the update-required popup. A
    /// failed check (aSuccess false) still lets the screen change go ahead.
    /// </summary>
    public static void ChangeScreenIfCurrentVersion(EScreen aScreenToShow,
        BaseScreen aScreenToHide,
        EScreenTransition aTransition = EScreenTransition.DefaultTransition,
        bool aAddToHistory = true,
        System.Action aOnTransitionDone = null,
        object aInitInfo = null)
    {
        MonoSingleton<ApplicationManager>.Instance.OnlineVersionChecker.HasLatestVersion((aSuccess, aHasLastVersion) =>
        {
            if (aSuccess && !aHasLastVersion)
            {
                GenericPopup.Show(
                    EGenericPopupPreset.YesOnly,
                    LocalizationInterface.GetLocalizedText("ErrorMsg/UpdateRequired"),
                    LocalizationInterface.GetLocalizedText("ErrorMsg/UpdateRequiredMsg"),
                    new GenericPopupInfo());

                return;
            }

            MonoSingleton<ScreenManager>.Instance.ChangeScreen(
                aScreenToShow,
                aScreenToHide,
                aTransition,
                aAddToHistory,
                aOnTransitionDone,
                aInitInfo);
        });
    }

    private void ShowMoreGamesPopup()
    {
        Application.OpenURL("https://www.gog.com/games?devpub=example_publisher");
        // Clearing the handle re-enables the more-games button after the request finishes.
        openingMoreGamesPopup = null;
    }

    private void ShowMoreGamesFailedPopup()
    {
        GenericPopup.Show(
            EGenericPopupPreset.YesOnly,
            LocalizationInterface.GetLocalizedText("ErrorMsg/NoConnection"),
            LocalizationInterface.GetLocalizedText("ErrorMsg/ConnectionRequired"),
            new GenericPopupInfo());
        // The failure path also clears the handle, so the player can retry after the no-connection
        // popup.
        openingMoreGamesPopup = null;
    }

    /// <summary>
    /// Uses the same version gate as ChangeScreenIfCurrentVersion. connectPath must be stored on
    /// the OAuth gate before Login starts the sign-in. onSuccess and onFailure are passed straight
    /// to Login.
    /// </summary>
    private void StartSSOFlow(string connectPath, System.Action onSuccess = null, System.Action onFailure = null)
    {
        MonoSingleton<ApplicationManager>.Instance.OnlineVersionChecker.HasLatestVersion((aSuccess, aHasLastVersion) =>
        {
            if (aSuccess && !aHasLastVersion)
            {
                GenericPopup.Show(
                    EGenericPopupPreset.YesOnly,
                    LocalizationInterface.GetLocalizedText("ErrorMsg/UpdateRequired"),
                    LocalizationInterface.GetLocalizedText("ErrorMsg/UpdateRequiredMsg"),
                    new GenericPopupInfo());

                return;
            }

            CoreApplication.Instance.OAuthGate.ConnectPath = connectPath;
            MonoSingleton<AsmodeeManager>.Instance.Login(false, onSuccess, onFailure);
        });
    }

    #endregion

    #region PUBLIC_METHODS

    public void OnResumeButtonTrigger()
    {
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.ResumeGamesScreen, EScreen.MainMenuScreen);
    }

    public void OnTutorialButtonTriggered()
    {
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.TutorialSelectionScreen, EScreen.MainMenuScreen);
        AudioInterface.PlaySound("SFX_MENU_CONFIRM");
    }

    public void OnLocalButtonTrigger()
    {
        // Get Game Creation Informations
        GameCreationData gameCreationInfo = new GameCreationData(ECreationPanel.GameSettings, false, true);

        // Change Screen
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(
            EScreen.GameCreationScreenLocal,
            EScreen.MainMenuScreen,
            EScreenTransition.DefaultTransition,
            true,
            null,
            gameCreationInfo);
    }

    public void OnSoloButtonTrigger()
    {
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.GameCreationScreenSolo, EScreen.MainMenuScreen);
    }

    public void OnOnlineButtonTriggerWhenLoggedOut()
    {
        // After a successful sign-in this chains into the logged-in handler, so the player
        // continues to the online screen without pressing the button again.
        StartSSOFlow("enter_online", OnOnlineButtonTriggerWhenLoggedIn);
    }

    public void OnOnlineButtonTriggerWhenLoggedIn()
    {
        // Goes on only if the account-validation check succeeds. It then calls Login again and, in
        // its success callback, changes screen through the version gate.
        ValidatedAccountPopUp.CheckRequiredValidatedAccount(success => 
        {
            if (success)
            {
                MonoSingleton<AsmodeeManager>.Instance.Login(false, () =>
                {
                    ChangeScreenIfCurrentVersion(EScreen.OnlineScreen, this);
                });
            }
        });
    }

    public void OnOnlineButtonTriggerWhenError()
    {
        GenericPopup.Show(
                EGenericPopupPreset.YesOnly,
                LocalizationInterface.GetLocalizedText("ErrorMsg/NoConnection"),
                LocalizationInterface.GetLocalizedText("ErrorMsg/ConnectionRequired"),
                new GenericPopupInfo());
    }

    public void OnProfileButtonTriggerWhenLoggedOut()
    {
        // After sign-in, rank and game data are requested first, and the profile screen opens from
        // that request's callback.
        StartSSOFlow("organic", () => MonoSingleton<AsmodeeManager>.Instance.RestApiHandler.RequestRankAndGameData(OnProfileButtonTriggerWhenLoggedIn));
    }

    public void OnProfileButtonTriggerWhenLoggedIn()
    {
        ChangeScreenIfCurrentVersion(EScreen.PlayerProfileScreen, this);
    }

    public void OnProfileButtonTriggerWhenError()
    {
        GenericPopup.Show(
            EGenericPopupPreset.YesOnly,
            LocalizationInterface.GetLocalizedText("ErrorMsg/NoConnection"),
            LocalizationInterface.GetLocalizedText("ErrorMsg/ConnectionRequired"),
            new GenericPopupInfo());
    }

    public void OnOptionButtonTrigger()
    {
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.OptionScreen, EScreen.MainMenuScreen);
    }

    public void OnMoreGamesButtonTriggered()
    {
        if (openingMoreGamesPopup == null)
        {
            // Opens the external page only after a reachability request succeeds. Otherwise the
            // no-connection popup is shown. The null check stops repeated clicks from starting
            // parallel requests.
            openingMoreGamesPopup = StartCoroutine(WebChecker.WebRequest(ShowMoreGamesPopup, ShowMoreGamesFailedPopup, "https://204.example/generate"));
        }
    }

    public void OnShopButtonTrigger()
    {
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.Shop, EScreen.MainMenuScreen);
    }

    public void OnQuitButtonTrigger()
    {
        OnBackButtonClick();
    }

    // Return value : is back button retrieve here ?
    override public bool OnBackButtonClick()
    {
        // Display a popup to confirm quitting
        GenericPopupInfo popupInfoData = new GenericPopupInfo();
        // Quitting happens only through the Yes callback. Dismissing the popup leaves the app
        // running.
        popupInfoData.YesButtonCallback = QuitApplication; // Quit if yes

        GenericPopup.Show(
                        EGenericPopupPreset.YesNo,
                        LocalizationInterface.GetLocalizedText("Popup/QuitAppConfirm"),
                        popupInfoData);

        // Always reports the back press as handled here.
        return true;
    }

    #endregion
}
