/*
 * Runs the tutorial around a game. LaunchTutorialGame builds a game from the selected tutorial's
 * setup and asks the server connection handler to create it, and OnServerGameStarted then loads
 * the game scene. StartTutorial resets card sorting, shows the tutorial screen and hooks the
 * game's left and create-data events, and OnCreateGameData fills the deck's avoid list from
 * GetForcedCards. When the last step is passed, OnTutorialStepChanged pauses play and offers the
 * next tutorial or a return to the menus, going through ExitTutoGame, which unhooks the game
 * events, marks the tutorial complete and saves the configuration.
 */
using System;
using System.Collections.Generic;
using TorsaNix.Utils;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.SaveModule;
using LorvaTor.ScreenModule;
using LorvaTor.TutorialModule;
using UnityEngine;

/// <summary>
/// The manager of the tutorial.
/// </summary>
public class TM_TutorialManager : TutorialManager
{
    /// <summary>
    /// The deck map.
    /// </summary>
    [HideInInspector]
    public DeckMap DeckMap;

    /// <summary>
    /// The card data.
    /// </summary>
    [HideInInspector]
    public TM_CardDataSet CardDataSet;

    /// <summary>
    /// The screen of the tutorial.
    /// </summary>
    [HideInInspector]
    public TutorialScreen TutorialScreen;


    /// <summary>
    /// Gets the instance of the singleton.
    /// </summary>
    public static TM_TutorialManager Instance
    {
        // Explicit cast of the shared TutorialManager singleton: it throws InvalidCastException if
        // that instance is not a TM_TutorialManager.
        get { return (TM_TutorialManager)MonoSingleton<TutorialManager>.Instance; }
    }


    /// <summary>
    /// Gets the current tutorial of the tutorial manager.
    /// </summary>
    public TM_Tutorial CurrentTMTutorial
    {
        // Uses as, so this is null when no tutorial is selected or the selected one is not a
        // TM_Tutorial.
        get { return CurrentTutorial as TM_Tutorial; }
    }

    /// <summary>
    /// Launch teh tutorial game.
    /// </summary>
    public void LaunchTutorialGame()
    {
        ServerConnectionHandler serverConnectionHandler = AsmodeeManager.Instance.ServerConnectionHandler;

        // Subscribing before CreateGame puts the handler in place before the game starts;
        // OnServerGameStarted unsubscribes itself, so one launch loads the scene once.
        serverConnectionHandler.GameStartEvent += OnServerGameStarted;
        serverConnectionHandler.GameInfo.Reset();

        // With a save asset, its JSON supplies the state base and seed of the setup and the state
        // summary is cleared; without one the setup is used as authored.
        if (CurrentTMTutorial.Save != null)
        {
            var localGameSave = SaveManager.Instance.LoadFromJson<LocalGameSave>(CurrentTMTutorial.Save.text);
            CurrentTMTutorial.TutorialGameSetup.GameStateBase = localGameSave.GameStateBase;
            CurrentTMTutorial.TutorialGameSetup.StateSummary = null;
            CurrentTMTutorial.TutorialGameSetup.GameSeed = localGameSave.GameSeed;
        }

        // The game info is built from the setup after the save has been merged into it, so this
        // must stay after the block above.
        serverConnectionHandler.GameInfo = new TM_GameInfo(CurrentTMTutorial.TutorialGameSetup);
        serverConnectionHandler.GameInfo.UseBeginnerCorporation = true;

        //We don't need to check for user corapnies since user won't be able to choose corporation (advanced or beginners).
        List<int> lErrorPlayerIndexes = new List<int>() { 1, 2 };
        // The tutorial ID and its GameTime come from the tutorial; every other argument is the
        // same for all tutorials.
        serverConnectionHandler.CreateGame(CurrentTMTutorial.ID, lErrorPlayerIndexes, true, 1, 1, false, CurrentTMTutorial.GameTime, string.Empty, null, false, false);
    }

    /// <summary>
    /// Start the tutorial.
    /// </summary>
    public override void StartTutorial()
    {
        // The user's card sorting choices are reset to none with zero modifiers before the
        // tutorial starts.
        ApplicationManager.Instance.Configuration.UserData.CardSortingMethod = ESortingMethod.None;
        ApplicationManager.Instance.Configuration.UserData.PlayedCardSortingMethod = ESortingMethod.None;
        ApplicationManager.Instance.Configuration.UserData.CardSortingModifier = 0;
        ApplicationManager.Instance.Configuration.UserData.PlayedCardSortingModifier = 0;

        // The screen reference is kept for the step behaviours, which show popups and blockers
        // through it; the blocker starts hidden.
        this.TutorialScreen = ScreenManager.Instance.ShowScreen(EScreen.TutorialScreen) as TutorialScreen;
        this.TutorialScreen.HideBlocker();

        GameManager.Instance.Game.GameInfo.IsCustomGame = true;
        // ExitTutoGame removes both subscriptions and OnGameLeft removes its own, so each
        // StartTutorial needs one of those paths to run or the handlers are added again on the
        // next start.
        GameManager.Instance.Game.OnGameLeft += OnGameLeft;
        GameManager.Instance.Game.OnCreateGameData += OnCreateGameData;
        // The base start runs last, once the screen and event hooks are ready for the first step.
        base.StartTutorial();
    }

    /// <summary>
    /// Stop the tutorial.
    /// </summary>
    public void StopTutorial()
    {
        TutorialBehaviour.MoveToStep(-1);
    }

    /// <summary>
    /// Collects the card IDs the tutorial relies on: the setup's initial cards, the available cards
    /// of each step with SpecificCardSelection, and those from each ForceCardAvailableDependency.
    /// Step lists go through AddRangeUnique while the initial cards use plain AddRange.
    /// </summary>
    private List<int> GetForcedCards()
    {
        List<int> cards = new List<int>();
        cards.AddRange(CurrentTMTutorial.Setup.InitialCards.ToArray());
        // The typed foreach casts each StepList entry to TM_TutorialStep, so an entry of another
        // type throws InvalidCastException.
        foreach (TM_TutorialStep step in CurrentTMTutorial.StepList)
        {
            if (step.SpecificCardSelection)
            {
                cards.AddRangeUnique(step.AvailableCardIds);
            }

            foreach (var dependency in step.Dependencies)
            {
                if (dependency is ForceCardAvailableDependency)
                {
                    var forceCard = dependency as ForceCardAvailableDependency;
                    cards.AddRangeUnique(forceCard.GetAvailableCardIds());
                }
            }
        }
        return cards;
    }


    /// <summary>
    /// Exit the tutorial game.
    /// </summary>
    private void ExitTutoGame()
    {
        // Undoes the hooks of StartTutorial, then records completion and saves, so each end path
        // of OnTutorialStepChanged counts the tutorial as done.
        GameManager.Instance.Game.OnGameLeft -= OnGameLeft;
        GameManager.Instance.Game.OnCreateGameData -= OnCreateGameData;

        MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.IsTutorialComplete = true;
        MonoSingleton<ApplicationManager>.Instance.SaveGameConfiguration();

        MonoSingleton<ScreenManager>.Instance.HideScreenIfShowed(EScreen.TutorialScreen);
        this.TutorialScreen = null;
    }

    /// <summary>
    /// Callback of the tutorial step been changed.
    /// </summary>
    /// <param name="aSender">The sender.</param>
    /// <param name="aArgs">The argument.</param>
    public void OnTutorialStepChanged(UnityEngine.Object aSender, UnityEngine.Object aArgs)
    {
        // A negative CurrentTutorialIndex means no tutorial is running, so the event is ignored.
        if (CurrentTutorialIndex < 0)
        {
            return;
        }

        var sender = aSender as TutorialBehaviour;
        // Events from the behaviour of another tutorial are ignored.
        if (sender == null || sender.Data != CurrentTutorial)
        {
            return;
        }

        var eventArgs = aArgs as TutorialStepChangeEventArgs;

        // Only the move past the last step is handled: a non-null NextStep means the tutorial goes
        // on.
        if (eventArgs == null || eventArgs.NextStep != null)
        {
            return;
        }

        // If the previous step was not completed, the tutorial is closed at once with no popup.
        if (!eventArgs.IsPreviousStepComplete)
        {
            ExitTutoGame();
            return;
        }

        // Shared quit path: close the tutorial, quit the game, then go back to the tutorial
        // selection screen when it is in the screen history, otherwise to the main menu.
        System.Action lQuitAction = () =>
        {
            ExitTutoGame();
            GameManager.Instance.Game.QuitGame(false);

            ScreenManager lScreenManager = ScreenManager.Instance;

            if (lScreenManager.HasScreenInHistory(EScreen.TutorialSelectionScreen))
            {
                lScreenManager.RewindHistoryTo(EScreen.TutorialSelectionScreen);
                ScreenManager.Instance.ShowScreen(EScreen.TutorialSelectionScreen);
            }
            else
            {
                lScreenManager.RewindHistoryTo(EScreen.MainMenuScreen);
                ScreenManager.Instance.ShowScreen(EScreen.MainMenuScreen);
            }
        };

        // Play is paused so the game does not go on behind the popup.
        GameManager.Instance.Game.GameFlow.Pause();

        // Example: with 3 tutorials, indexes 0 and 1 get a Yes/No offer of the next one, and index
        // 2 gets the end message with a single button.
        if (CurrentTutorialIndex < (AvailableTutorialList.Count - 1))
        {
            GenericPopupInfo lGenericPopupInfo = new GenericPopupInfo()
            {
                YesButtonCallback = () =>
                {
                    ExitTutoGame();
                    GameManager.Instance.Game.QuitGame(false);
                    // The next tutorial must be selected before LaunchTutorialGame, which reads
                    // CurrentTMTutorial.
                    SelectTutorial(CurrentTutorialIndex + 1);
                    LaunchTutorialGame();
                },
                NoButtonCallback = lQuitAction
            };

            // The nextStep text is a format string whose first placeholder receives the localized
            // title of the next tutorial.
            string lMessage = string.Format(LocalizationInterface.GetLocalizedText("Tutorial/nextStep"), LocalizationInterface.GetLocalizedText((AvailableTutorialList[CurrentTutorialIndex + 1] as TM_Tutorial).TitleLocalization));
            GenericPopup.Show(EGenericPopupPreset.YesNo, string.Empty, lMessage, lGenericPopupInfo);
        }
        else
        {
            GenericPopupInfo lGenericPopupInfo = new GenericPopupInfo()
            {
                OkButtonCallback = lQuitAction
            };


            GenericPopup.Show(EGenericPopupPreset.YesOnly, string.Empty, LocalizationInterface.GetLocalizedText("Tutorial/tutoEnd"), lGenericPopupInfo);
        }
    }

    private void OnCreateGameData()
    {
        // GetForcedCards is evaluated here, when game data is created, and its result becomes
        // CardsToAvoidInDeck of the variant info.
        GameManager.Instance.Game.GameInfo.GameVariantInfo.CardsToAvoidInDeck = GetForcedCards();
    }

    /// <summary>
    /// Callback of the game launch.
    /// </summary>
    /// <param name="aGameConfig">aGameConfig.</param>
    private void OnServerGameStarted(GameConfigurationData aGameConfig)
    {
        // Unsubscribes first, so a later game start does not load the scene again through this
        // launch.
        AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent -= OnServerGameStarted;
        GameManager.Instance.LoadGamescene();
    }

    /// <summary>
    /// Callback of the game left.
    /// </summary>
    public void OnGameLeft()
    {
        // Unsubscribes itself before stopping, so one game exit stops the tutorial once.
        GameManager.Instance.Game.OnGameLeft -= OnGameLeft;
        StopTutorial();
    }
}
