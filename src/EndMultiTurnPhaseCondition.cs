/*
 * Base condition for phases in which players each send one kind of event: it keeps a set of flags
 * per player and is satisfied when every player's flags pass HasFlags against m_RequiredStatus.
 * Subclasses subscribe OnGenericEventHandled to their event type and may narrow IsEndPhaseEvent. A
 * handled matching event sets HasSentGenericEvent, a later player change for that player adds
 * HasSentPlayerChange, every phase end clears all flags, and applying stashed game data removes
 * the flags of events that will be handled again.
 */
using System;
using System.Collections.Generic;
using LorvaTor;

using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

using UnityEngine;

using StateMachine = LorvaTor.StateMachine;


public abstract class EndMultiTurnPhaseCondition<TEvent> : StateMachine.USerializableCondition where TEvent : IEvent
{
    /// <summary>
    /// Defaults to the generic-event flag alone; also setting HasSentPlayerChange makes each
    /// player's turn have to pass on to the next player as well.
    /// </summary>
    [SerializeField]
    [BitMask]
    private EStatus m_RequiredStatus = EStatus.HasSentGenericEvent;

    private List<int> m_PlayerIDs;
    /// <summary>
    /// Keyed by player local ID and filled once in InitializeData, so an event from an ID not in it
    /// makes the indexer throw.
    /// </summary>
    private Dictionary<int, EStatus> m_PlayersEndPhaseEventStatus;
    private GameState m_GameState;

    /// <summary>
    /// Sealed so the order stays fixed: data exists before any listener can fire, and End detaches
    /// listeners before the data they write to is cleared.
    /// </summary>
    public sealed override void Begin(IServiceProvider aServiceProvider)
    {
        InitializeData(aServiceProvider);
        AttachListeners();
    }

    public sealed override void End()
    {
        DetachListeners();
        CleanData();
    }

    public override bool IsSatisfied()
    {
        // With no players the loop never runs and the condition is satisfied.
        foreach (var playerStatus in m_PlayersEndPhaseEventStatus)
        {
            if (!playerStatus.Value.HasFlags(m_RequiredStatus))
            {
                return false;
            }
        }

        return true;
    }

    protected virtual void InitializeData(IServiceProvider aServiceProvider)
    {
        m_PlayerIDs = aServiceProvider.GetCurrentGame().GameInfo.GetPlayersLocalIDs();
        m_PlayersEndPhaseEventStatus = new Dictionary<int, EStatus>(m_PlayerIDs.Count);
        for (int playerIDIndex = 0; playerIDIndex < m_PlayerIDs.Count; playerIDIndex ++)
        {
            int playerID = m_PlayerIDs[playerIDIndex];
            // Add throws on a duplicate ID, so the ID list must hold each player once.
            m_PlayersEndPhaseEventStatus.Add(playerID, EStatus.None);
        }

        m_GameState = aServiceProvider.GetCurrentGame().GameInfo.GameState;
    }

    protected virtual void CleanData()
    {
        m_PlayersEndPhaseEventStatus = null;
        m_PlayerIDs = null;
        m_GameState = null;
    }

    protected virtual bool IsEndPhaseEvent(TEvent aPhaseEvent)
    {
        return true;
    }

    protected virtual void AttachListeners()
    {
        TM_Phase.PhaseEnd += OnPhaseEnd;
        HandleEventState<PlayerChange>.GameStateEventHandled += OnPlayerChangeHandled;
        
        ApplyStashedGameDataState.StashedGameDataApplied += OnStashedGameDataApplied;
    }

    protected virtual void DetachListeners()
    {
        TM_Phase.PhaseEnd -= OnPhaseEnd;
        HandleEventState<PlayerChange>.GameStateEventHandled -= OnPlayerChangeHandled;
        
        ApplyStashedGameDataState.StashedGameDataApplied -= OnStashedGameDataApplied;
    }

    private void OnPhaseEnd(TM_Phase aPhaseEnding)
    {
        for (int playerIDIndex = 0; playerIDIndex < m_PlayerIDs.Count; playerIDIndex ++)
        {
            int playerID = m_PlayerIDs[playerIDIndex];
            m_PlayersEndPhaseEventStatus[playerID] = EStatus.None;
        }
    }

    protected void OnGenericEventHandled(TEvent aInput)
    {
        if (IsEndPhaseEvent(aInput))
        {
            m_PlayersEndPhaseEventStatus[aInput.PlayerLocalID] |= EStatus.HasSentGenericEvent;
        }
    }

    private void OnPlayerChangeHandled(PlayerChange aInput)
    {
        int lastPlayingPlayerID = aInput.LastPlayingPlayerLocalID;
        // A player change only counts for a player whose matching event was already handled, so
        // the order is generic event first, then player change.
        if (!m_PlayersEndPhaseEventStatus[lastPlayingPlayerID].HasFlags(EStatus.HasSentGenericEvent))
        {
            return;
        }

        m_PlayersEndPhaseEventStatus[lastPlayingPlayerID] |= EStatus.HasSentPlayerChange;
    }
    
    private void OnStashedGameDataApplied(StashGameDataService.StashedGameData aArgs)
    {
        List<IEvent> gameStateEvents = m_GameState.Base.Events;
        // Events from the stash's index onward will be handled again, so their flags are removed;
        // example: a stash at index 10 with a matching event at 12 from player 2 clears player 2's
        // generic flag.
        for (int eventIndex = aArgs.GameStateEventIndex; eventIndex < gameStateEvents.Count; eventIndex++)
        {
            IEvent gameStateEvent = gameStateEvents[eventIndex];
            if (gameStateEvent is TEvent && IsEndPhaseEvent((TEvent) gameStateEvent))
            {
                m_PlayersEndPhaseEventStatus[gameStateEvent.PlayerLocalID] &= ~EStatus.HasSentGenericEvent;
            }
            else if (gameStateEvent is PlayerChange)
            {
                PlayerChange playerChangeEvent = (PlayerChange) gameStateEvent;
                m_PlayersEndPhaseEventStatus[playerChangeEvent.LastPlayingPlayerLocalID] &= ~EStatus.HasSentPlayerChange;
            }
        }
    }

    [Flags]
    public enum EStatus
    {
        None = 0,
        HasSentGenericEvent = 1 << 0,
        HasSentPlayerChange = 1 << 1
    }
}
