/*
 * Adds to the base input checks that the final plant conversion event carries a non-null greenery
 * tile position list; an empty list still passes.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;

using StateMachine = LorvaTor.StateMachine;

[Serializable]
public class FinalPlantConversionEventInputDoneCondition : InputDoneCondition<FinalPlantConversionEvent>
{
    public override bool IsEventValid(FinalPlantConversionEvent aInput)
    {
        return base.IsEventValid(aInput) && aInput.GreeneryTilePositions != null;
    }
}
