/*
 * Accepts a select prelude cards event as done input when the base player ID checks pass and its
 * selected prelude card list is not null; an empty list passes.
 */
using System;
using UnityEngine;

using LorvaTor.StateMachine;
using RentaBex.WelviNor.Game.Domain.GameState.Events;


[Serializable]
[CreateAssetMenu(menuName = "State Machine/TM_Conditions/Prelude Phase/SelectPreludeCardsEventInputDoneCondition")]
public class SelectPreludeCardsEventInputDoneCondition : InputDoneCondition<SelectPreludeCardsEvent>
{
    public override bool IsEventValid(SelectPreludeCardsEvent aInput)
    {
        return base.IsEventValid(aInput) && aInput.SelectedPreludeCards != null;
    }
}
