/*
 * Ends the action phase once the base per-player tracking is satisfied, counting only game action
 * events with action type 1 and turn end type 0 or 2.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;


public class EndActionPhaseCondition : EndMultiTurnPhaseCondition<GameActionEvent>
{
    protected override bool IsEndPhaseEvent(GameActionEvent aPhaseEvent)
    {
        return aPhaseEvent.ActionType == 1 &&
            (aPhaseEvent.TurnEndType == 0 ||
            aPhaseEvent.TurnEndType == 2);
    }

    protected override void AttachListeners()
    {
        base.AttachListeners();
        // Only this subscription feeds game action events into the base tracking; the base call
        // adds the phase end and player change listeners.
        HandleEventState<GameActionEvent>.GameStateEventHandled += OnGenericEventHandled;
    }

    protected override void DetachListeners()
    {
        base.DetachListeners();
        HandleEventState<GameActionEvent>.GameStateEventHandled -= OnGenericEventHandled;
    }
}
