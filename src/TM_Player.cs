/*
 * Adapts a generic Player to the game flow. The game calls the Select methods; each picks the
 * deciding agent through GetPlayingAgent, asks it for a choice, and passes a callback that writes
 * the result into the event provider's current event. Begin must run first, because it stores the
 * event provider and game that these callbacks and OnEndTurn dereference, and End nulls them. Each
 * instance subscribes to the static EndTurn event when constructed and unsubscribes in Dispose.
 * When an AiAgent chooses an action, it goes straight to the current event; other agents' choices
 * are first played through the game's action-event player.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.StateMachine;
using TorsaNix.Utils;
using LorvaTor.EltaVio;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using RentaBex.WelviNor.Game.Domain.GameState;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using static TorsaNix.Network.ScalableServer.GameWorkflow;
using LorvaTor.ScreenModule;

public class TM_Player : Player, IDisposable, IServiceUser
{
    #region ConstValues

    /// <summary>
    /// LocalID returns this value when the connection handler has no game info.
    /// </summary>
    public const int NEUTRAL_PLAYER_ID = -1;

    #endregion
    //==========================================================================
    #region MemberData

    public int NbActionsLeft;

    private TM_EventProvider m_EventProvider;
    private TM_Game m_Game;

    /// <summary>
    /// Raised from SelectAction after the agent has been asked for an action, with this player as
    /// CurrentPlayer.
    /// </summary>
    public static event EventHandler<PlayerStartActionPhaseArgs> PlayerStartActionPhase;

    /// <summary>
    /// This event is static and shared by every TM_Player, so it keeps a reference to each player
    /// that has not been disposed.
    /// </summary>
    public static event EventHandler<EndTurnArgs> EndTurn;

    public static void RaiseEndTurn(object aSender, EndTurnArgs aArgs)
    {
        // With no subscribers the event field is null, so raising it is skipped.
        if (EndTurn != null)
            EndTurn(aSender, aArgs);
    }



    public int LocalID
    {
        get
        {
            // The ID is looked up on every read rather than cached, so it follows the connection
            // handler's current game info.
            TM_GameInfo gameInfo = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo;
            if (gameInfo == null)
                return NEUTRAL_PLAYER_ID;
            return gameInfo.GetLocalIDWithPlayer(this);
        }
    }

    /// <summary>
    /// Holds the agent chosen by the latest Select call; Dispose clears it.
    /// </summary>
    public BaseAgent PlayingAgent;
    
    #endregion
    //==========================================================================
    #region Properties

    public TM_AIAgent AIAgent
    {
        get
        {
            // A human agent carries its own AI agent. Any other agent is returned only if it is a
            // TM_AIAgent; otherwise the result is null.
            if (Agent is TM_HumanAgent)
                return (Agent as TM_HumanAgent).AIAgent;
            else
                return Agent as TM_AIAgent;
        }
    }
    #endregion
    //==========================================================================
    #region Constructor

    public TM_Player(com.zenmerix.Player aPlayer, Presence aPlayerPresence, string aName = "")
        : base(aPlayer, aPlayerPresence, aName)
    {
        AttachListeners();
    }

    
    private void AttachListeners()
    {
        EndTurn += OnEndTurn;
    }

    private void DetachListeners()
    {
        EndTurn -= OnEndTurn;
    }
    
    public bool IsOpponent()
    {
        // True for every non-local player, and also for the local player when its agent is an
        // AiAgent.
        return (!IsMe() || Agent is AiAgent);
    }
    #endregion
    //==========================================================================
    #region Methods

    //--------------------------------------------------------------------------
    public void HandleSelectActionSelection(EActionType aType, object aSelection)
    {
        AsmoLogger.Info("TM_Player", "HandleSelectActionSelection(" + aType + ", " + aSelection + ")");

        // Selections that arrive while the current event is not a GameActionEvent are dropped
        // without logging.
        if (m_EventProvider.CurrentEvent is GameActionEvent)
        {
            // Every case except Conversion expects an object array. For Conversion the selection
            // is the resource type itself, and this cast yields null.
            object[] arguments = aSelection as object[];
            if (Agent is TM_HumanAgent)
            {
                TM_HumanAgent humanAgent = Agent as TM_HumanAgent;
                // Entries are read by position: two for a standard project, milestone or award,
                // five for playing a card and four for a blue card action.
                switch (aType)
                {
                    case EActionType.StandardProject:
                        humanAgent.HandleSelectStandardProjectSelection((EStandardProject)arguments[0], (int)arguments[1]);
                        break;
                    case EActionType.Milestone:
                        humanAgent.HandleSelectAchievementSelection(EAchievementCategory.Milestone, (int)arguments[0], (int)arguments[1]);
                        break;
                    case EActionType.Award:
                        humanAgent.HandleSelectAchievementSelection(EAchievementCategory.Award, (int)arguments[0], (int)arguments[1]);
                        break;
                    case EActionType.Conversion:
                        humanAgent.HandleSelectConversionSelection((EResourceType)aSelection);
                        break;
                    case EActionType.PlayCard:
                        humanAgent.HandlePlayCard((int)arguments[0], (int)arguments[1], (int)arguments[2], (int)arguments[3], (int)arguments[4]);
                        break;
                    case EActionType.BlueCard:
                        humanAgent.HandlePlayBlueCardAction((BlueCardPlayerAction)arguments[0], (int)arguments[1],
                                                            (int)arguments[2], (int)arguments[3]);
                        break;
                    default:
                        AsmoLogger.Warning("TM_Player", "Unsupported Action Type on switch case Handle");
                        break;
                }
            }
            else
                AsmoLogger.Error("TM_Player", "In HandleSelectActionSelection agent isn't an TM_HumanAgent");
        }
    }

    /// <summary>
    /// When aPlayerID belongs to another player, a human player's attached AI decides instead of
    /// the human; for the player's own ID, or for a non-human agent, Agent decides. For example,
    /// asking on behalf of another player with a TM_HumanAgent returns that agent's AIAgent. If
    /// game info is missing, LocalID is -1, so any other ID counts as another player.
    /// </summary>
    BaseAgent GetPlayingAgent(int aPlayerID)
    {
        if (LocalID != aPlayerID)
        {
            if (Agent is TM_HumanAgent == false)
                return Agent;
            else
                return (Agent as TM_HumanAgent).AIAgent;
        }
        else
            return Agent;
    }
    
    #region TMGameFlow
    //--------------------------------------------------------------------------
    public void RequestLastPlantConversion(TM_Player aPlayingPlayer)
    {
        // The agent reports the chosen tile positions through OnLastPlantConvertionSelected, which
        // needs the current event to be a FinalPlantConversionEvent.
        PlayingAgent = GetPlayingAgent(aPlayingPlayer.LocalID);
        (PlayingAgent as ITerraformingMarsAgent).SelectPlantConversion(OnLastPlantConvertionSelected);
    }

    //--------------------------------------------------------------------------
    public void OnLastPlantConvertionSelected(List<int> aTilePositions)
    {
        (m_EventProvider.CurrentEvent as FinalPlantConversionEvent).GreeneryTilePositions = new List<int>(aTilePositions);
    }

    //--------------------------------------------------------------------------
    public void ConvertPlantOnTile(int aBoardTileID, Action aCallback)
    {
        PlantConversionPlayerAction action = new PlantConversionPlayerAction(LocalID, aBoardTileID);
        // The greenery placement child loses its global-parameter increase child, so playing this
        // action leaves out that step.
        action.GetChildAction<PlaceGreeneryTilePlayerAction>().RemoveChildAction<IncreaseGlobalParameterPlayerAction>();

        // The action is registered in the bank before its event is built and played, and it is
        // removed only after playback completes.
        m_Game.GameData.GetPlayerBoardData(LocalID).PlayerActionBank.AddAction(action, PlayerActionBank.EPlayerActionCategory.AvailableActions);
        GameActionEvent evt = action.GetActionEvent();
        evt.TilePlacement = new TilePlacementInfo { TileID = aBoardTileID, TileLocationName = 0, TileType = 3 };
        m_Game.GetGameActionEventPlayer().PlayAll(evt,
            () =>
            {
                // The caller's callback runs before the action leaves the bank.
                if (aCallback != null)
                    aCallback();
                m_Game.GameData.GetPlayerBoardData(LocalID).PlayerActionBank.RemoveAction(action);
            });
    }

    //--------------------------------------------------------------------------
    public GameActionEvent CreateLastPlantConversionAction(List<int> aTileIDList)
    {
        // The action is added to the bank but never removed here, and the returned event's tile
        // placement has no TileID set.
        LastPlantConversionPlayerAction action = new LastPlantConversionPlayerAction(LocalID, aTileIDList);
        m_Game.GameData.GetPlayerBoardData(LocalID).PlayerActionBank.AddAction(action, PlayerActionBank.EPlayerActionCategory.AvailableActions);
        GameActionEvent evt = action.GetActionEvent();
        evt.TilePlacement = new TilePlacementInfo { TileLocationName = 0, TileType = 3 };
        return evt;
    }

    //--------------------------------------------------------------------------
    public void SelectCardsToPurchase(List<int> aAvailableResearchCards, TM_Player aPlayingPlayer)
    {
        PlayingAgent = GetPlayingAgent(aPlayingPlayer.LocalID);
        (PlayingAgent as ITerraformingMarsAgent).SelectCardsToKeep(aAvailableResearchCards,
         OnCardsSelected);
    }

    //--------------------------------------------------------------------------
    public void OnCardsSelected(List<int> aSelectedCards)
    {
        // The selection is copied into whichever starting or research selection event is current;
        // with any other event type it is dropped.
        if(m_EventProvider.CurrentEvent is StartingCardEvent)
        {
            (m_EventProvider.CurrentEvent as StartingCardEvent).SelectedCards = new List<int>(aSelectedCards);
        }
        else if(m_EventProvider.CurrentEvent is SelectResearchCardsEvent)
        {
            (m_EventProvider.CurrentEvent as SelectResearchCardsEvent).SelectedCards = new List<int>(aSelectedCards);
        }
    }

    //--------------------------------------------------------------------------
    public void SelectPreludeAction(TM_Player aPlayingPlayer)
    {
        PlayingAgent = GetPlayingAgent(aPlayingPlayer.LocalID);
        ITerraformingMarsAgent agent = PlayingAgent as ITerraformingMarsAgent;
        // An AiAgent's result becomes the current event directly, while other agents' selections
        // are first played through OnActionSelected.
        if (agent is AiAgent)
            agent.SelectPreludeAction(OnGameActionEventInput);
        else
            agent.SelectPreludeAction(OnActionSelected);
    }

    //--------------------------------------------------------------------------
    public void OnEndTurn(object aSender, EndTurnArgs aArgs)
    {
        // EndTurn reaches every subscribed player, so each ignores arguments that name another
        // player.
        if (this != aArgs.Player)
            return;

        if (m_EventProvider.CurrentEvent is GameActionEvent)
        {
            EndTurnPlayerAction endTurnAction = m_Game.GameData.GetPlayerBoardData(LocalID).PlayerActionBank.GetEndTurnPlayerAction();
            // Ending the turn follows the same path as any chosen action: the event is played,
            // then set as the current event.
            OnActionSelected(endTurnAction);
        }
        else if(m_EventProvider.CurrentEvent is FinalPlantConversionEvent)
        {
            // Needs at least as many plants as the conversion cost; fewer counts as nothing to
            // convert, skipping the popup.
            if (m_Game.GameData.GetPlayerBoardData(LocalID).ResourceBank.Plant.Quantity >= m_Game.GetPlayerConversionCost(LocalID, EResourceType.Plant)
            && GameManager.Instance.Game.GameData.BoardData.GetAvailableGreenerySlots(LocalID).Count > 0)
            {
                GenericPopupInfo info = new GenericPopupInfo();
                // Only the yes button gets a callback, so the agent converts only after
                // confirmation; the method then returns. Without the plants or a free greenery
                // slot, HandleLastPlantConversion runs at once.
                info.YesButtonCallback = delegate
                {
                    (Agent as ITerraformingMarsAgent).HandleLastPlantConversion();
                };
                GenericPopup.Show(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Menus/Confirm"),
                    LocalizationInterface.GetLocalizedText("GameMessage/EndPlantConversionConfirm"), info);
                return;
            }
            (Agent as ITerraformingMarsAgent).HandleLastPlantConversion();
        }
    }

    //--------------------------------------------------------------------------
    public void SelectAction(TM_Player aPlayingPlayer)
    {
        PlayingAgent = GetPlayingAgent(aPlayingPlayer.LocalID);
        ITerraformingMarsAgent tmAgent = PlayingAgent as ITerraformingMarsAgent;
        if (tmAgent is AiAgent)
            tmAgent.SelectAction(OnGameActionEventInput);
        else
            tmAgent.SelectAction(OnActionSelected);
        
        // This is raised after the agent was asked. If an agent answers before returning, its
        // choice is applied before listeners hear that the phase started.
        if (PlayerStartActionPhase != null)
        {
            PlayerStartActionPhaseArgs args = new PlayerStartActionPhaseArgs() { CurrentPlayer = this };
            PlayerStartActionPhase(this, args);
        }
    }

    //--------------------------------------------------------------------------
    public void OnActionSelected(PlayerAction aSelectedAction)
    {
        GameActionEvent evt = aSelectedAction.GetActionEvent();
        // The current event is set only when the action-event player finishes playing the event.
        m_Game.GetGameActionEventPlayer().PlayAll(evt,
            () =>
            {
                OnGameActionEventInput(aSelectedAction);
            });
    }

    private void OnGameActionEventInput(PlayerAction aSelectedAction)
    {
        GameActionEvent evt = aSelectedAction.GetActionEvent();
        // AI agents get this as their callback directly; other agents reach it only after
        // playback.
        m_EventProvider.CurrentEvent = evt;
    }

    //--------------------------------------------------------------------------
    public void SelectCorporation(List<ECorporationType> aAvailableCorporations, TM_Player aPlayingPlayer)
    {
        // The choice arrives in OnCorporationSelected, which needs the current event to be a
        // StartingCorporationEvent.
        PlayingAgent = GetPlayingAgent(aPlayingPlayer.LocalID);
        (PlayingAgent as ITerraformingMarsAgent).SelectCorporation(aAvailableCorporations, OnCorporationSelected);
    }

    //--------------------------------------------------------------------------
    private void OnCorporationSelected(ECorporationType aSelectedCorporation)
    {
        (m_EventProvider.CurrentEvent as StartingCorporationEvent).Corporation = (int)aSelectedCorporation;

        // Only the local human's tray is initialized, and only after the corporation has been
        // stored.
        if (BoardDataUtils.IsLocalHumanPlayer(GameManager.Instance.Game.GameData.GetPlayerBoardData(LocalID)))
        {
            GameManager.Instance.Game.HUD.PlayerTray.Initialize(LocalID);
        }
    }

    //--------------------------------------------------------------------------
    public void SelectPreludeCards(List<int> aAvailablePreludeCards, TM_Player aPlayingPlayer)
    {
        PlayingAgent = GetPlayingAgent(aPlayingPlayer.LocalID);
        (PlayingAgent as ITerraformingMarsAgent).SelectPreludeCardsToKeep(aAvailablePreludeCards,
         OnPreludeCardsSelected);
    }

    //--------------------------------------------------------------------------
    private void OnPreludeCardsSelected(List<int> aSelectedPreludeCards)
    {
        // As in OnCardsSelected, a starting or prelude selection event receives a copy; any other
        // event drops the selection.
        if (m_EventProvider.CurrentEvent is StartingCardEvent)
        {
            (m_EventProvider.CurrentEvent as StartingCardEvent).SelectedPreludeCards = new List<int>(aSelectedPreludeCards);
        }
        else if(m_EventProvider.CurrentEvent is SelectPreludeCardsEvent)
        {
            (m_EventProvider.CurrentEvent as SelectPreludeCardsEvent).SelectedPreludeCards = new List<int>(aSelectedPreludeCards);
        }
    }

    //--------------------------------------------------------------------------
    public void SelectDraftCard(int aCardCountToSelect)
    {
        // The direct cast requires the current event to be a DraftCardEvent; the assert only
        // reports a null event.
        DraftCardEvent draftCardEvent = (DraftCardEvent)m_EventProvider.CurrentEvent;
        Debug.Assert(draftCardEvent != null, string.Format("Can't select draft card if the current provided event isn't a {0}", typeof(DraftCardEvent).Name));

        // The agent is picked by the draft event's proxy player rather than a passed-in player,
        // and it receives the event itself instead of a callback.
        PlayingAgent = GetPlayingAgent(draftCardEvent.ProxyPlayerLocalID);
        (PlayingAgent as ITerraformingMarsAgent).SelectDraftCard(draftCardEvent, aCardCountToSelect);
    }
    #endregion

    //--------------------------------------------------------------------------
    public void Begin(IServiceProvider aServiceProvider)
    {
        // This must run before any selection or end-turn handling, since those read both
        // references.
        m_EventProvider = aServiceProvider.GetEventProvider();
        m_Game = aServiceProvider.GetCurrentGame();
    }

    //--------------------------------------------------------------------------
    public void End()
    {
        m_EventProvider = null;
        m_Game = null;
    }
    #endregion
    //==========================================================================
    #region IDisposable
    bool m_IsDisposed = false;
    protected virtual void Dispose(bool aIsDisposing)
    {
        // The flag makes repeated Dispose calls do nothing.
        if (!m_IsDisposed)
        {
            // Listeners are detached only on explicit disposal; PlayingAgent is cleared either
            // way.
            if (aIsDisposing)
            {
                DetachListeners();
            }

            PlayingAgent = null;

            m_IsDisposed = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
    }
    #endregion
}
