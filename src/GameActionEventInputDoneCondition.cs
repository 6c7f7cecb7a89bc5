/*
 * Treats a game action event as done input when the base player ID checks pass and its action type
 * is not -1, so any other value, 0 included, passes.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

using StateMachine = LorvaTor.StateMachine;

using UnityEngine;


[Serializable]
[CreateAssetMenu(menuName = "State Machine/Condition/GameActionEventInputDoneCondition")]
public class GameActionEventInputDoneCondition : InputDoneCondition<GameActionEvent>
{
    public override bool IsEventValid(GameActionEvent aInput)
    {
        return base.IsEventValid(aInput) && -1 != aInput.ActionType;
    }
}
