/*
 * Plays a tree of GameActionEvents through one priority queue. PlayAll resets the queue with the
 * root event and raises PlayingEventStarted. HandleNextActionEventInQueue takes the next event,
 * finds its PlayerAction and gets any missing input from the AI or the user. Play then pushes the
 * event's sub-events to the front of the queue and runs the action. When the action completes, the
 * passive effects it triggered for each player are recorded and added to the queue. An empty queue
 * calls Stop, which clears the root and invokes the PlayAll callback once. CurrentlyHandledAction
 * is non-null only between Play and the action's completion.
 */
using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using TorsaNix.Utils;
using LorvaTor;
using UnityEngine;

public class GameActionEventPlayer
{
    public static event EventHandler<PlayingEventArgs> PlayingEventStarted;

    public static event Action PlayingEventStopped;

    /// <summary>
    /// Tied to m_RootEvent, so Stop is what ends IsPlaying.
    /// </summary>
    public bool IsPlaying => m_RootEvent != null;
    public GameActionEvent CurrentlyHandledAction { get; private set; }
    public GameActionEvent LastHandledAction      { get; private set; }


    private ActionEventPriorityQueue<GameActionEvent> m_ActionQueue = new ActionEventPriorityQueue<GameActionEvent>();

    private GameActionEvent m_RootEvent;
    private Action          m_OnActionHandledCallback;
    private readonly TM_Game           m_Game;
    /// <summary>
    /// An empty event, used only to ask actions whether they would need input.
    /// </summary>
    private static readonly GameActionEvent blankGameActionEvent = new GameActionEvent();

    public GameActionEventPlayer(TM_Game aGame)
    {
        m_Game = aGame;
    }

    public void PlayAll(GameActionEvent aRootEvent, Action aCallback)
    {
        m_RootEvent = aRootEvent;
        m_OnActionHandledCallback = aCallback;

        // A new queue for each PlayAll, so events left from a previous run are dropped.
        m_ActionQueue = new ActionEventPriorityQueue<GameActionEvent>();
        m_ActionQueue.AddElementToQueue(aRootEvent, null);

        if (PlayingEventStarted != null)
        {
            var eventArgs = new PlayingEventArgs {RootEvent = aRootEvent};
            PlayingEventStarted(this, eventArgs);
        }

        HandleNextActionEventInQueue();
    }

    public void Play(GameActionEvent aCurrentEvent, PlayerAction aPlayerAction)
    {
        // EnqueueTriggeredPlayerAction depends on this to attach new events while the action runs.
        CurrentlyHandledAction = aCurrentEvent;

        // Sub-events go to the front before the action plays, so they run right after it and ahead
        // of anything queued earlier.
        AddSubActionsToQueue(aCurrentEvent);

        // Read before PlayAction, which may change these fields; when true, passives are only
        // reset and are not recorded a second time.
        var wasPassivesAlreadyHandled =
            aCurrentEvent.ActionHasBeenHandled || aCurrentEvent.PassiveEffectsTriggered.Count != 0;

        aPlayerAction.PlayAction(aCurrentEvent, () =>
        {
            HandleAllPlayersTriggeredPassives(aCurrentEvent, wasPassivesAlreadyHandled);

            // Queues everything in the event's PassiveEffectsTriggered list, including entries
            // recorded before this call.
            EnqueueTriggeredPassives(aCurrentEvent);

            CurrentlyHandledAction = null;

            HandleNextActionEventInQueue();
        });
    }

    public void Stop()
    {
        m_RootEvent = null;
        // Stop clears the root before invoking the stored callback.
        if (PlayingEventStopped != null) PlayingEventStopped();

        if (m_OnActionHandledCallback != null)
        {
            // The field is cleared before the call, so the callback runs once and a PlayAll made
            // inside it keeps its new callback.
            var actionToPerform = m_OnActionHandledCallback;
            m_OnActionHandledCallback = null;
            actionToPerform();
        }
    }

    /// <summary>
    /// Resumes with the existing queue and root.
    /// </summary>
    public void ContinuePlay()
    {
        HandleNextActionEventInQueue();
    }

    void HandleNextActionEventInQueue()
    {
        // An empty queue ends the run through Stop.
        if (m_ActionQueue.IsQueueEmpty())
        {
            Stop();
            return;
        }

        var currentEvent = m_ActionQueue.GetNextQueueElement();
        // An already handled event is skipped only when the game is not reloading and the local
        // player is the root event's proxy.
        if (!m_Game.GameFlow.IsReloadingGame && currentEvent.ActionHasBeenHandled &&
            m_Game.GameInfo.GetMyPlayerLocalId() == m_RootEvent.ProxyPlayerLocalID)
        {
            HandleNextActionEventInQueue();
            return;
        }

        LastHandledAction = currentEvent;
        var actionToHandle = PlayerAction.GetPlayerActionByPathID(currentEvent.GameActionID, currentEvent.PlayerLocalID);
        // Reports the missing action through the game's load-error check; the code below then
        // moves on to the next event.
        MonoSingleton<GameManager>.Instance.Game.QuitGameIfHasAnErrorAtLoad(
            actionToHandle == null,
            nameof(GameActionEventPlayer),
            $"Null action received for player: {currentEvent.PlayerLocalID}, GameActionID: {currentEvent.GameActionID}, ActionType: ({currentEvent.ActionType}) {(EActionType) currentEvent.ActionType}");

        if (actionToHandle == null)
        {
            HandleNextActionEventInQueue();
            return;
        }

        AsmoLogger.Info(nameof(GameActionEventPlayer), $"Playing action {(EActionType) currentEvent.ActionType} which has ID: " + actionToHandle.ActionID);
        // For an AI player, the event is pushed through the action tree and GetAIValue writes the
        // AI's choices into it (FundAwardPlayerAction does this), so the action plays without
        // waiting.
        if (actionToHandle.RequireInputToCompleteAction(currentEvent) && m_Game.GameInfo
                .GetPlayerWithLocalId(currentEvent.PlayerLocalID).PlayingAgent is TM_AIAgent)
        {
            AsmoLogger.Info(nameof(GameActionEventPlayer), "Required input for action " + actionToHandle.GetActionNameInfo());
            actionToHandle.RecursiveForceSetActionEvent(currentEvent);
            actionToHandle.GetAIValue();
            Play(currentEvent, actionToHandle);
        }
        else if (actionToHandle.RequireInputToCompleteAction(currentEvent))
        {
            AsmoLogger.Info(nameof(GameActionEventPlayer), "Required input for action " + actionToHandle.GetActionNameInfo());
            actionToHandle.RecursiveForceSetActionEvent(currentEvent);
            // A human player's input arrives asynchronously, and Play continues from the callback.
            actionToHandle.AskUserForInput(() => { Play(currentEvent, actionToHandle); });
        }
        else
        {
            Play(currentEvent, actionToHandle);
        }
    }

    public void AddSubActionsToQueue(GameActionEvent aGameActionEvent)
    {
        List<GameActionEvent> subActionEvents = aGameActionEvent.SubActionEvents;
        // Iterating backwards while inserting at the front keeps the original order: subs A, B, C
        // are pushed as C, B, A and come out as A, B, C.
        for (var i = subActionEvents.Count - 1; i >= 0; i--)
        {
            GameActionEvent subAction = subActionEvents[i];
            if (subAction == null)
            {
                // Null sub-events are logged and left out of the queue.
                Debug.LogWarning("An action is null in the GameEventAction");
                continue;
            }
            m_ActionQueue.AddElementToBeginningOfQueue(subAction);
        }
    }

    public void EnqueueTriggeredPlayerAction(GameActionEvent aCurrentEvent)
    {
        // Must be called while an action is playing, because CurrentlyHandledAction must be
        // non-null. The event is recorded on the current event and added to the end of the queue.
        CurrentlyHandledAction.SubActionEvents.Add(aCurrentEvent);
        m_ActionQueue.AddElementToQueue(aCurrentEvent, null);
    }

    void HandleAllPlayersTriggeredPassives(GameActionEvent aCurrentEvent, bool aWasPassivesAlreadyHandled)
    {
        Action<PlayerPassiveEffect> handlingMethod;
        if (aWasPassivesAlreadyHandled)
        {
            handlingMethod = effect => effect.ResetTrigger();
        }
        else
        {
            handlingMethod = effect =>
            {
                HandleTriggeredPassives(aCurrentEvent, effect);
                effect.ResetTrigger();
            };
        }

        // Players are visited in GenerationPlayerOrder, so recorded passives follow that order.
        foreach (int playerLocalID in m_Game.GameInfo.GenerationPlayerOrder)
        {
            TM_PlayerBoardData playerBoardData = m_Game.GameData.GetPlayerBoardData(playerLocalID);
            playerBoardData.PassiveEffectBank.ForEachTriggeredEffects(handlingMethod);
        }
    }

    void HandleTriggeredPassives(GameActionEvent currentEvent, PlayerPassiveEffect triggeredEffect)
    {
        // One triggered effect can yield several actions when it was triggered more than once.
        List<PlayerAction> playerActions = triggeredEffect.GetActivatedPlayerActionsForMultipleTriggers();
        for (var i = 0; i < playerActions.Count; i++)
        {
            PlayerAction playerAction = playerActions[i];

            GameActionEvent actionEvent = playerAction.GetActionEvent();

            // AI players get their choices filled into the event here, before it is copied.
            if (playerAction.RequireInputToCompleteAction(actionEvent) && m_Game.GameInfo
                    .GetPlayerWithLocalId(playerAction.PlayerID).PlayingAgent is TM_AIAgent)
            {
                playerAction.GetAIValue();
            }

            // Stores a copy, so later changes to the action's own event do not alter the recorded
            // passive.
            var actionEventCloned = actionEvent.CreateCopy() as GameActionEvent;

            currentEvent.PassiveEffectsTriggered.Add(actionEventCloned);
        }
    }


    void EnqueueTriggeredPassives(GameActionEvent aCurrentEvent)
    {
        // The whole action tree is checked with the blank event, and passives that need no input
        // are queued ahead of those that do.
        var actionsRequiringPlayerInput = new ActionEventPriorityQueue<GameActionEvent>();
        var actionsNotRequiringPlayerInput = new ActionEventPriorityQueue<GameActionEvent>();
        List<GameActionEvent> triggeredPassives = aCurrentEvent.PassiveEffectsTriggered;
        for (var i = 0; i < triggeredPassives.Count; i++)
        {
            GameActionEvent passiveEffectActionEvent = triggeredPassives[i];
            PlayerAction actionToHandle = PlayerAction.GetPlayerActionByPathID(
                passiveEffectActionEvent.GameActionID,
                passiveEffectActionEvent.PlayerLocalID);
            if (actionToHandle.ExistsPlayerActionRecursive(action =>
                action.RequireInputToCompleteAction(blankGameActionEvent)))
            {
                actionsRequiringPlayerInput.AddElementToQueue(passiveEffectActionEvent);
            }
            else
            {
                actionsNotRequiringPlayerInput.AddElementToQueue(passiveEffectActionEvent);
            }
        }

        m_ActionQueue.AddElementsToQueue(actionsNotRequiringPlayerInput);
        m_ActionQueue.AddElementsToQueue(actionsRequiringPlayerInput);
    }
}
