/*
 * Same tracking as the draft phase end, but any handled draft card event marks its player, with no
 * selected card count check.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;


public class EndSubDraftPhaseCondition : EndMultiTurnPhaseCondition<DraftCardEvent>
{
    protected override void AttachListeners()
    {
        base.AttachListeners();

        HandleEventState<DraftCardEvent>.GameStateEventHandled += OnGenericEventHandled;
    }

    protected override void DetachListeners()
    {
        base.DetachListeners();

        HandleEventState<DraftCardEvent>.GameStateEventHandled -= OnGenericEventHandled;
    }
}
