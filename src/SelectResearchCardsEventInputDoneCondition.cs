/*
 * Accepts select research cards events whose base player IDs pass and whose selected card list is
 * not null, even when it is empty.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

using StateMachine = LorvaTor.StateMachine;

[Serializable]
public class SelectResearchCardsEventInputDoneCondition : InputDoneCondition<SelectResearchCardsEvent>
{
    public override bool IsEventValid(SelectResearchCardsEvent aInput)
    {
        return base.IsEventValid(aInput) && aInput.SelectedCards != null;
    }
}
