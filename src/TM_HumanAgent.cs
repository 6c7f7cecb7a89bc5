/*
 * Connects the game's agent requests to on-screen choices for the local human player. Each Select*
 * method stores the caller's callback in a field and opens a screen or popup. A matching handler
 * later passes the player's choice to that callback and clears the pending state. Card screens
 * fill the shared SelectedCardIDs list through AddSelectedCard and RemoveSelectedCard against
 * NumCardsToSelect. Action confirmations write the chosen steel, titanium, heat or microbe amounts
 * into the action event's ResourcesToSpend and then fire the one-shot action callback, so
 * SelectAction or SelectPreludeAction must run first. The end-game greenery phase subscribes
 * HandleEndGamePhaseInput to touch input and converts plants tile by tile until
 * HandleLastPlantConversion hands over the chosen tiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Audio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.InputModule;
using UnityEngine;


/// <summary>
/// Answers every ITerraformingMarsAgent request from the local player's input rather than by
/// computing a move; the pending callbacks below are the only link back to the game flow.
/// </summary>
public class TM_HumanAgent : HumanAgent, ITerraformingMarsAgent
{

    /// <summary>
    /// Created once in the constructor for the same owner at the Hard level; the private setter
    /// keeps the instance fixed for the agent's lifetime.
    /// </summary>
    public TM_AIAgent AIAgent { get; private set; }

    /// <summary>
    /// Set by SelectCorporation and called by HandleCorporationSelected; it is not nulled after
    /// use, so each later pick from the popup reaches the same caller again.
    /// </summary>
    private Action<ECorporationType> m_OnCorporationSelected;
    [Header("Corporation Selection")]
    public int SelectedCorporationID = -1;

    [Header("Prelude Cards Selection")]
    private Action<List<int>> m_OnPreludeCardsSelected;

    [Header("Card Selection")]
    public int NumCardsToSelect;
    /// <summary>
    /// Raised after every add or remove call, even when the list did not change because the ID was
    /// already present or absent.
    /// </summary>
    public Action OnSelectedCardsChanged;
    /// <summary>
    /// Shared buffer of chosen card IDs. The same instance is handed to the selection callbacks and
    /// cleared as soon as they return, so a receiver that needs the IDs afterwards has to copy
    /// them.
    /// </summary>
    public List<int> SelectedCardIDs;
    /// <summary>
    /// Stored by SelectCardsToKeep and consumed by HandleCardsSelected, which calls it at most
    /// once.
    /// </summary>
    private Action<List<int>> m_OnCardsSelected;

    /// <summary>
    /// One-shot action callback set by SelectAction or SelectPreludeAction.
    /// InvokeSelectActionCallback fires it and nulls it, so only the first confirmed action per
    /// request is delivered.
    /// </summary>
    private Action<PlayerAction> m_OnActionSelected;
    /// <summary>
    /// Uses ResourceInformationTypeComparer for equality. It is cleared at the start of
    /// SelectAction and SelectCardsToKeep and again after HandleCardsSelected, and nothing in this
    /// class adds to it.
    /// </summary>
    public HashSet<ResourceInformation> ResourcesToSpend = new HashSet<ResourceInformation>(new ResourceInformationTypeComparer());

    /// <summary>
    /// Tile IDs already converted in the final greenery phase. A tile in this list cannot be picked
    /// twice, and each one is highlighted in the player's colour. The list is recreated by
    /// SelectPlantConversion and emptied by HandleLastPlantConversion.
    /// </summary>
    private List<int> m_FinalConvertionSelectedTileIDs;
    /// <summary>
    /// Stays false until the greenery prompt has actually been shown once. After that,
    /// SelectPlantConversion always takes the prompt path instead of ending the turn silently.
    /// Nothing in this class sets it back to false.
    /// </summary>
    private bool m_FirstPlantSelectionHasBeenAsked;
    /// <summary>
    /// Receives m_FinalConvertionSelectedTileIDs when HandleLastPlantConversion ends the phase.
    /// </summary>
    private Action<List<int>> m_OnPlantConversionSelected;

    /// <summary>
    /// Draft event kept between SelectDraftCard and OnDraftCardSelected; the choice is returned by
    /// appending to its SelectedCards rather than through a callback.
    /// </summary>
    private DraftCardEvent m_DraftCardEvent;


    // JUMELAGE
    private PlayerAction m_SellPatentAction;

    /// <summary>
    /// Plain `as` cast, so it is null when the owner is not a TM_Player; almost every method
    /// dereferences it without checking.
    /// </summary>
    private TM_Player m_Player => _Owner as TM_Player;

    /// <summary>
    /// The base constructor receives the owner that m_Player later casts, and the internal AI agent
    /// is built for that same owner.
    /// </summary>
    public TM_HumanAgent(Player aOwner) : base(aOwner)
    {
        SelectedCardIDs = new List<int>();
        AIAgent = new TM_AIAgent(aOwner);
        AIAgent.SetAILevel(EAILevel.Hard);
    }

    // --------- CARD SELECTION ---------

    public void ClearSelectedCards()
    {
        SelectedCardIDs.Clear();
        NumCardsToSelect = 0;
    }

    /// <summary>
    /// Adding an ID twice keeps a single entry, so SelectedCardIDs.Count is the number of distinct
    /// cards chosen.
    /// </summary>
    public void AddSelectedCard(int aSelectedCardID)
    {
        if (!SelectedCardIDs.Contains(aSelectedCardID))
        {
            SelectedCardIDs.Add(aSelectedCardID);
        }

        OnSelectedCardsChanged?.Invoke();
    }

    /// <summary>
    /// Removing an ID that was never selected changes nothing but still raises
    /// OnSelectedCardsChanged.
    /// </summary>
    public void RemoveSelectedCard(int aDeselectedCardID)
    {
        if (SelectedCardIDs.Contains(aDeselectedCardID))
        {
            SelectedCardIDs.Remove(aDeselectedCardID);
        }

        OnSelectedCardsChanged?.Invoke();
    }

    // --------- ACTION HANDLING ---------

    public void HandleSelectStandardProjectSelection(EStandardProject aStandardProject, int aNumHeatResources)
    {
        if (aStandardProject == EStandardProject.SellPatents)
        {
            // The action is looked up through the player's local ID, then its board data, then its
            // action bank, and it is only stored here. The callback fires when
            // InvokeSelectActionCallbackForSellPatentAction is called.
            m_SellPatentAction = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(MonoSingleton<GameManager>.Instance.Game.GameInfo.GetLocalIDWithPlayer(m_Player)).PlayerActionBank.GetStandardProjectPlayerAction(aStandardProject);
            // The HUD functionalities are switched off before the patent screen opens, as every
            // confirmed path in this class does before it sends an action.
            MonoSingleton<GameManager>.Instance.Game.HUD.EnableFunctionalities(false, false);
            MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.SellPatentPopupScreen, "", -1);
        }
        else
        {
            PlayerAction standardProjectPlayerAction = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(MonoSingleton<GameManager>.Instance.Game.GameInfo.GetLocalIDWithPlayer(m_Player)).PlayerActionBank.GetStandardProjectPlayerAction(aStandardProject);
            // Yes sends the project with the heat amount attached. No replays the Standard Project
            // top-button click, which brings the player back to the project list instead of
            // leaving the turn idle.
            GenericPopupInfo aInfo = new GenericPopupInfo
            {
                YesButtonCallback = delegate {
                    MonoSingleton<GameManager>.Instance.Game.HUD.EnableFunctionalities(false, false);
                    // Writes aNumHeatResources as the heat entry of the action event's spend list
                    // before the action is sent, so the amount travels with the action itself.
                    ResourceHelper.AddOrUpdate(standardProjectPlayerAction.GetActionEvent().ResourcesToSpend, EResourceType.Heat, false, aNumHeatResources);
                    InvokeSelectActionCallback(standardProjectPlayerAction);

                    if (aStandardProject == EStandardProject.SellPatents)
                    {
                        MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.SellPatentPopupScreen, "", -1);
                    }
                },
                NoButtonCallback = delegate {
                    MonoSingleton<GameManager>.Instance.Game.HUD.TopActionButtons.OnClick(EActionType.StandardProject);
                }
            };

            // The localization key is chosen per project; a project with no case below leaves the
            // key empty.
            string text = "";


            // Only the tile-placing projects (Aquifer, Greenery and City) also get a tile icon on
            // the popup.
            switch (aStandardProject)
            {
                case EStandardProject.SellPatents:
                    text = "GameMessage/StandardProjectPatent";
                    break;
                case EStandardProject.PowerPlant:
                    text = "GameMessage/StandardProjectPowerPlant";
                    break;
                case EStandardProject.Asteroid:
                    text = "GameMessage/StandardProjectAsteroid";
                    break;
                case EStandardProject.Aquifer:
                    text = "GameMessage/StandardProjectAquifer";
                    aInfo.Sprite = MonoSingleton<GameManager>.Instance.DataSet.ScreenResourceDataSet.GetTileIconByTileType(EGridTileType.Ocean);
                    break;
                case EStandardProject.Greenery:
                    text = "GameMessage/StandardProjectGreenery";
                    aInfo.Sprite = MonoSingleton<GameManager>.Instance.DataSet.ScreenResourceDataSet.GetTileIconByTileType(EGridTileType.Greenery);
                    break;
                case EStandardProject.City:
                    text = "GameMessage/StandardProjectCity";
                    aInfo.Sprite = MonoSingleton<GameManager>.Instance.DataSet.ScreenResourceDataSet.GetTileIconByTileType(EGridTileType.City);
                    break;
                case EStandardProject.BufferGas:
                    text = "GameMessage/StandardProjectBufferGas";
                    break;
            }
            // The title is always the localized "Menus/Confirm"; the body is the project-specific
            // text chosen above.
            TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Menus/Confirm"), LocalizationInterface.GetLocalizedText(text), aInfo);
        }
    }

    /// <summary>
    /// Dispatches on the category and casts aAchievementType to EAwardType or EMilestoneType, so
    /// the int must be a value of the matching enum; any other category does nothing.
    /// </summary>
    public void HandleSelectAchievementSelection(EAchievementCategory aAchievement, int aAchievementType, int aNumHeatResources)
    {
        switch (aAchievement)
        {
            case EAchievementCategory.Award:
                HandleSelectAwardSelection((EAwardType)aAchievementType, aNumHeatResources);
                break;
            case EAchievementCategory.Milestone:
                HandleSelectMilestoneSelection((EMilestoneType)aAchievementType, aNumHeatResources);
                break;
        }
    }

    /// <summary>
    /// Same confirm pattern as the standard projects: Yes attaches the heat amount and sends the
    /// milestone action, and No reopens the Milestone menu through its top button.
    /// </summary>
    private void HandleSelectMilestoneSelection(EMilestoneType aMilestoneType, int aNumHeatResources)
    {
        PlayerAction achievementPlayerAction = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(MonoSingleton<GameManager>.Instance.Game.GameInfo.GetLocalIDWithPlayer(m_Player)).PlayerActionBank.GetAchievementPlayerAction(EAchievementCategory.Milestone, (int)aMilestoneType);
        GenericPopupInfo aInfo = new GenericPopupInfo
        {
            YesButtonCallback = delegate {
                MonoSingleton<GameManager>.Instance.Game.HUD.EnableFunctionalities(false, false);
                ResourceHelper.AddOrUpdate(achievementPlayerAction.GetActionEvent().ResourcesToSpend, EResourceType.Heat, false, aNumHeatResources);
                InvokeSelectActionCallback(achievementPlayerAction);
            },
            NoButtonCallback = delegate {
                MonoSingleton<GameManager>.Instance.Game.HUD.TopActionButtons.OnClick(EActionType.Milestone);
            }
        };
        // The localized milestone name fills the first placeholder of the
        // "GameMessage/BuyMilestone" format string.
        string aText = string.Format(LocalizationInterface.GetLocalizedText("GameMessage/BuyMilestone"), (AchievementUtility.GetMilestoneLocalizedName(aMilestoneType)));
        TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Menus/Confirm"), aText, aInfo);
    }

    /// <summary>
    /// Mirrors HandleSelectMilestoneSelection for awards. The action comes from the same bank under
    /// EAchievementCategory.Award, and No reopens the Award menu.
    /// </summary>
    private void HandleSelectAwardSelection(EAwardType aAwardType, int aNumHeatResources)
    {
        PlayerAction achievementPlayerAction = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(MonoSingleton<GameManager>.Instance.Game.GameInfo.GetLocalIDWithPlayer(m_Player)).PlayerActionBank.GetAchievementPlayerAction(EAchievementCategory.Award, (int)aAwardType);

        GenericPopupInfo aInfo = new GenericPopupInfo
        {
            YesButtonCallback = delegate {
                MonoSingleton<GameManager>.Instance.Game.HUD.EnableFunctionalities(false, false);
                ResourceHelper.AddOrUpdate(achievementPlayerAction.GetActionEvent().ResourcesToSpend, EResourceType.Heat, false, aNumHeatResources);
                InvokeSelectActionCallback(achievementPlayerAction);
            },
            NoButtonCallback = delegate {
                MonoSingleton<GameManager>.Instance.Game.HUD.TopActionButtons.OnClick(EActionType.Award);
            }
        };
        // The localized award name is inserted into "GameMessage/BuyAward" the same way the
        // milestone text is built.
        string aText = string.Format(LocalizationInterface.GetLocalizedText("GameMessage/BuyAward"), (AchievementUtility.GetAwardLocalizedName(aAwardType)));
        TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Menus/Confirm"), aText, aInfo);
    }
    
    /// <summary>
    /// Asks for confirmation before converting plants or heat. The popup shows the current
    /// conversion cost, and no spend amounts are attached.
    /// </summary>
    public void HandleSelectConversionSelection(EResourceType aResourceType)
    {
        int playerID = m_Player.LocalID;
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        TM_PlayerBoardData playerBoardData = game.GameData.GetPlayerBoardData(playerID);
        // The action is fetched before the popup opens, so the delegate below sends this instance
        // even if the bank changes while the popup is up.
        PlayerAction conversionPlayerAction = playerBoardData.PlayerActionBank.GetConversionPlayerAction(aResourceType);
        
        GenericPopupInfo aInfo = new GenericPopupInfo
        {
            YesButtonCallback = delegate {
                game.HUD.EnableFunctionalities(false, false);
                InvokeSelectActionCallback(conversionPlayerAction);
            },
            NoButtonCallback = delegate {
                // No does nothing here, so the player stays where they were and no menu is
                // reopened.
                ;
            }
        };

        TM_PassiveValues playerProductionValues = playerBoardData.PassiveValues;
        string aText = "";
        // The cost is asked from the game per player and resource and shown in the text; for
        // example, a cost of 8 fills the placeholder of "GameMessage/ConversionPlant" with 8.
        int conversionCost = game.GetPlayerConversionCost(playerID, aResourceType);
        switch (aResourceType)
        {
            case EResourceType.Plant:
                aText = string.Format(LocalizationInterface.GetLocalizedText("GameMessage/ConversionPlant"), conversionCost);
                // Only the plant conversion gets an icon, the greenery tile it produces; any type
                // other than plant or heat leaves the text empty.
                aInfo.Sprite = MonoSingleton<GameManager>.Instance.DataSet.ScreenResourceDataSet.GetTileIconByTileType(EGridTileType.Greenery);
                break;
            case EResourceType.Heat:
                aText = string.Format(LocalizationInterface.GetLocalizedText("GameMessage/ConversionHeat"), conversionCost);
                break;
        }

        TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Menus/Confirm"), aText, aInfo);
    }

    /// <summary>
    /// Shows a forced corporation action. The OK callback is set only when the action can be
    /// played, so an impossible action leaves a purely informative popup.
    /// </summary>
    public void HandlePlayForcedAction(PlayerAction aCardAction)
    {
        bool canPerformAction = aCardAction.CanPlayAction();
        GenericPopupInfo aInfo = new GenericPopupInfo();
        if (canPerformAction)
            aInfo.OkButtonCallback = delegate { MonoSingleton<GameManager>.Instance.Game.HUD.EnableFunctionalities(false, false); InvokeSelectActionCallback(aCardAction); };
        TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(m_Player.LocalID);
        // Starts with the confirm or impossible message plus a trailing space; Inventrix, Tharsis
        // Republic and Vitor then add their own line after a newline.
        string aText = (canPerformAction ? LocalizationInterface.GetLocalizedText("GameMessage/ForcedActionConfirm") : LocalizationInterface.GetLocalizedText("GameMessage/ForcedActionImpossible")) + " ";
        switch (playerBoardData.Corporation)
        {
            case ECorporationType.Inventrix:
                aText += "\n";
                aText += LocalizationInterface.GetLocalizedText("GameMessage/ForcedActionInventrix");
                break;
            case ECorporationType.TharsusRepublic:
                aInfo.Sprite = MonoSingleton<GameManager>.Instance.DataSet.ScreenResourceDataSet.GetTileIconByTileType(EGridTileType.City);
                aText += "\n";
                aText += LocalizationInterface.GetLocalizedText("GameMessage/ForcedActionTharsis");
                break;
            case ECorporationType.Vitor:
                aText += "\n";
                // Vitor is the only case whose extra line also depends on whether the action can
                // be played.
                aText += canPerformAction ? LocalizationInterface.GetLocalizedText("GameMessage/ForcedActionVitor") : LocalizationInterface.GetLocalizedText("GameMessage/ForcedActionImpossibleVitor");
                break;
        }
        // Uses GenericPopup.Show with the YesOnly preset, unlike the optional yes/no
        // confirmations, so this message is always shown.
        GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("Menus/Confirm"), aText, aInfo);
    }

    /// <summary>
    /// Confirms a blue card action. The spend amounts go into every child action that is a
    /// ConvertResourcePlayerAction, other children are left unchanged, and then the parent action
    /// is sent.
    /// </summary>
    public void HandlePlayBlueCardAction(BlueCardPlayerAction aBlueCardAction, int aNumSteelResources, int aNumTitaniumResources, int aNumHeatResources)
    {
        GenericPopupInfo aInfo = new GenericPopupInfo
        {
            YesButtonCallback = delegate {
                MonoSingleton<GameManager>.Instance.Game.HUD.EnableFunctionalities(false, false);
                for (int i = 0; i < aBlueCardAction.ChildActions.Count; i++)
                {
                    if (aBlueCardAction.ChildActions[i] is ConvertResourcePlayerAction)
                    {
                        // Each converting child gets its own steel, titanium and heat entries, so
                        // with two such children the same amounts are written into both spend
                        // lists.
                        List<ResourceInformation> lResourcesToSpend = ((ConvertResourcePlayerAction)aBlueCardAction.ChildActions[i]).GetActionEvent().ResourcesToSpend;
                        ResourceHelper.AddOrUpdate(lResourcesToSpend, EResourceType.Steel, false, aNumSteelResources);
                        ResourceHelper.AddOrUpdate(lResourcesToSpend, EResourceType.Titanium, false, aNumTitaniumResources);
                        ResourceHelper.AddOrUpdate(lResourcesToSpend, EResourceType.Heat, false, aNumHeatResources);
                    }
                }
                InvokeSelectActionCallback(aBlueCardAction);
            },
            NoButtonCallback = delegate {
                // No reopens the card actions popup in the player tray so the player can pick
                // another card action.
                MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.ShowPopup(EScreen.CardActionsPopup);
            }
        };
        TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Menus/Confirm"), LocalizationInterface.GetLocalizedText("GameMessage/PlayBlueCardConfirm"), aInfo);
    }

    /// <summary>
    /// Confirms playing a card from hand, with steel, titanium, heat and microbe amounts written
    /// into the card action's spend list on Yes.
    /// </summary>
    public void HandlePlayCard(int aCardId, int aNumSteelResources, int aNumTitaniumResources, int aNumHeatResources, int aNumMicrobeResources)
    {
        CardPlayerAction cardPlayerAction = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(MonoSingleton<GameManager>.Instance.Game.GameInfo.GetLocalIDWithPlayer(m_Player)).PlayerActionBank.GetCardPlayerAction(aCardId);
        TM_PlayerBoardData boardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(m_Player.LocalID);
        GenericPopupInfo aInfo = new GenericPopupInfo
        {
            YesButtonCallback = delegate {
                MonoSingleton<GameManager>.Instance.Game.HUD.EnableFunctionalities(false, false);
                List<ResourceInformation> lResourcesToSpend = cardPlayerAction.GetActionEvent().ResourcesToSpend;
                ResourceHelper.AddOrUpdate(lResourcesToSpend, EResourceType.Steel, false, aNumSteelResources);
                ResourceHelper.AddOrUpdate(lResourcesToSpend, EResourceType.Titanium, false, aNumTitaniumResources);
                ResourceHelper.AddOrUpdate(lResourcesToSpend, EResourceType.Heat, false, aNumHeatResources);
                ResourceHelper.AddOrUpdate(lResourcesToSpend, EResourceType.Microbe, false, aNumMicrobeResources);
                InvokeSelectActionCallback(cardPlayerAction);
            },
            NoButtonCallback = delegate {
                // No reopens the expanded hand centred on aCardId. Prelude cards show the prelude
                // hand in the PlayPreludeCard state, and other cards show the normal hand in the
                // PlayCard state.
                ExpandPlayerCardsScreen expandPlayerCardsScreen = MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ExpandPlayerCardsScreen) as ExpandPlayerCardsScreen;
                if (cardPlayerAction.CardData.IsPreludeCard)
                {
                    expandPlayerCardsScreen.Initialize(m_Player.LocalID, aCardId, boardData.HandPreludeCards, ECardState.PlayPreludeCard);
                }
                else
                {
                    expandPlayerCardsScreen.Initialize(m_Player.LocalID, aCardId, boardData.HandCards, ECardState.PlayCard);
                }
            }
        };
        // The localized card name, fetched with the false flag, fills the placeholder of
        // "GameMessage/CardPlayConfirm".
        string aText = string.Format(LocalizationInterface.GetLocalizedText("GameMessage/CardPlayConfirm"), MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(MonoSingleton<GameManager>.Instance.Game.GameInfo.GetLocalIDWithPlayer(m_Player)).PlayerActionBank.GetCardPlayerAction(aCardId).CardData.GetLocalizedName(false));
        TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Menus/Confirm"), aText, aInfo);
    }

    /// <summary>
    /// Offers the prelude hand as the action for this turn. Unplayable cards are counted first so
    /// that a hand with nothing playable is discarded and the turn ends.
    /// </summary>
    public void SelectPreludeAction(Action<PlayerAction> aCallback)
    {
        ClearSelectedCards();

        m_OnActionSelected = aCallback;
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        TM_PlayerBoardData playerBoardData = game.GameData.GetPlayerBoardData(m_Player.LocalID);

        if (playerBoardData.HandPreludeCards.Count > 0)
        {
            int nbOfInvalidCards = 0;
            foreach (int cardID in playerBoardData.HandPreludeCards)
            {
                CardPlayerAction cardAction = playerBoardData.PlayerActionBank.GetCardPlayerAction(cardID);
                // A card counts as invalid when its action cannot be played right now; for
                // example, a hand of two cards where only one fails gives 1.
                nbOfInvalidCards += (cardAction.CanPlayAction() ? 0 : 1);
            }
            NumCardsToSelect = 1;
            game.HUD.HUDScreenManager.ShowScreen(EScreen.ViewPlayerCardsScreen, "", new object[]
            {
                    m_Player.LocalID,
                    EViewCardsScreenState.ViewPreludeCards,
                    playerBoardData.HandPreludeCards,
                    m_OnActionSelected
            });
            // The discard popup opens when two cards are unplayable or the only card is. A hand of
            // two with one unplayable card does not trigger it, and the player must pick the
            // playable one.
            if (nbOfInvalidCards == 2 || (nbOfInvalidCards == 1 && playerBoardData.HandPreludeCards.Count == 1))
            {
                GenericPopupInfo aDiscardInfo = new GenericPopupInfo();
                // All three buttons share one handler, so however the popup is closed, the whole
                // prelude hand is dropped and the turn ends.
                aDiscardInfo.OkButtonCallback = aDiscardInfo.NoButtonCallback = aDiscardInfo.YesButtonCallback = delegate
                {
                    playerBoardData.RemoveAllPreludeCardsFromHand();
                    EndTurnArgs aEndTurnArgs = new EndTurnArgs
                    {
                        Player = m_Player
                    };
                    TM_Player.RaiseEndTurn(this, aEndTurnArgs);
                };
                // The popup key is chosen by count: 2 gives the plural "no cards playable" text,
                // and otherwise the singular text is used.
                GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText(nbOfInvalidCards == 2? "Popup/RequirementsNotMet_noPreludeCardsPlayable" : "Popup/RequirementsNotMet_noPreludeCardPlayable"), aDiscardInfo);
            }
        }
        else
        {
            // An empty prelude hand ends the turn at once without showing any screen.
            EndTurnArgs aEndTurnArgs = new EndTurnArgs
            {
                Player = m_Player
            };
            TM_Player.RaiseEndTurn(this, aEndTurnArgs);
        }
    }

    // Player first call this when performing an action
    public void SelectAction(Action<PlayerAction> aCallback)
    {
        // Stale spend amounts from the previous request are dropped before the new callback is
        // stored.
        ResourcesToSpend.Clear();
        m_OnActionSelected = aCallback;

        // A queued forced corporation action takes priority; when it can be played, its popup is
        // the only thing offered and the normal turn waits for it.
        if (HandleForcedAction()) return;
        bool isTutorial = MonoSingleton<GameManager>.Instance.Game.GameInfo.LocalGameSave != null && MonoSingleton<GameManager>.Instance.Game.GameInfo.LocalGameSave.IsTutorial;
        // The turn ends automatically only outside solo and tutorial games, when no actions are
        // left and the player setting allows it. For example, with NbActionsLeft at 0 in a
        // multiplayer game and the setting on, EndTurn is raised right away.
        if (!MonoSingleton<GameManager>.Instance.Game.GameInfo.IsSoloModeGame() && !isTutorial && m_Player.NbActionsLeft <= 0 && MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.DoAutomaticallyEndTurn)
        {
            EndTurnArgs aEndTurnArgs = new EndTurnArgs
            {
                Player = m_Player
            };
            TM_Player.RaiseEndTurn(this, aEndTurnArgs);
        }
    }

    /// <summary>
    /// Returns true only when a forced action popup with an OK button was shown. The first queued
    /// forced action is removed in every branch, so each one is offered at most once.
    /// </summary>
    private bool HandleForcedAction()
    {
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        int PlayerID = game.GameInfo.GetLocalIDWithPlayer(m_Player);
        TM_PlayerBoardData playerBoardData = game.GameData.GetPlayerBoardData(PlayerID);

        if (playerBoardData.ForcedCorporationActions.Count > 0)
        {
            PlayerAction aForcedAction = playerBoardData.ForcedCorporationActions.First();
            // In a solo game Vitor's forced action is dropped. The impossible message is shown
            // unless a saved game is being replayed, and normal play continues.
            if (game.GameInfo.IsSoloModeGame() && playerBoardData.Corporation == ECorporationType.Vitor)
            {
                if (!game.GameFlow.IsReloadingGame)
                {
                    GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("Menus/Confirm"), LocalizationInterface.GetLocalizedText("GameMessage/ForcedActionImpossible"), new GenericPopupInfo());
                }
                playerBoardData.ForcedCorporationActions.RemoveAt(0);
                return false;
            }
            HandlePlayForcedAction(aForcedAction);
            playerBoardData.ForcedCorporationActions.RemoveAt(0);
            // The same CanPlayAction check that decided whether the OK button exists tells
            // SelectAction whether to wait for that popup.
            return aForcedAction.CanPlayAction();
        }
        return false;
    }

    /// <summary>
    /// Fires and clears the pending action callback; a second confirmation before a new
    /// SelectAction finds null and is ignored.
    /// </summary>
    private void InvokeSelectActionCallback(PlayerAction aSelectedAction)
    {
        if (m_OnActionSelected == null)
        {
            return;
        }
        m_OnActionSelected(aSelectedAction);
        m_OnActionSelected = null;
    }

    /// <summary>
    /// In a custom game where the board already has a corporation, that corporation is reported at
    /// once. Otherwise the selection popup opens, unless it is already on screen, which avoids
    /// stacking a second one.
    /// </summary>
    public void SelectCorporation(List<ECorporationType> aAvailableCorporations, Action<ECorporationType> aCallback)
    {
        m_OnCorporationSelected = aCallback;

        if (MonoSingleton<GameManager>.Instance.Game.GameInfo.IsCustomGame && MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(m_Player.LocalID).Corporation != ECorporationType.None)
        {
            HandleCorporationSelected(MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(m_Player.LocalID).Corporation);
        }
        else if (!MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.CorporationSelectionPopup))
        {
            Action<ECorporationType> aSelectCorpFunc = HandleCorporationSelected;
            MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.CorporationSelectionPopup, "", new object[] { aAvailableCorporations, aSelectCorpFunc });
        }
    }

    /// <summary>
    /// Ignored when no request is pending. Otherwise the choice is saved in SelectedCorporationID
    /// before the caller is notified, so the caller already sees the new ID.
    /// </summary>
    private void HandleCorporationSelected(ECorporationType aSelectedCorporation)
    {
        if (m_OnCorporationSelected == null)
        {
            return;
        }
        SelectedCorporationID = (int)aSelectedCorporation;
        m_OnCorporationSelected(aSelectedCorporation);
    }


    /// <summary>
    /// Asks the player to keep two prelude cards through the card selection screen;
    /// HandlePreludeCardsSelected is registered as the screen's completion callback.
    /// </summary>
    public void SelectPreludeCardsToKeep(List<int> aAvailablePreludeCards, Action<List<int>> aCallback)
    {
        ClearSelectedCards();
        NumCardsToSelect = 2;
        m_OnPreludeCardsSelected = aCallback;
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        CardSelectionScreen.InitializationData aData = new CardSelectionScreen.InitializationData
        {
            AvailableCards = aAvailablePreludeCards,
            State = ESelectCardsState.PreludeCards,
            OnCardsSelectedCallback = HandlePreludeCardsSelected,
            PlayerBoardData = game.GameData.GetPlayerBoardData(m_Player.LocalID),
            Agent = this
        };
        game.HUD.HUDScreenManager.ShowScreen(EScreen.CardSelectionScreen, "", aData);
        
        // The prelude tutorial is offered only while the PreludeDone setting is false, and the
        // flag is set right after the offer, so it is asked at most once per configuration.
        if (!MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.PreludeDone)
        {
            FirstTimeUserExperience.AskForTutorialPrelude();
            MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.PreludeDone = true;
        }



    }

    /// <summary>
    /// Passes the shared selection list to the caller, clears the one-shot callback, then empties
    /// the list.
    /// </summary>
    private void HandlePreludeCardsSelected()
    {
        m_OnPreludeCardsSelected?.Invoke(SelectedCardIDs);
        m_OnPreludeCardsSelected = null;
        ClearSelectedCards();
    }

    /// <summary>
    /// Handles both research and setup card purchases. Empty offers and skipped setups return the
    /// current, emptied selection at once; otherwise the buy screen is shown.
    /// </summary>
    public void SelectCardsToKeep(List<int> aAvailableCards, Action<List<int>> aCallback)
    {
        ResourcesToSpend.Clear();

        ClearSelectedCards();
        m_OnCardsSelected = aCallback;

        bool isTutorial = TM_TutorialManager.Instance.IsTutorialActive();
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        EStateMachine currentPhase = game.GameFlow.CurrentPhase;
        int PlayerID = m_Player.LocalID;

        // With no cards offered, a message is shown unless a game is being replayed, a tutorial is
        // active or it is a custom game, and an empty choice is returned at once.
        if (aAvailableCards.Count == 0)
        {
            if (!game.GameFlow.IsReloadingGame && !TM_TutorialManager.Instance.IsTutorialActive() && !game.GameInfo.IsCustomGame)
            {
                GenericPopup.Show(EGenericPopupPreset.YesOnly, string.Format(LocalizationInterface.GetLocalizedText("GameMessage/NoCardsResearch")), new GenericPopupInfo());
            }
            HandleCardsSelected();
        }
        else
        {
            if (currentPhase == EStateMachine.PlayerSetup)
            {
                // Setup card selection is skipped in a non-tutorial custom game, or in a tutorial
                // whose player entry asks for it. The entry is read at index PlayerID - 1, so
                // local ID 1 maps to index 0.
                if ((game.GameInfo.IsCustomGame && !isTutorial) || (isTutorial && TM_TutorialManager.Instance.CurrentTMTutorial.CustomSetupData.CustomPlayers[PlayerID - 1].SkipCardsSelection))
                {
                    HandleCardsSelected();
                    return;
                }
            }
            TM_GameData gameData = game.GameData;
            CardSelectionScreen.InitializationData aData = new CardSelectionScreen.InitializationData
            {
                AvailableCards = aAvailableCards,
                State = ESelectCardsState.BuyCards,
                OnCardsSelectedCallback = HandleCardsSelected,
                PlayerBoardData = gameData.GetPlayerBoardData(PlayerID),
                Agent = this
            };
            // The purchase cost is passed outside PlayerSetup, and during setup only when
            // SelectedCorporationID is not 0; the -1 "no choice yet" value also gets the cost.
            if (currentPhase != EStateMachine.PlayerSetup || SelectedCorporationID != 0)
            {
                aData.CardPurchaseCost = gameData.CardPurchaseCost;
            }
            game.HUD.HUDScreenManager.ShowScreen(EScreen.CardSelectionScreen, "", aData);
        }
    }

    /// <summary>
    /// Reports the selection if a request is pending and then resets the selection, the expected
    /// count and the spend set, whether or not a callback was present.
    /// </summary>
    private void HandleCardsSelected()
    {
        if (m_OnCardsSelected != null)
        {
            m_OnCardsSelected(SelectedCardIDs);
        }
        m_OnCardsSelected = null;
        ClearSelectedCards();
        ResourcesToSpend.Clear();
    }

    /// <summary>
    /// Starts the final plant conversion step. It resets the chosen tiles, highlights legal
    /// greenery spots, and either prompts the player or ends the turn when the first ask finds
    /// nothing to place.
    /// </summary>
    public void SelectPlantConversion(Action<List<int>> aCallback)
    {
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        m_OnPlantConversionSelected = aCallback;
        m_FinalConvertionSelectedTileIDs = new List<int>();
        UpdateLastPlantConversionHighlight(game.GameInfo.CurrentPlayerLocalId, m_FinalConvertionSelectedTileIDs);
        int aAvailableConversions = AvailableConversionsCount();
        // Placing is possible only with at least one full conversion's worth of plants and at
        // least one free greenery slot for the current player.
        bool anyGreeneryPlayableOnBoard = (aAvailableConversions > 0 && game.GameData.BoardData.GetAvailableGreenerySlots(game.GameInfo.CurrentPlayerLocalId).Count > 0);
        // ShowLastPlantConversionCallout raises EndTurn by itself when no greenery can be placed.
        // It is not called on the auto-skip path below, which raises EndTurn on its own.
        if (m_FirstPlantSelectionHasBeenAsked || anyGreeneryPlayableOnBoard)
        {
            ShowLastPlantConversionCallout(aAvailableConversions);
        }
        // The silent skip happens only on the first ask. Later asks always take the prompt path,
        // where the callout itself may end the turn.
        bool autoSkipEndGame = !m_FirstPlantSelectionHasBeenAsked && !(anyGreeneryPlayableOnBoard);
        if (autoSkipEndGame)
        {
            EndTurnArgs aEndTurnArgs = new EndTurnArgs
            {
                Player = m_Player
            };
            TM_Player.RaiseEndTurn(this, aEndTurnArgs);
        }
        else
        {
            game.HUD.PlayerTabs.GetHudPlayer(m_Player.LocalID).UpdateInfoPannel();
            game.HUD.PlayerTabs.GetHudPlayer(m_Player.LocalID).EndTurnPanel.ShowEndTurnButton(false);

            // Taps on the board now go to HandleEndGamePhaseInput until HandleLastPlantConversion
            // removes the handler.
            InputManager.Instance.OnTouchUpTrigger += HandleEndGamePhaseInput;
            m_FirstPlantSelectionHasBeenAsked = true;
        }
    }

    /// <summary>
    /// Integer division gives whole conversions only; for example, 17 plants at a cost of 8 gives
    /// 2. The cost must be nonzero.
    /// </summary>
    public int AvailableConversionsCount()
    {
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        TM_PlayerProductionResourceData plantResource = (TM_PlayerProductionResourceData)game.GameData.GetPlayerBoardData(m_Player.LocalID).ResourceBank[EResourceType.Plant];
        int plantConversionCost = game.GetPlayerConversionCost(m_Player, EResourceType.Plant);
        int aAvailableConversions = plantResource.Quantity / plantConversionCost;
        return aAvailableConversions;
    }

    /// <summary>
    /// Converts plants on the tapped tile during the final phase. Taps on UI, taps that hit
    /// nothing, and taps on tiles that are not highlighted are ignored.
    /// </summary>
    public void HandleEndGamePhaseInput(InputData aInputData)
    {
        int playerID = m_Player.LocalID;
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        if (aInputData.IsOverUI || !aInputData.TouchedGameObjects.Any(go => go != null))
        {
            return;
        }
        // Only the first touched object is used, and its tile is found by searching its parents.
        HexagonalBoardTile hexagonalBoardTile = aInputData.TouchedGameObjects.First().GetComponentInParent<HexagonalBoardTile>();
        if (!hexagonalBoardTile.IsHighlighted())
        {
            return;
        }
        HUDScreen hudScreen = game.HUD;
        // The HUD is switched to this player's tab so the conversion is shown on their panel.
        if (hudScreen.DisplayedPlayerLocalId != playerID)
        {
            hudScreen.ChangePlayer(playerID);
        }
        int plantConversionCost = game.GetPlayerConversionCost(m_Player, EResourceType.Plant);
        // A tile is converted only while a full conversion is affordable and the tile was not
        // already used in this phase.
        if (AvailableConversionsCount() > 0 && !m_FinalConvertionSelectedTileIDs.Contains(hexagonalBoardTile.BoardTileID))
        {
            // The tap handler and the end-turn button are removed while the conversion runs, so no
            // second tap or pass can start before it finishes.
            InputManager.Instance.OnTouchUpTrigger -= HandleEndGamePhaseInput;
            game.HUD.CurrentPlayerTab.EndTurnPanel.HideEndTurnButton();
            game.Board.UnhighlightAllTiles();
            m_FinalConvertionSelectedTileIDs.Add(hexagonalBoardTile.BoardTileID);
            PlayerActionBank actionBank = game.GameData.GetPlayerBoardData(playerID).PlayerActionBank;
            // The completion delegate restores input and the button, refreshes the highlights and
            // the callout for the new plant count, and resets the bank's cached action values.
            m_Player.ConvertPlantOnTile(hexagonalBoardTile.BoardTileID, delegate {
                InputManager.Instance.OnTouchUpTrigger += HandleEndGamePhaseInput;
                game.HUD.CurrentPlayerTab.EndTurnPanel.ShowEndTurnButton(false);
                LateUpdateLastPlantConversionPhase(playerID, plantConversionCost);
                actionBank.ResetAllActionCachedValues();
            });
        }
    }

    /// <summary>
    /// Refreshes the phase after each conversion. The callout receives the recomputed count and
    /// raises EndTurn itself once no conversion or slot is left.
    /// </summary>
    private void LateUpdateLastPlantConversionPhase(int aPlayerLocalID, int aPlantConversionCost)
    {
        TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerLocalID);
        int num = playerBoardData.ResourceBank.Plant.Quantity;
        UpdateLastPlantConversionHighlight(aPlayerLocalID, m_FinalConvertionSelectedTileIDs);
        ShowLastPlantConversionCallout(AvailableConversionsCount());
    }

    /// <summary>
    /// Clears every highlight, shows legal greenery tiles while a conversion is affordable, then
    /// marks the already chosen tiles in the player's highlight colour.
    /// </summary>
    private void UpdateLastPlantConversionHighlight(int aPlayerLocalID, List<int> aSelectedTileIDList)
    {
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        game.Board.UnhighlightAllTiles();
        if (AvailableConversionsCount() > 0)
        {
            TilePlacementController aController = new TilePlacementController(aPlayerLocalID, null);
            aController.HighlightTiles(ETilePlacementRules.GreeneryRules, EGridTileType.Greenery);
        }
        TM_PlayerBoardData playerBoardData = game.GameData.GetPlayerBoardData(aPlayerLocalID);
        PlayerColorDefinition playerColorDefinition = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor);
        // This pass runs after the rule-based highlight, so already chosen tiles end up with the
        // player's colour.
        foreach (int num in aSelectedTileIDList)
        {
            game.Board.HighlightTile(num, playerColorDefinition.HighlightColor, playerColorDefinition.HighlightColor);
        }
    }

    /// <summary>
    /// Ends the greenery phase. It stops listening to taps, clears the highlights, hands the chosen
    /// tile IDs to the caller, hides the callout and then empties the same list.
    /// </summary>
    public void HandleLastPlantConversion()
    {
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        InputManager.Instance.OnTouchUpTrigger -= HandleEndGamePhaseInput;
        game.Board.UnhighlightAllTiles();
        if (m_OnPlantConversionSelected != null)
        {
            m_OnPlantConversionSelected(m_FinalConvertionSelectedTileIDs);
        }
        MonoSingleton<GameManager>.Instance.Game.HUD.Callout.Hide();
        m_FinalConvertionSelectedTileIDs.Clear();
    }

    /// <summary>
    /// Shows how many greeneries can still be placed and relabels the end-turn button. When none
    /// can be placed, it raises EndTurn and returns without touching the callout.
    /// </summary>
    private void ShowLastPlantConversionCallout(int availableConversions)
    {
        string text, buttonText;

        if (availableConversions > 0 && MonoSingleton<GameManager>.Instance.Game.GameData.BoardData.GetAvailableGreenerySlots(m_Player.LocalID).Count > 0)
        {
            // The localized "EndGame/placegreenery" text gets the conversion count; for example, 2
            // conversions give a message with 2 in it.
            text = string.Format(LocalizationInterface.GetLocalizedText("EndGame/placegreenery"), availableConversions);
            buttonText = LocalizationInterface.GetLocalizedText("Board/tab_pass");
        }
        else
        {
            EndTurnArgs aEndTurnArgs = new EndTurnArgs
            {
                Player = m_Player
            };
            TM_Player.RaiseEndTurn(this, aEndTurnArgs);
            return;
        }

        HUDScreen screen = MonoSingleton<GameManager>.Instance.Game.HUD;
        screen.Callout.Hide();
        screen.Callout.Show(text);
        // The button label is shown upper-cased on this player's end-turn panel.
        screen.PlayerTabs.GetHudPlayer(m_Player.LocalID).EndTurnPanel.Text.text = buttonText.ToUpper();
    }

    /// <summary>
    /// Handles one draft pick. A single remaining card is taken without any screen; otherwise the
    /// draft screen shows the offered cards and those already drafted.
    /// </summary>
    public void SelectDraftCard(DraftCardEvent aDraftCardEvent, int aCardCountToSelect)
    {
        m_DraftCardEvent = aDraftCardEvent;

        ClearSelectedCards();

        if (aDraftCardEvent.AvailableCards.Count == 1)
        {
            // This path assigns a new list holding the only card, bypassing AddSelectedCard, so
            // OnSelectedCardsChanged is not raised and NumCardsToSelect stays 0.
            SelectedCardIDs = new List<int>(aDraftCardEvent.AvailableCards);
            OnDraftCardSelected();
        }
        else
        {
            NumCardsToSelect = aCardCountToSelect;
            TM_Game game = MonoSingleton<GameManager>.Instance.Game;
            TM_GameData gameData = game.GameData;
            CardSelectionScreen.InitializationData aData = new CardSelectionScreen.InitializationData
            {
                AvailableCards = aDraftCardEvent.AvailableCards.ToList<int>(),
                State = ESelectCardsState.DraftSelection,
                OnCardsSelectedCallback = OnDraftCardSelected,
                SelectedDraftCards = aDraftCardEvent.SelectedCards.ToList<int>(),
                PlayerBoardData = gameData.GetPlayerBoardData(m_Player.LocalID),
                Agent = this,
                CardPurchaseCost = gameData.CardPurchaseCost
            };
            game.HUD.HUDScreenManager.ShowScreen(EScreen.CardSelectionScreen, "", aData);
        }
    }

    /// <summary>
    /// Appends each selected ID to the draft event's SelectedCards; the choice reaches the game
    /// only through that event, since no callback is called.
    /// </summary>
    private void OnDraftCardSelected()
    {
        for (int i = 0; i < SelectedCardIDs.Count; i++)
        {
            int cardPayload = SelectedCardIDs[i];
            m_DraftCardEvent.SelectedCards.Add(cardPayload);
        }

        NumCardsToSelect = 0;
        ClearSelectedCards();
        // The event reference is dropped so that a later pick cannot write into an already
        // answered draft.
        m_DraftCardEvent = null;
    }

    /// <summary>
    /// Sends the Sell Patents action saved by HandleSelectStandardProjectSelection; it does nothing
    /// if no action callback is pending.
    /// </summary>
    public void InvokeSelectActionCallbackForSellPatentAction()
    {
        InvokeSelectActionCallback(m_SellPatentAction);
    }
}
