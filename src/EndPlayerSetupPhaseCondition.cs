/*
 * Ends the player setup phase when the base tracking marks every player done; any handled starting
 * card event counts.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;


public class EndPlayerSetupPhaseCondition : EndMultiTurnPhaseCondition<StartingCardEvent>
{
    protected override void AttachListeners()
    {
        base.AttachListeners();

        HandleEventState<StartingCardEvent>.GameStateEventHandled += OnGenericEventHandled;
    }

    protected override void DetachListeners()
    {
        base.DetachListeners();

        HandleEventState<StartingCardEvent>.GameStateEventHandled -= OnGenericEventHandled;
    }
}
