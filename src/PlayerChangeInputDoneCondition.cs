/*
 * Accepts a player change as done input only when, besides the base player checks, its last
 * playing player local ID is not -1.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

using StateMachine = LorvaTor.StateMachine;


[Serializable]
public class PlayerChangeInputDoneCondition : InputDoneCondition<PlayerChange>
{
    public override bool IsEventValid(PlayerChange aInput)
    {
        return base.IsEventValid(aInput) && -1 != aInput.LastPlayingPlayerLocalID;
    }
}
