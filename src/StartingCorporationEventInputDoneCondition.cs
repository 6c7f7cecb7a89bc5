/*
 * Accepts a starting corporation event once the base checks pass and its corporation is not -1.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;


public class StartingCorporationEventInputDoneCondition : InputDoneCondition<StartingCorporationEvent>
{
    public override bool IsEventValid(StartingCorporationEvent aInput)
    {
        return base.IsEventValid(aInput) && -1 != aInput.Corporation;
    }
}
