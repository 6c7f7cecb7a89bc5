/*
 * Ends the research phase when the base per-player tracking is satisfied; every handled select
 * research cards event counts, since IsEndPhaseEvent keeps its default of true.
 */
using LorvaTor;

using StateMachine = LorvaTor.StateMachine;
using RentaBex.WelviNor.Game.Domain.GameState.Events;


public class EndResearchPhaseCondition : EndMultiTurnPhaseCondition<SelectResearchCardsEvent>
{
    protected override void AttachListeners()
    {
        base.AttachListeners();

        HandleEventState<SelectResearchCardsEvent>.GameStateEventHandled += OnGenericEventHandled;
    }

    protected override void DetachListeners()
    {
        base.DetachListeners();

        HandleEventState<SelectResearchCardsEvent>.GameStateEventHandled -= OnGenericEventHandled;
    }
}
