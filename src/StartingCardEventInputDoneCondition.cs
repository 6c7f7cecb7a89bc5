/*
 * Requires a starting card event to pass the base checks, carry a non-null selected card list and
 * have a corporation other than -1.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

using StateMachine = LorvaTor.StateMachine;


[Serializable]
public class StartingCardEventInputDoneCondition : InputDoneCondition<StartingCardEvent>
{
    public override bool IsEventValid(StartingCardEvent aInput)
    {
        return base.IsEventValid(aInput) && aInput.SelectedCards != null && -1 !=  aInput.Corporation;
    }
}
