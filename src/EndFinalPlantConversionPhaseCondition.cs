/*
 * Ends the final plant conversion phase when the base tracking marks every player done;
 * IsEndPhaseEvent is not overridden, so every handled final plant conversion event counts.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class EndFinalPlantConversionPhaseCondition : EndMultiTurnPhaseCondition<FinalPlantConversionEvent>
{
    protected override void AttachListeners()
    {
        base.AttachListeners();

        HandleEventState<FinalPlantConversionEvent>.GameStateEventHandled += OnGenericEventHandled;
    }

    protected override void DetachListeners()
    {
        base.DetachListeners();

        HandleEventState<FinalPlantConversionEvent>.GameStateEventHandled -= OnGenericEventHandled;
    }
}
